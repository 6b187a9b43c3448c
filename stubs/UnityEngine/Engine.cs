// Stand-in for the Unity engine's player loop: the host builds a scene, then calls Frame. Awake
// runs once when an object is first active (in creation order at the first frame), Start before
// the first Update, Update every frame on active objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool running;

        // For the host: the objects of the scene, in creation order.
        public static IEnumerable<GameObject> Objects
        {
            get { return objects.ToArray(); }
        }

        // Destroys the scene, so the next one is built from nothing.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Object.Destroy(go);
            }
            objects.Clear();
            running = false;
            Input.SetMouse(new Vector3(0, 0, 0), false);
            Application.levelRequested = null;
        }

        public static void Frame(float deltaTime)
        {
            // deltaTime is the host's fixed step here, not measured time as in Unity.
            Time.deltaTime = deltaTime;
            if (!running)
            {
                running = true;
                foreach (GameObject go in objects.ToArray())
                {
                    Wake(go);
                }
            }
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b && b.awoken && !b.started && go.activeInHierarchy)
                    {
                        b.started = true;
                        Call(b, "Start");
                    }
                }
            }
            // Only Awake, Start and Update are ever called here. Unity also calls OnEnable,
            // OnDisable, LateUpdate and FixedUpdate, which never run.
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b && b.started && go.activeInHierarchy)
                    {
                        Call(b, "Update");
                    }
                }
            }
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c && go.activeInHierarchy)
                    {
                        c.Tick();
                    }
                }
            }
            objects.RemoveAll(go => !go);
            Input.EndFrame();
        }

        // Awake for the scripts of an object that has just become active, and of its children.
        internal static void Wake(GameObject go)
        {
            // Before the first Frame no Awake runs, unlike Unity, where adding a script to an
            // active object calls Awake at once.
            if (!running || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m != null && m.GetParameters().Length == 0)
            {
                Invoke(m, b, null);
            }
        }

        // Rethrows what the script threw, not the reflection wrapper.
        internal static void Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (candidate.Name == name && candidate.GetParameters().Length <= 1)
                        {
                            m = candidate;
                        }
                    }
                }
                methods[key] = m;
            }
            return m;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
