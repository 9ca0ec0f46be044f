// Stand-in for the Unity engine: what the scripts call, and in Engine the engine's part.
using System;
using System.Collections.Generic;
using System.Reflection;


namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        private bool destroyed;


        public string name { get; set; }


        /// <summary>
        /// Does nothing here; Unity keeps the object through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Takes effect at once, and destroyed behaviours still get Update; Unity destroys after
        /// the current Update loop and stops calling them.
        /// </summary>
        public static void Destroy(Object target)
        {
            Engine.Call(target, "OnDestroy");
            target.destroyed = true;
        }

        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || IsNull(a) && IsNull(b);

        public static bool operator !=(Object a, Object b) =>
            !(a == b);

        private static bool IsNull(Object target) =>
            ReferenceEquals(target, null) || target.destroyed;
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> OBJECTS = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();


        public GameObject(string name)
        {
            this.name = name;
            OBJECTS.Add(this);
        }

        public bool activeSelf { get; private set; } = true;


        /// <summary>
        /// Also finds inactive objects; Unity's Find returns only active ones.
        /// </summary>
        public static GameObject Find(string name) =>
            OBJECTS.Find(item => item.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            SetActive(activeSelf);
            return component;
        }

        public T GetComponent<T>() where T : Component =>
            (T)components.Find(item => item is T);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                for (var i = 0; i < components.Count; i++)
                {
                    Engine.Awake(components[i]);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Camera : Component
    {
        /// <summary>
        /// Starts at 0; a new Unity camera has 5.
        /// </summary>
        public float orthographicSize { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public static class Mathf
    {
        /// <summary>
        /// Throws when min exceeds max; Unity's Mathf.Clamp does not.
        /// </summary>
        public static int Clamp(int value, int min, int max) =>
            Math.Clamp(value, min, max);
    }

    public static class Application
    {
        public static bool isPlaying =>
            true;
    }

    public static class Engine
    {
        private const BindingFlags MEMBERS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly List<MonoBehaviour> BEHAVIOURS = new List<MonoBehaviour>();
        private static int STARTED;


        // As a scene loads: serialized fields are filled before Awake.
        public static T Load<T>(string objectName, params (string Name, object Value)[] fields) where T : Component, new()
        {
            var holder = new GameObject(objectName);
            holder.SetActive(false);
            var component = holder.AddComponent<T>();
            for (var i = 0; i < fields.Length; i++)
            {
                FieldInfo field = null;
                for (var type = typeof(T); field == null; type = type.BaseType)
                {
                    field = type.GetField(fields[i].Name, MEMBERS);
                }
                field.SetValue(component, fields[i].Value);
            }
            holder.SetActive(true);
            return component;
        }

        public static void PlayFrames(int count)
        {
            for (var frame = 0; frame < count; frame++)
            {
                for (; STARTED < BEHAVIOURS.Count; STARTED++)
                {
                    Call(BEHAVIOURS[STARTED], "Start");
                }

                for (var i = 0; i < BEHAVIOURS.Count; i++)
                {
                    Call(BEHAVIOURS[i], "Update");
                }
            }
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour behaviour && !BEHAVIOURS.Contains(behaviour))
            {
                BEHAVIOURS.Add(behaviour);
                Call(behaviour, "Awake");
            }
        }

        internal static void Call(Object target, string methodName)
        {
            // Exceptions reach the caller unwrapped; Unity logs them and keeps running.
            target.GetType().GetMethod(methodName, MEMBERS)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
