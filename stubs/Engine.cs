// Stand-in for the Unity engine, which these machines lack: the player loop, one fixed frame at a time, and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> scene = new();
        internal static List<(MonoBehaviour target, string method, float time)> invokes = new();
        static HashSet<(Collider, Collider)> touching = new();

        public static void Frame()
        {
            // What is made during this frame starts on the next one.
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            void SendAll(string message)
            {
                foreach (MonoBehaviour behaviour in behaviours.Where(b => b && b.started))
                {
                    behaviour.Send(message);
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            SendAll("FixedUpdate");
            foreach (NavMeshAgent agent in Object.FindObjectsOfType<NavMeshAgent>())
            {
                agent.Step();
            }
            var colliders = Object.FindObjectsOfType<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider a in colliders)
            {
                foreach (Collider b in colliders.SkipWhile(c => c != a).Skip(1).Where(b => a && b && a.gameObject != b.gameObject && a.Touches(b)))
                {
                    now.Add((a, b));
                    foreach (var message in touching.Contains((a, b)) ? new[] { "OnTriggerStay" } : new[] { "OnTriggerEnter", "OnTriggerStay" })
                    {
                        Tell(a, message, b);
                        Tell(b, message, a);
                    }
                }
            }
            touching = now;
            SendAll("Update");
            foreach (var call in invokes.Where(c => c.time <= Time.time).ToList())
            {
                invokes.Remove(call);
                call.target.Send(call.method);
            }
            scene.RemoveAll(o => !o);
            Time.time += Time.deltaTime;
            if (SceneManager.next is int index)
            {
                Load(index);
            }
        }

        // Every object goes, and the builder registered for the index makes the new scene.
        public static void Load(int index)
        {
            scene.ForEach(o => o.destroyed = true);
            scene.Clear();
            invokes.Clear();
            touching.Clear();
            SceneManager.next = null;
            SceneManager.active = index;
            SceneManager.builders.GetValueOrDefault(index)?.Invoke();
        }

        static void Tell(Collider collider, string message, Collider other)
        {
            foreach (MonoBehaviour behaviour in collider.gameObject.components.OfType<MonoBehaviour>().ToList().Where(b => b && other))
            {
                behaviour.Send(message, other);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<int, Action> builders = new();
        public static int active;
        internal static int? next;

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
    }
}
