// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): only what the game's scripts call, plus what a host needs to build a scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
            {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return o is Object ? this == (Object)o : (o == null && !this);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go && go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (type.IsInstanceOfType(c) && c)
                        {
                            return c;
                        }
                    }
                }
            }
            return null;
        }

        public static void Destroy(Object o)
        {
            if (!o)
            {
                return;
            }
            // Destroy takes effect at once here, so the object equals null straight away; Unity
            // destroys it at the end of the frame.
            o.destroyed = true;
            GameObject go = o as GameObject;
            if (go is object)
            {
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                foreach (Transform child in go.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                go.transform.parent = null;
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent, unlike Unity; activating only runs a pending
            // Awake.
            active = value;
            if (value)
            {
                Engine.Wake(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T && c)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        // Active objects only, as in Unity.
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
            {
                // Only an exact name matches here; Unity's GameObject.Find also takes a path with
                // slashes.
                if (go && go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public void SendMessage(string methodName)
        {
            Send(methodName, null, false);
        }

        public void SendMessage(string methodName, object value)
        {
            Send(methodName, value, true);
        }

        // Calls the method on every script of the object, private ones included.
        void Send(string methodName, object value, bool hasValue)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
                if (c is MonoBehaviour && c && m != null)
                {
                    received = true;
                    Engine.Invoke(m, c, m.GetParameters().Length == 0 ? null : new object[] { hasValue ? value : null });
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
            }
        }
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; name = value.name; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        // Built-in components that change over time (Animator, audio fades) tick here each frame.
        internal virtual void Tick()
        {
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }

    public class SerializeField : Attribute
    {
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);

        // Setting a parent keeps the local position, so the child moves with its parent.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform is object)
                {
                    parentTransform.children.Remove(this);
                }
                // Unity's parent setter keeps the world position instead.
                parentTransform = value;
                if (value is object)
                {
                    value.children.Add(this);
                    Engine.Wake(gameObject);
                }
            }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform is null)
                {
                    return localPosition;
                }
                // Only positions are added here; Unity also applies the parents' scale and
                // rotation.
                Vector3 p = parentTransform.position;
                return new Vector3(p.x + localPosition.x, p.y + localPosition.y, p.z + localPosition.z);
            }
            set
            {
                Vector3 p = parentTransform is null ? new Vector3(0, 0, 0) : parentTransform.position;
                localPosition = new Vector3(value.x - p.x, value.y - p.y, value.z - p.z);
            }
        }

        public Transform FindChild(string name)
        {
            foreach (Transform child in children)
            {
                if (child.gameObject.name == name)
                {
                    return child;
                }
            }
            return null;
        }
    }
}
