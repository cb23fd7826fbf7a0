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
        internal static List<(Object target, Action call, float time)> invokes = new();
        static HashSet<(Collider, Collider)> touching = new();

        public static void Frame()
        {
            // What is made during this frame starts on the next one.
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            void SendAll(string message)
            {
                foreach (MonoBehaviour behaviour in behaviours.Where(b => b))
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
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a && b && a.gameObject != b.gameObject && a.Touches(b))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Tell(a, b, "OnTriggerEnter");
                        }
                        Tell(a, b, "OnTriggerStay");
                    }
                }
            }
            touching = now;
            SendAll("Update");
            foreach (var call in invokes.Where(c => c.time <= Time.time).ToList())
            {
                invokes.Remove(call);
                // Destroying an object cancels what was pending on it.
                if (call.target)
                {
                    call.call();
                }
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

        // Each script on either object hears of the other.
        static void Tell(Collider a, Collider b, string message)
        {
            foreach (var (collider, other) in new[] { (a, b), (b, a) })
            {
                foreach (MonoBehaviour behaviour in collider.gameObject.components.OfType<MonoBehaviour>().ToList().Where(s => s && other))
                {
                    behaviour.Send(message, other);
                }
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
