// The engine's part of the Unity stand-in, which the example and the tests call: adding components
// as a loaded scene does, writing serialized fields, running frames, passing clicks and unloading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags MEMBERS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<GameObject> _objects = new List<GameObject>();

        internal static T[] Live<T>() => _objects.SelectMany(o => o._components).OfType<T>().ToArray();

        // Serialized fields (public, or marked [SerializeField]) get Unity's defaults, then Awake runs.
        internal static T AddComponent<T>(GameObject go) where T : Component, new()
        {
            T comp = new T { _gameObject = go };
            go._components.Add(comp);
            for (Type t = typeof(T); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(MEMBERS))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(comp) == null)
                        f.SetValue(comp, DefaultOf(f.FieldType));
            Call(comp, "Awake");
            return comp;
        }

        static object DefaultOf(Type type)
        {
            if (type == typeof(string))
                return string.Empty;
            if (type.IsArray)
                return Array.CreateInstance(type.GetElementType(), 0);
            bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            if (list || type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(string).Assembly)
                return Activator.CreateInstance(type);
            return null;
        }

        // Writes a serialized field, private ones included, as loading a scene does.
        public static void Set(object target, string field, object value)
        {
            FieldInfo f = target.GetType().GetField(field, MEMBERS) ?? throw new MissingFieldException(target.GetType().Name, field);
            f.SetValue(target, value);
        }

        // Start once for each enabled component of an active object before its first Update, then
        // Update, then LateUpdate.
        public static void Frame()
        {
            foreach (Behaviour b in Live<Behaviour>())
                if (Runs(b) && !b._started)
                {
                    b._started = true;
                    Call(b, "Start");
                }
            foreach (Behaviour b in Live<Behaviour>())
                if (Runs(b))
                    Call(b, "Update");
            foreach (Behaviour b in Live<Behaviour>())
                if (Runs(b))
                    Call(b, "LateUpdate");
        }

        // One frame in which mouse button 0 goes down at that screen point.
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input._mouseDown = true;
            try
            {
                Frame();
            }
            finally
            {
                Input._mouseDown = false;
            }
        }

        // A mouse click on a UI button: one frame in which button 0 goes down over the UI, then its
        // onClick, which Unity sends on release.
        public static void Press(UI.Button btn)
        {
            EventSystems.EventSystem.current._pointerOverUI = true;
            try
            {
                Click(Input.mousePosition.x, Input.mousePosition.y);
            }
            finally
            {
                EventSystems.EventSystem.current._pointerOverUI = false;
            }
            btn.onClick.Invoke();
        }

        public static void Unload()
        {
            foreach (GameObject go in _objects.ToArray())
                Object.Destroy(go);
        }

        static bool Runs(Behaviour b) => b != null && b.enabled && b.gameObject.activeInHierarchy;

        static void Call(Component comp, string method)
        {
            for (Type t = comp.GetType(); t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, MEMBERS, Type.EmptyTypes);
                if (m != null)
                {
                    m.Invoke(comp, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
