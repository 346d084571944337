// Stand-in for the Unity engine (UnityEngine): objects, components, the script lifecycle and
// coroutines, written from what the game's scripts call. It is not the engine: the host
// (example/) builds the scene in code, calls Engine.Load, then runs the frames with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        internal bool destroyed;

        public virtual string name { get { return ownName; } set { ownName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other is null && this == null; }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// Gives the bare name, while Unity's Object.ToString adds the type in brackets after the
        /// name.
        /// </summary>
        public override string ToString() { return name; }

        /// <summary>
        /// Copies only the object's own components and none of its children, unlike Unity, which
        /// copies the whole hierarchy under the original.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return original.Clone(position, rotation);
        }

        /// <summary>
        /// Destroys a game object at once and leaves a component that is passed here as it is,
        /// while Unity also removes components and waits until after the current Update loop to
        /// destroy anything.
        /// </summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.DestroyNow();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<GameObject> children = new List<GameObject>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool CompareTag(string other) { return tag == other; }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                Engine.ActivationChanged(this, !was);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && Engine.loaded && activeInHierarchy)
            {
                Engine.Awaken(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches the whole name only, while Unity also takes a path of names joined by slashes.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        /// <summary>
        /// A tag that was never defined gives null in this stub, while Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.tag = tag;
            copy.active = active;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                copy.components.Add(c.CloneFor(copy));
            }
            if (Engine.loaded && copy.activeInHierarchy)
            {
                foreach (MonoBehaviour b in copy.components.OfType<MonoBehaviour>().ToList())
                {
                    Engine.Awaken(b);
                }
            }
            return copy;
        }

        internal void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            SetActive(false);
            transform.parent = null;
            foreach (GameObject child in children.ToList())
            {
                child.DestroyNow();
            }
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public bool CompareTag(string other) { return owner.tag == other; }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

        internal Component CloneFor(GameObject copy)
        {
            // MemberwiseClone leaves every field pointing where the original's did, so a reference
            // to the original object or its components stays on the original, while Unity moves
            // references inside the copied hierarchy over to the copy.
            Component c = (Component)MemberwiseClone();
            c.owner = copy;
            if (c is MonoBehaviour b)
            {
                b.awoken = false;
                b.started = false;
            }
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;

        /// <summary>Used for activation only: positions stay world positions.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.gameObject.children.Remove(gameObject);
                parentTransform = value;
                parentTransform?.gameObject.children.Add(gameObject);
            }
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (this is MonoBehaviour b && Engine.loaded && gameObject.activeInHierarchy && b.awoken)
                {
                    Engine.Send(b, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = Engine.Method(GetType(), methodName);
            return Engine.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

        public void StopCoroutine(string methodName) { Engine.StopCoroutines(c => c.owner == this && c.name == methodName); }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(c => c.owner == this && c.routine == routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string name;
        internal MonoBehaviour owner;
        internal double resumeAt;
        internal int lastFrame;
        internal bool stopped;
    }

    /// <summary>The host's side of the stand-in: scene loading, frames and the script errors.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loaded;
        internal static int frameCount;

        /// <summary>Exceptions thrown by scripts; each is printed and the frame goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Drops the scene, so that the host can build a new one.</summary>
        public static void Reset()
        {
            loaded = false;
            objects.Clear();
            coroutines.Clear();
            Physics.Clear();
        }

        /// <summary>The scene is built: Awake and OnEnable for every active behaviour.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject o in objects.ToList())
            {
                if (o.activeInHierarchy)
                {
                    o.components.OfType<MonoBehaviour>().ToList().ForEach(Awaken);
                }
            }
        }

        /// <summary>One frame of realStep seconds: Start, Update, coroutines, Start of new behaviours, then physics.</summary>
        public static void Frame(float realStep)
        {
            frameCount++;
            Time.Advance(realStep);
            List<MonoBehaviour> running = Behaviours();
            StartNew(running);
            // Only Start, Update and the coroutines run here, and FixedUpdate and LateUpdate,
            // which Unity also calls, are never sent.
            foreach (MonoBehaviour b in running)
            {
                if (b.started && Runs(b))
                {
                    Send(b, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.stopped && c.lastFrame < frameCount && Time.now >= c.resumeAt - 1e-6)
                {
                    Step(c);
                }
            }
            StartNew(Behaviours());
            // Physics takes one step of the frame's delta time after Update and the coroutines,
            // while Unity steps it at a fixed interval before Update.
            Physics.Step(Time.deltaTime);
            Input.EndFrame();
        }

        /// <summary>The behaviours of the active objects.</summary>
        static List<MonoBehaviour> Behaviours()
        {
            return objects.ToList().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).ToList();
        }

        /// <summary>Start for each behaviour that runs and has not started, so none meets physics unstarted.</summary>
        static void StartNew(List<MonoBehaviour> behaviours)
        {
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started).ToList())
            {
                if (Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Awaken(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy)
            {
                Send(b, "OnEnable");
            }
        }

        internal static void ActivationChanged(GameObject o, bool nowActive)
        {
            if (!loaded)
            {
                return;
            }
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (nowActive)
                {
                    Awaken(b);
                }
                else
                {
                    if (b.enabled && b.awoken)
                    {
                        Send(b, "OnDisable");
                    }
                    StopCoroutines(c => c.owner == b);
                }
            }
            foreach (GameObject child in o.children.ToList())
            {
                if (child.activeSelf)
                {
                    ActivationChanged(child, nowActive);
                }
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Calls the message by name, private or public, as the engine does.</summary>
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo method = Method(b.GetType(), message);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        public static void Report(Exception e)
        {
            Console.Error.WriteLine("Script error: " + e);
            Errors.Add(e);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Report(new InvalidOperationException("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"));
                return null;
            }
            Coroutine c = new Coroutine { routine = routine, name = name, owner = owner };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in coroutines.Where(c => match(c)).ToList())
            {
                c.stopped = true;
                coroutines.Remove(c);
            }
        }

        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            c.lastFrame = frameCount;
            if (!more || c.stopped)
            {
                c.stopped = true;
                coroutines.Remove(c);
                return;
            }
            // Anything yielded other than WaitForSeconds resumes on the next frame, a yielded
            // coroutine or IEnumerator included, while Unity waits for a yielded coroutine to
            // finish.
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : Time.now;
        }
    }
}
