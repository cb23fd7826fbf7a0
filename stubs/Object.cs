// Stand-in for the Unity engine, which these machines lack: objects, components and transforms.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // False for null and for what was destroyed.
        public static implicit operator bool(Object o) => o != null && !(o is Component c ? c.gameObject : o).destroyed;

        // Copies the object with its components into the scene; a component gives its clone's match.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var clone = new GameObject(source.name) { tag = source.tag };
            // Child objects of the source are not cloned, unlike Unity, which copies the whole
            // hierarchy.
            clone.components = source.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            clone.components.ForEach(c => c.gameObject = clone);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return original as GameObject == null ? clone.components[source.components.IndexOf(original as Component)] as T : clone as T;
        }

        /// <summary>
        /// Unlike Unity, which removes the object at the end of the frame, this marks it destroyed
        /// at once, so it tests false straight after the call.
        /// </summary>
        public static void Destroy(Object obj) => obj.destroyed = true;

        public static void Destroy(Object obj, float t) => Engine.invokes.Add((obj, () => Destroy(obj), Time.time + t));

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.scene.Where(o => o).SelectMany(o => o.components.OfType<T>()).ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new();

        public Transform transform => (Transform)components[0];

        // A prefab stays out of the scene until it is instantiated.
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!prefab)
            {
                Engine.scene.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : class => GetComponent<T>()
            ?? Engine.scene.Where(o => o && o.transform.parent == transform).Select(o => o.transform.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, () => Send(methodName), Time.time + time));

        // Messages go by name to the script's own methods, private ones too.
        internal void Send(string message, params object[] args)
            => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        // A child follows its parent's position; offsets are not rotated.
        public Vector3 position
        {
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }
    }
}
