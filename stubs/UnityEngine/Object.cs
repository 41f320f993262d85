// Plain stand-in for the Unity engine's objects: GameObject, its components and Instantiate/Destroy, as the game calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool Dead => destroyed;

        static Object Alive(Object o) => o is null || o.Dead ? null : o;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Alive(a), Alive(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o) != null;

        /// <summary>
        /// Only a GameObject original works here, because a component gives a null cast and fails.
        /// Unity instead clones that component's GameObject and returns the matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, (original as GameObject).transform.position, (original as GameObject).transform.rotation);

        // Clones a GameObject with its components and children; references inside the copy point at the copy.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var map = new Dictionary<object, object>();
            var copies = new List<Component>();
            var clone = Clone(source, position - source.transform.position, map, copies);
            clone.name = source.name + "(Clone)";
            clone.transform.rotation = rotation;
            foreach (var c in copies)
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            Engine.Wake(clone);
            return clone as T;
        }

        static GameObject Clone(GameObject source, Vector3 offset, Dictionary<object, object> map, List<Component> copies)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.activeSelf = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.position = source.transform.position + offset;
            go.transform.rotation = source.transform.rotation;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
            {
                var copy = (Component)c.MemberwiseClone();
                if (copy is MonoBehaviour m)
                {
                    m.awoken = m.started = false;
                    m.routines = new List<IEnumerator>();
                }
                map[c] = copy;
                copies.Add(copy);
                go.components.Add(copy);
            }
            foreach (var child in source.transform.children.ToArray())
                Clone(child.gameObject, offset, map, copies).transform.parent = go.transform;
            return go;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is Array a)
            {
                var array = (Array)a.Clone();
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(Remap(a.GetValue(i), map), i);
                return array;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        // Takes effect at the end of the frame, as in the engine.
        public static void Destroy(GameObject obj) => Engine.dying.Add(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Activation here runs only Awake. Unity also sends OnEnable, which nothing in this
            // stub ever calls.
            activeSelf = value;
            Engine.Wake(this);
        }

        /// <summary>
        /// Reading a destroyed object throws InvalidOperationException here, where Unity throws
        /// MissingReferenceException.
        /// </summary>
        public T GetComponent<T>() => destroyed ? throw new InvalidOperationException(name + " has been destroyed but is still accessed") : components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Wake(this);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal override bool Dead => gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<IEnumerator> routines = new List<IEnumerator>();

        // Runs to its first yield now; each later step comes after the Updates of a following frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add(routine);
        }

        internal void Send(string message)
        {
            try
            {
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public enum Space { World }

    public class Transform : Component
    {
        /// <summary>
        /// A plain world position: moving a parent here leaves its children in place. In Unity,
        /// children follow their parent's position, rotation and scale.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Translate(Vector3 translation, Space relativeTo) => position = position + translation;
    }
}
