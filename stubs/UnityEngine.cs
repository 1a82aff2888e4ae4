// Stand-in for the Unity engine (UnityEngine, AOT): only the members that the game's scripts, the
// example and the tests call. There is no renderer and no touch screen; objects sit at the sum of
// their local positions, and the frame loop and scene handling are in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;

        // Destroys at once, with the children and components of a GameObject.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform._children.ToArray())
                    Destroy(child.gameObject);
                go.transform.SetParent(null);
                foreach (Component comp in go._components)
                    comp._destroyed = true;
                Engine._objects.Remove(go);
            }
            obj._destroyed = true;
        }

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a._destroyed;
            bool bNull = b is null || b._destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string name;
        public int layer;
        public Transform transform { get; }
        internal readonly List<Component> _components = new List<Component>();
        bool _active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { _gameObject = this };
            _components.Add(transform);
            Engine._objects.Add(this);
        }

        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => _active = value;
        public T GetComponent<T>() where T : Component => _components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => Engine.AddComponent<T>(this);

        // The first active object of that name.
        public static GameObject Find(string name) => Engine._objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject _gameObject;
        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject.transform;
        public T GetComponent<T>() where T : Component => _gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();

        // Depth first, this object first; inactive objects are searched too.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            void Collect(Transform trn)
            {
                found.AddRange(trn.gameObject._components.OfType<T>());
                foreach (Transform child in trn._children)
                    Collect(child);
            }
            Collect(transform);
            return found.ToArray();
        }
    }

    public class Behaviour : Component
    {
        internal bool _started;
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Transform parent { get; private set; }
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;

        // Keeps the local pose.
        public void SetParent(Transform newParent)
        {
            parent?._children.Remove(this);
            parent = newParent;
            newParent?._children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3();
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    // Rotations are not modelled.
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class Sprite : Object
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.Live<Camera>().FirstOrDefault();

        // A screen point is an offset in world units from the camera's position.
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3(pos.x, pos.y, 0));
    }

    // Every ray runs along +z.
    public struct Ray
    {
        public Vector3 origin;
        public Ray(Vector3 origin) { this.origin = origin; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    // A unit box around its object's position.
    public class Collider : Component
    {
    }

    public static class Physics
    {
        // The nearest collider ahead of the ray on an active object of a masked layer.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider col in Engine.Live<Collider>())
            {
                Vector3 pos = col.transform.position;
                float distance = pos.z - ray.origin.z;
                if (!col.gameObject.activeInHierarchy || (layerMask & 1 << col.gameObject.layer) == 0
                    || Math.Abs(pos.x - ray.origin.x) > 0.5f || Math.Abs(pos.y - ray.origin.y) > 0.5f
                    || distance < 0 || distance > nearest)
                    continue;
                nearest = distance;
                hitInfo.collider = col;
            }
            return hitInfo.collider != null;
        }
    }

    public static class LayerMask
    {
        static readonly List<string> _names = new List<string> { "Default" };

        // A layer name gets its number on first use.
        public static int NameToLayer(string layerName)
        {
            if (!_names.Contains(layerName))
                _names.Add(layerName);
            return _names.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }

    public static class Input
    {
        internal static bool _mouseDown;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && _mouseDown;

        // There is no touch screen.
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index));
    }

    public struct Touch
    {
        public int fingerId;
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class SerializeField : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace AOT
{
    public class MonoPInvokeCallbackAttribute : Attribute
    {
    }
}
