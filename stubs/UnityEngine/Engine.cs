// Plain stand-in for the Unity engine's player loop, Time and Input: the host (the start, the tests) sets the input and plays frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> dying = new List<GameObject>();

        // Awake for each behaviour of a live object in this tree that has had none.
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy)
                return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.Send("Awake");
                }
            foreach (var child in go.transform.children.ToArray())
                Wake(child.gameObject);
        }

        // Plays one frame of dt seconds: Starts, Updates, coroutine steps, then one-frame input is cleared and destroyed objects go.
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.timeSinceLevelLoad += dt;
            var live = objects.Where(go => go.activeInHierarchy).ToArray();
            foreach (var go in live)
                if (go.transform.parent == null)
                    Wake(go);
            var behaviours = live.SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();
            var steps = behaviours.SelectMany(b => b.routines.Select(r => (b, r))).ToArray();
            foreach (var b in behaviours)
                if (!b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            foreach (var b in behaviours)
                if (b.gameObject.activeInHierarchy)
                    b.Send("Update");
            foreach (var (b, r) in steps)
                if (b.gameObject.activeInHierarchy && !r.MoveNext())
                    b.routines.Remove(r);
            Input.buttonsDown.Clear();
            Input.keysDown.Clear();
            foreach (var go in dying.ToArray())
                Remove(go);
            dying.Clear();
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (var child in go.transform.children.ToArray())
                Remove(child.gameObject);
        }

        // A fresh start: no objects, no time, no input.
        public static void Clear()
        {
            foreach (var go in objects)
                go.destroyed = true;
            objects.Clear();
            dying.Clear();
            Time.timeSinceLevelLoad = 0;
            Input.mousePosition = new Vector3(0, 0, 0);
            Input.axes.Clear();
            Input.buttonsDown.Clear();
            Input.keysDown.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeSinceLevelLoad;
    }

    /// <summary>
    /// Only Escape exists in this stub, so Enum.Parse fails for any other key name. Unity's KeyCode
    /// defines every key.
    /// </summary>
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<int> buttonsDown = new HashSet<int>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// An axis that was never set reads 0 here, whereas Unity throws an ArgumentException for
        /// an axis name it has not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public class HideInInspector : Attribute { }
}
