// Stand-in for the game engine (the host), not the engine: the scene with its objects and
// components, the messages, the coroutines and the frame loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null and for a destroyed object, as scripts test it.</summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (!a && !b) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static Object Instantiate(Object original) => Instantiate(original, t => { });

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Instantiate(original, t => { t.position = position; t.rotation = rotation; });

        /// <summary>Clones the whole object with its children and components into the scene, and
        /// returns the clone's counterpart of the original.</summary>
        static Object Instantiate(Object original, Action<Transform> place)
        {
            var source = original is Component c ? c.gameObject : (GameObject)original;
            var copy = source.Clone(null);
            place(copy.transform);
            Engine.Join(copy);
            return original is Component part ? copy.components[source.components.IndexOf(part)] : copy;
        }

        /// <summary>Removes a GameObject with its children, or one component; coroutines of what is
        /// removed stop.</summary>
        public static void Destroy(Object o)
        {
            // Removal takes effect at once and no OnDestroy is sent, while Unity finishes
            // destroying after the current frame's updates and calls OnDestroy.
            if (!o)
                return;
            o.destroyed = true;
            if (o is Component c)
                c.gameObject.components.Remove(c);
            if (o is GameObject go)
            {
                foreach (var part in go.components)
                    part.destroyed = true;
                foreach (var child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                if (go.transform.parent)
                    go.transform.parent.children.Remove(go.transform);
                Engine.objects.Remove(go);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool join)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this, name = name });
            if (join)
                Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here, while Unity also sends OnEnable or OnDisable to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Adds the component; a behaviour gets Awake and then Main at once.</summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            // Awake runs here even on an inactive object, while Unity waits until the object
            // becomes active.
            Engine.Wake(c);
            return c;
        }

        T Get<T>() where T : Component => (T)GetComponent(typeof(T));
        public Rigidbody rigidbody => Get<Rigidbody>();
        public Collider collider => Get<Collider>();
        public Renderer renderer => Get<Renderer>();
        public Animation animation => Get<Animation>();
        public AudioSource audio => Get<AudioSource>();
        public Camera camera => Get<Camera>();

        public static GameObject Find(string path)
        {
            var names = path.Split('/');
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && Matches(o.transform, names, names.Length - 1));
        }

        static bool Matches(Transform t, string[] names, int i) =>
            t.gameObject.name == names[i] && (i == 0 || (t.parent && Matches(t.parent, names, i - 1)));

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

        /// <summary>Calls the method of that name on each behaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // With no receiver, this and SendMessageUpwards throw MissingMethodException, while
            // Unity logs an error and goes on.
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                throw new MissingMethodException(name, methodName);
        }

        /// <summary>The same, on this object and then each of its parents.</summary>
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (var t = transform; t; t = t.parent)
                received |= t.gameObject.Deliver(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                throw new MissingMethodException(name, methodName);
        }

        bool Deliver(string methodName, object value)
        {
            if (!activeInHierarchy)
                return false;
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                received |= b && Engine.Call(b, methodName, value);
            return received;
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name + "(Clone)", false) { tag = tag, active = active };
            copy.components.Clear();
            foreach (var c in components)
            {
                var part = c.Copy();
                part.gameObject = copy;
                copy.components.Add(part);
            }
            if (parent)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            foreach (var child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Collider collider => gameObject.collider;
        public Renderer renderer => gameObject.renderer;
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public Camera camera => gameObject.camera;
        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessage(methodName, value, options);

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessageUpwards(methodName, value, options);

        /// <summary>This component's copy for a clone of its object; fields are copied.</summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent ? parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition) : localPosition;
            set
            {
                if (!parent)
                {
                    localPosition = value;
                    return;
                }
                Vector3 s = parent.lossyScale;
                localPosition = Vector3.Scale(Quaternion.Inverse(parent.rotation) * (value - parent.position), new Vector3(1 / s.x, 1 / s.y, 1 / s.z));
            }
        }

        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set { localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value; }
        }

        public Vector3 lossyScale => parent ? Vector3.Scale(parent.lossyScale, localScale) : localScale;
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Transform root => parent ? parent.root : this;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

        internal override Component Copy()
        {
            var copy = (Transform)base.Copy();
            copy.parentTransform = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        double until;
        int ranAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        /// <summary>Runs to the next yield; null waits a frame, WaitForSeconds that much scaled time.</summary>
        internal void Step()
        {
            ranAt = Engine.frame;
            if (!routine.MoveNext())
                Engine.routines.Remove(this);
            else
                until = routine.Current is WaitForSeconds w ? Engine.time + w.seconds : 0;
        }

        internal void Resume()
        {
            if (!owner || !owner.gameObject.activeInHierarchy)
                Engine.routines.Remove(this);
            else if (ranAt < Engine.frame && Engine.time >= until - 1e-6)
                Step();
        }
    }

    /// <summary>
    /// The frame loop, which the host drives: a new empty scene, prefabs kept out of it, one frame
    /// at a time or some seconds of them. A frame is FixedUpdate, the physics step, Update,
    /// coroutines, OnGUI and animation time; Start comes before a behaviour's first frame.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int frame;
        internal static double time;
        /// <summary>Set by Application.Quit; Run stops.</summary>
        public static bool quit { get; internal set; }

        public static void NewScene()
        {
            objects.Clear();
            routines.Clear();
            Physics.Reset();
            Input.Reset();
            GUI.shown.Clear();
            time = 0;
            quit = false;
            Time.timeScale = 1;
            Screen.SetResolution(1920, 1080, true);
            Screen.lockCursor = false;
            PlayerPrefs.values.Clear();
            Application.loadedLevelName = null;
            Random.seed = 0;
        }

        /// <summary>Takes the object and its children out of the scene: an asset to Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var child in go.transform.children)
                Prefab(child.gameObject);
            return go;
        }

        internal static void Join(GameObject go)
        {
            objects.Add(go);
            foreach (var c in go.components.ToArray())
                Wake(c);
            foreach (var child in go.transform.children)
                Join(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour b)
            {
                Call(b, "Awake");
                Call(b, "Main");
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            routines.Add(c);
            c.Step();
            return c;
        }

        /// <summary>Calls a message method, with the value when it takes one parameter; a method
        /// that returns IEnumerator runs as a coroutine. False when there is none.</summary>
        internal static bool Call(MonoBehaviour b, string name, object value = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            if (m == null)
                return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { Fit(value, ps[0].ParameterType) };
            object result;
            try { result = m.Invoke(b, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is IEnumerator routine)
                b.StartCoroutine(routine);
            return true;
        }

        static object Fit(object value, Type type) =>
            value == null ? (type.IsValueType ? Activator.CreateInstance(type) : null)
            : type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);

        internal static IEnumerable<T> Live<T>() where T : Component =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        /// <summary>Whether the loop still calls it: not destroyed, enabled, on an active object.</summary>
        static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        static void Each(string message)
        {
            foreach (var b in Live<MonoBehaviour>())
                if (Runs(b))
                    Call(b, message);
        }

        public static void Frame()
        {
            frame++;
            // Every frame is one fixed step of 0.02 seconds times timeScale and gets exactly one
            // FixedUpdate, even at timeScale 0. Unity's frames vary in length, may hold zero or
            // several FixedUpdates, and hold none while time is stopped.
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Live<MonoBehaviour>())
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            Each("FixedUpdate");
            Physics.Step(Time.deltaTime);
            // No LateUpdate is sent here, while Unity sends it after Update and the coroutines.
            Each("Update");
            foreach (var c in routines.ToArray())
                c.Resume();
            GUI.shown.Clear();
            Each("OnGUI");
            GUI.click = null;
            foreach (var a in Live<Animation>())
                a.Advance(Time.deltaTime);
            Input.EndFrame();
        }

        /// <summary>Plays that many seconds of frames, or until Application.Quit.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--)
                Frame();
        }
    }
}
