// Stand-in for the engine (UnityEngine): its object model, the scripts' life cycle and the frames,
// plainly, with the members the scripts call and the few calls the host needs (Engine).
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

        /// <summary>Removes a GameObject at the end of the frame in which t seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // Only GameObjects are removed here, and destroying a component is ignored, unlike
            // Unity, which removes that component.
            if (obj is GameObject go)
                Engine.pending.Add((go, Time.now + t));
        }

        /// <summary>A new active object with a copy of each of the original's components.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone is always active and gets no children, unlike Unity, which keeps the
            // original's active state and copies its whole hierarchy.
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in original.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Behaviour b)
                    b.awoken = b.started = false;
                copy.components.Add(clone);
            }
            Engine.activate(copy);
            return copy;
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType<Component>().FirstOrDefault(type.IsInstanceOfType);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active_self = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf => active_self;
        public bool activeInHierarchy => active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active_self = value;
            if (value && !was && activeInHierarchy)
                Engine.activate(this);
            else if (!value && was)
                Engine.deactivate(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (Engine.loaded && activeInHierarchy && c is Behaviour b)
                Engine.wake(b);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>This object, then its children, active or not.</summary>
        public T GetComponentInChildren<T>()
        {
            return new[] { GetComponent<T>() }.Concat(Engine.children(this).Select(c => c.GetComponentInChildren<T>())).FirstOrDefault(c => c != null);
        }

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
        }

        /// <summary>Calls the method of that name on every component, with no argument or the one given.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = c.GetType().GetMethod(methodName, Engine.any);
                if (m == null)
                    continue;
                received = true;
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
            if (!received)
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any tag is accepted and an unknown one gives null, unlike Unity, which throws for a
            // tag that is not defined.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls neither OnEnable nor OnDisable, unlike Unity's
        /// property.
        /// </summary>
        public bool enabled = true;
        internal bool awoken, started;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, wake = Time.now + time });
        }

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing, unlike Unity, which returns a Coroutine handle.
            Engine.step(new Engine.Timer { owner = this, routine = routine });
        }

        public void StopAllCoroutines()
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.routine != null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: setting it keeps the local position, so the world position moves. Unity's
        /// setter keeps the world position instead.
        /// </summary>
        public Transform parent;
        Vector3 local_position;
        Quaternion local_rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? local_position : parent.position + parent.rotation * local_position;
            set => local_position = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? local_rotation : parent.rotation * local_rotation;
            set => local_rotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            // As the engine does, a zero direction keeps the rotation.
            if (d == Vector3.zero)
                return;
            d = d.normalized;
            rotation = Quaternion.Euler(-(float)Math.Asin(d.y) / Mathf.Deg2Rad, (float)Math.Atan2(d.x, d.z) / Mathf.Deg2Rad, 0);
        }

        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class HideInInspector : Attribute { }

    /// <summary>The host's side: load and unload a scene and step one frame.</summary>
    public static class Engine
    {
        internal const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject go, double at)> pending = new List<(GameObject, double)>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static bool loaded;

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double wake;
        }

        /// <summary>Clears the scene and resets Time; the next objects made are a new scene being built.</summary>
        public static void Unload()
        {
            objects.Clear();
            pending.Clear();
            timers.Clear();
            loaded = false;
            // Time restarts at 0 and the time scale at 1 with each scene, unlike Unity, where
            // Time.time and Time.timeScale carry over across scene loads.
            Time.now = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.touches.Clear();
            Random.generator = new System.Random(1);
        }

        /// <summary>The built scene is loaded: Awake, then OnEnable, for every active behaviour.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
                        wake(b);
        }

        /// <summary>One frame of dt seconds: Start where due, Update, Invoke and coroutines, LateUpdate, removals.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            foreach (Behaviour b in behaviours())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    call(b, "Start");
                }
            foreach (Behaviour b in behaviours())
                if (b.started && b.isActiveAndEnabled)
                    call(b, "Update");
            foreach (Timer t in timers.Where(t => Time.now + 1e-6 >= t.wake).ToArray())
                if (timers.Remove(t) && !t.owner.gameObject.destroyed)
                {
                    if (t.routine != null)
                        step(t);
                    else
                        call(t.owner, t.method);
                }
            foreach (Behaviour b in behaviours())
                if (b.started && b.isActiveAndEnabled)
                    call(b, "LateUpdate");
            foreach (var p in pending.Where(p => Time.now + 1e-6 >= p.at).ToArray())
            {
                pending.Remove(p);
                p.go.destroyed = true;
                objects.Remove(p.go);
            }
            Input.touches.Clear();
        }

        static Behaviour[] behaviours() => objects.SelectMany(o => o.components).OfType<Behaviour>().ToArray();

        internal static IEnumerable<GameObject> children(GameObject go) => objects.Where(o => o.transform.parent == go.transform).ToArray();

        static void call(Behaviour b, string method)
        {
            b.GetType().GetMethod(method, any, Type.EmptyTypes)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                call(b, "Awake");
            }
            if (b.enabled)
                call(b, "OnEnable");
        }

        internal static void activate(GameObject go)
        {
            if (!loaded)
                return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
                wake(b);
            foreach (GameObject child in children(go))
                if (child.activeSelf)
                    activate(child);
        }

        internal static void deactivate(GameObject go)
        {
            if (!loaded)
                return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
            {
                if (b.awoken && b.enabled)
                    call(b, "OnDisable");
                (b as MonoBehaviour)?.StopAllCoroutines();
            }
            foreach (GameObject child in children(go))
                if (child.activeSelf)
                    deactivate(child);
        }

        internal static void step(Timer t)
        {
            if (!t.routine.MoveNext())
                return;
            t.wake = Time.now + (t.routine.Current is WaitForSeconds w ? w.seconds : 0);
            timers.Add(t);
        }
    }
}
