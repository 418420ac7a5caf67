// Stand-in for the Unity player's runtime, which the host drives: the scene registry, the frame
// loop with its lifecycle messages, Invoke, coroutines, delayed Destroy, Instantiate and the input
// queue. Not a Unity API: the host and the tests call it where the Unity player would act.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation { public MonoBehaviour target; public string method; public float time, repeat; }

        class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public int frame;
            public float until;
            public Coroutine handle;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, float time)> doomed = new List<(Object, float)>();
        static readonly List<(string scene, AsyncOperation op)> loads = new List<(string, AsyncOperation)>();
        static readonly List<(int frame, Action apply)> inputs = new List<(int, Action)>();
        static readonly List<Action> deferred = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        internal static bool building;
        internal static string activeScene = "";
        internal static float levelLoadTime;

        /// <summary>Set by Application.Quit: the host stops its loop.</summary>
        public static bool QuitRequested { get; internal set; }

        public static int FrameCount { get; private set; }

        /// <summary>Registers the builder that makes a scene's objects when the scene loads.</summary>
        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        /// <summary>Takes a built object out of the scene: it is a prefab, to be instantiated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.transform.root.gameObject.prefab = true;
            return go;
        }

        /// <summary>Starts afresh: every object destroyed, time at 0, input and saved values reloaded.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear();
            deferred.Clear();
            invocations.Clear();
            routines.Clear();
            doomed.Clear();
            loads.Clear();
            inputs.Clear();
            building = false;
            activeScene = "";
            levelLoadTime = 0f;
            QuitRequested = false;
            FrameCount = 0;
            // A fixed seed makes random values repeat from run to run, whereas Unity seeds its
            // generator differently at each start.
            Random.source = new System.Random(0);
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            AudioListener.volume = 1f;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Physics.Reset();
            Network.Reset();
            MasterServer.Reset();
            Purchasing.UnityPurchasing.Reset();
            Social.Reset();
        }

        /// <summary>Loads a scene at once, as the player does with the first scene.</summary>
        public static void LoadNow(string name)
        {
            if (!IsKnownScene(name)) return;
            Action builder = scenes[name];
            foreach (GameObject go in objects.ToList())
                if (go.transform.parent == null && !go.keep) DestroyNow(go);
            activeScene = name;
            levelLoadTime = Time.time;
            int first = objects.Count;
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).ToList())
                if (go.Live && go.activeInHierarchy) go.components.ToList().ForEach(Wake);
        }

        /// <summary>Whether a builder is registered for the scene; logs Unity's error when none is.</summary>
        static bool IsKnownScene(string name)
        {
            if (scenes.ContainsKey(name)) return true;
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return false;
        }

        internal static void QueueLoad(string name, AsyncOperation op)
        {
            if (IsKnownScene(name)) loads.Add((name, op));
        }

        /// <summary>Runs frames for the given seconds of real time (60 frames a second).</summary>
        public static void Run(float seconds)
        {
            // Frames come from seconds at a fixed 60 a second, so Run(0.5f) gives 30 frames;
            // Unity's frame rate varies with the device.
            int frames = (int)Math.Round(seconds * 60f);
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        /// <summary>Runs one frame: Start, Update, Invoke, coroutines, triggers, then the end of frame.</summary>
        public static void Step()
        {
            Input.BeginFrame(inputs.Where(i => i.frame <= FrameCount).Select(i => i.apply).ToList());
            inputs.RemoveAll(i => i.frame <= FrameCount);
            foreach (Action later in deferred.ToList())
            {
                deferred.Remove(later);
                later();
            }
            foreach (Component c in Running()) StartOnce(c);
            foreach (Component c in Running())
            {
                StartOnce(c);
                if (Running(c)) Call(c, "Update", null);
            }
            foreach (Invocation inv in invocations.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                if (inv.repeat >= 0f) inv.time += Math.Max(inv.repeat, 0.0001f);
                else invocations.Remove(inv);
                if (inv.target == null) { invocations.Remove(inv); continue; }
                Call(inv.target, inv.method, null);
            }
            ResumeRoutines(false);
            foreach (Component c in Running()) StartOnce(c);
            // Trigger messages come here, once a frame and after Update, Invoke and coroutines,
            // whereas Unity runs physics and its trigger messages on fixed steps before Update.
            Physics.Step();
            ResumeRoutines(true);
            foreach (var d in doomed.Where(d => d.time <= Time.time).ToList())
            {
                doomed.Remove(d);
                DestroyNow(d.target);
            }
            foreach (var load in loads.ToList())
            {
                // Each queued load gains a tenth a frame, capped at 0.9, and only the load first
                // in the queue finishes, so loading takes a fixed count of frames rather than the
                // real loading time of Unity's asynchronous loads.
                load.op.progress = Math.Min(0.9f, load.op.progress + 0.1f);
                if (load.op.progress < 0.9f || loads[0] != load) continue;
                loads.Remove(load);
                LoadNow(load.scene);
                load.op.progress = 1f;
                load.op.isDone = true;
            }
            Time.Advance();
            FrameCount++;
        }

        /// <summary>Presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            inputs.Add((FrameCount, () => Input.keysDown.Add(key)));
        }

        /// <summary>Presses mouse button 0 at one point and releases it at another some frames later.</summary>
        public static void Drag(float x1, float y1, float x2, float y2, int frames)
        {
            inputs.Add((FrameCount, () => { Input.mousePosition = new Vector3(x1, y1, 0); Input.buttonDown = true; }));
            inputs.Add((FrameCount + frames, () => { Input.mousePosition = new Vector3(x2, y2, 0); Input.buttonUp = true; }));
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => g.Live).ToList(); }

        static List<Component> Running()
        {
            return LiveObjects().SelectMany(g => g.components.ToList()).Where(Running).ToList();
        }

        static bool Running(Component c)
        {
            return c is Behaviour b && b.enabled && b.awoken && !b.destroyed && c.gameObject.Live && c.gameObject.activeInHierarchy;
        }

        static void StartOnce(Component c)
        {
            if (c.started || !Running(c)) return;
            c.started = true;
            Call(c, "Start", null);
        }

        internal static void Wake(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake", null);
            }
            if (c is Behaviour b && b.enabled && !b.enabledCalled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enabledCalled = true;
                Call(b, "OnEnable", null);
            }
        }

        internal static void Sleep(Component c)
        {
            routines.RemoveAll(r => r.owner == (object)c && !c.gameObject.activeInHierarchy);
            if (c is Behaviour b && b.enabledCalled)
            {
                b.enabledCalled = false;
                Call(b, "OnDisable", null);
            }
        }

        static MethodInfo[] Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo[] found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && list.All(known => known.GetBaseDefinition() != m.GetBaseDefinition())));
            return methods[(type, name)] = list.ToArray();
        }

        /// <summary>Calls a method by name, as Unity's messages do; an IEnumerator result runs as a coroutine.</summary>
        internal static object Call(Component target, string name, object[] args)
        {
            args = args ?? new object[0];
            MethodInfo method = Find(target.GetType(), name).FirstOrDefault(m => m.GetParameters().Length == args.Length)
                ?? Find(target.GetType(), name).FirstOrDefault(m => m.GetParameters().Length == 0);
            if (method == null) return null;
            ParameterInfo[] parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
                if (args[i] is IConvertible && !parameters[i].ParameterType.IsInstanceOfType(args[i]) && !parameters[i].ParameterType.IsEnum)
                    args[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
            try
            {
                object result = method.Invoke(target, parameters.Length == 0 ? null : args);
                if (result is IEnumerator routine && target is MonoBehaviour owner) return StartRoutine(owner, routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
                return null;
            }
        }

        internal static void Send(GameObject go, string name, object[] args, bool quiet)
        {
            bool received = false;
            foreach (Component c in go.components.ToList())
            {
                if (!(c is MonoBehaviour) || Find(c.GetType(), name).Length == 0) continue;
                received = true;
                Call(c, name, args);
            }
            if (!received && !quiet) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        /// <summary>Runs an outside service's callback at the start of the next frame.</summary>
        internal static void Defer(Action later) { deferred.Add(later); }

        internal static void Broadcast(string name, object[] args)
        {
            foreach (GameObject go in LiveObjects().Where(g => g.activeInHierarchy)) Send(go, name, args, true);
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, time = Time.time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == (object)target && i.method == method);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, handle = new Coroutine() };
            routine.stack.Push(body);
            routines.Add(routine);
            Advance(routine);
            return routine.handle;
        }

        static void Advance(Routine routine)
        {
            while (routine.stack.Count > 0)
            {
                IEnumerator top = routine.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogError(e.GetType().Name + ": " + e.Message);
                    more = false;
                    routine.stack.Clear();
                    break;
                }
                if (!more) { routine.stack.Pop(); continue; }
                if (top.Current is IEnumerator nested) { routine.stack.Push(nested); continue; }
                routine.wait = top.Current;
                routine.frame = FrameCount;
                if (top.Current is WaitForSeconds w) routine.until = Time.time + w.seconds;
                return;
            }
            routine.handle.done = true;
            routines.Remove(routine);
        }

        static void ResumeRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (r.owner == null || !r.owner.gameObject.Live || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                    continue;
                }
                bool ready;
                switch (r.wait)
                {
                    case WaitForEndOfFrame _: ready = endOfFrame; break;
                    case WaitForSeconds _: ready = !endOfFrame && Time.time >= r.until; break;
                    case AsyncOperation op: ready = !endOfFrame && op.isDone; break;
                    case WWW www: ready = !endOfFrame && www.isDone; break;
                    case Coroutine c: ready = !endOfFrame && c.done; break;
                    default: ready = !endOfFrame && FrameCount > r.frame; break;
                }
                if (ready) Advance(r);
            }
        }

        internal static void Destroy(Object target, float delay)
        {
            if (ReferenceEquals(target, null)) return;
            doomed.Add((target, Time.time + delay));
        }

        internal static void DestroyNow(Object target)
        {
            if (ReferenceEquals(target, null) || target.destroyed) return;
            if (target is GameObject go)
            {
                List<GameObject> tree = go.transform.Subtree().ToList();
                if (go.Live)
                    foreach (GameObject g in tree.Where(g => g.activeInHierarchy)) g.components.ToList().ForEach(Sleep);
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.Where(c => c.awoken).ToList()) Call(c, "OnDestroy", null);
                go.transform.parent?.children.Remove(go.transform);
                foreach (GameObject g in tree) MarkDestroyed(g);
                objects.RemoveAll(tree.Contains);
            }
            else if (target is Component c)
            {
                if (c.gameObject.Live && c.gameObject.activeInHierarchy) Sleep(c);
                if (c.awoken) Call(c, "OnDestroy", null);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else target.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            invocations.RemoveAll(i => i.target.gameObject == (object)go);
            routines.RemoveAll(r => r.owner.gameObject == (object)go);
        }

        /// <summary>Copies a GameObject tree with its components; references inside the tree point to the copy.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            foreach (GameObject g in source.transform.Subtree())
            {
                var copy = new GameObject(g == source ? g.name + "(Clone)" : g.name) { tag = g.tag, activeFlag = g.activeFlag };
                map[g] = copy;
                map[g.transform] = copy.transform;
                copy.transform.localPosition = g.transform.localPosition;
                copy.transform.localRotation = g.transform.localRotation;
                copy.transform.localScale = g.transform.localScale;
                if (g != source) ((Transform)map[g.transform.parent]).AttachChild(copy.transform);
                foreach (Component c in g.components.Where(c => !(c is Transform)))
                {
                    var made = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(made);
                    if (c is Behaviour b) ((Behaviour)made).enabled = b.enabled;
                    map[c] = made;
                }
            }
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (Serialized(t, f)) f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            var root = (GameObject)map[source];
            root.name = source.name + "(Clone)";
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            if (!building)
                foreach (GameObject g in root.transform.Subtree().Where(g => g.activeInHierarchy).ToList())
                    g.components.ToList().ForEach(Wake);
            return original is GameObject ? root : map[original];
        }

        /// <summary>
        /// What a copy takes over, as Unity's serialization does: a script's public and
        /// [SerializeField] fields; an engine component's values, but not its runtime state.
        /// </summary>
        static bool Serialized(Type owner, FieldInfo f)
        {
            if (owner.Namespace == null || !owner.Namespace.StartsWith("UnityEngine"))
                return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
            Type type = f.FieldType;
            return !type.IsClass || type == typeof(string) || type.IsArray || typeof(Object).IsAssignableFrom(type);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            // Any other reference, such as a List or an instance of a Serializable class, is
            // shared with the original here, even as an array item, whereas Unity's Instantiate
            // gives the copy its own deep copy.
            return value;
        }
    }
}
