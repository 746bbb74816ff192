// Part of the stand-in for Unity: the player loop (Engine, driven by the console player and the tests),
// script messages, coroutines, invokes, Time and Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every Step moves the clock by exactly this amount, so the same input always gives the
        /// same frame times.
        /// </summary>
        const double FrameTime = 1.0 / 60.0;
        const double Epsilon = 1e-6;

        sealed class Scene
        {
            public string name;
            public Action build;
        }

        sealed class Invocation
        {
            public double due;
            public MonoBehaviour owner;
            public string method;
        }

        sealed class PendingDestroy
        {
            public double due;
            public Object target;
        }

        static readonly Dictionary<int, Scene> scenes = new Dictionary<int, Scene>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Behaviour> snapshot = new List<Behaviour>();
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static bool building;
        internal static double now;
        internal static int frame;
        internal static bool inFixedUpdate;
        static double fixedTime;
        static bool compact;
        static int pendingLevel = -1;
        static AsyncOperation pendingAsync;

        internal static bool pointerDown, pointerReleased;
        internal static Vector3 pointerPosition;

        public static void RegisterScene(int index, string name, Action build)
        {
            scenes[index] = new Scene { name = name, build = build };
        }

        public static void LoadScene(int index)
        {
            Scene scene = scenes[index];
            foreach (GameObject go in roots.ToArray())
            {
                DestroyNow(go);
            }
            roots.Clear();
            pendingLevel = -1;
            pendingAsync = null;
            building = true;
            try
            {
                scene.build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in roots.ToArray())
            {
                Refresh(go);
            }
        }

        internal static int SceneIndex(string name)
        {
            foreach (KeyValuePair<int, Scene> pair in scenes)
            {
                if (pair.Value.name == name)
                {
                    return pair.Key;
                }
            }
            throw new ArgumentException("no scene named " + name);
        }

        public static GameObject Prefab(GameObject root)
        {
            MarkAsset(root);
            root.transform.SetParent(null, false);
            roots.Remove(root);
            return root;
        }

        internal static void MarkAsset(GameObject go)
        {
            go.asset = true;
            compact = true;
            foreach (Component c in go.components)
            {
                if (c is Behaviour b)
                {
                    b.enabledState = false;
                }
            }
            foreach (Transform child in go.m_Transform.children)
            {
                MarkAsset(child.m_GameObject);
            }
        }

        public static void RegisterResource(string path, Object asset)
        {
            resources[path] = asset;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        public static void Step()
        {
            frame++;
            now = frame * FrameTime;
            snapshot.Clear();
            snapshot.AddRange(behaviours);

            foreach (Behaviour b in snapshot)
            {
                if (b.enabledState && !b.started && !b.destroyed)
                {
                    b.started = true;
                    Send(b, b.messages.Start);
                }
            }

            while (fixedTime + Time.fixedDeltaTime <= now + Epsilon)
            {
                fixedTime += Time.fixedDeltaTime;
                inFixedUpdate = true;
                foreach (Behaviour b in snapshot)
                {
                    if (b.fixedUpdate != null && b.enabledState && b.started && !b.destroyed)
                    {
                        Call(b.fixedUpdate);
                    }
                }
                foreach (Rigidbody body in bodies.ToArray())
                {
                    body.Simulate(Time.fixedDeltaTime);
                }
                inFixedUpdate = false;
            }

            foreach (Behaviour b in snapshot)
            {
                if (b.update != null && b.enabledState && b.started && !b.destroyed)
                {
                    Call(b.update);
                }
            }

            RunInvokes();
            RunCoroutines();

            RunDestroys();
            if (compact)
            {
                compact = false;
                behaviours.RemoveAll(b => b.destroyed || b.m_GameObject.asset);
                bodies.RemoveAll(r => r.destroyed || r.m_GameObject.asset);
            }
            snapshot.Clear();

            // The scene is loaded and the operation finished at the end of the frame in which
            // activation is allowed. allowSceneActivation starts true, so LoadSceneAsync loads on
            // the frame it is called. Unity loads the scene in the background over later frames.
            if (pendingAsync != null && pendingAsync.allowSceneActivation)
            {
                AsyncOperation op = pendingAsync;
                LoadScene(op.sceneIndex);
                op.Finish();
            }
            else if (pendingLevel >= 0)
            {
                LoadScene(pendingLevel);
            }
            pointerReleased = false;
        }

        public static void SetPointer(bool down, Vector3 position)
        {
            if (!down && pointerDown)
            {
                pointerReleased = true;
            }
            pointerDown = down;
            pointerPosition = position;
        }

        public static void Pause(bool paused)
        {
            object[] args = { paused };
            foreach (Behaviour b in behaviours.ToArray())
            {
                MethodInfo m = b.messages.OnApplicationPause;
                if (m != null && !b.destroyed && b.m_GameObject.Live && b.m_GameObject.activeInHierarchy)
                {
                    Send(b, m, args);
                }
            }
        }

        public static IEnumerable<GameObject> Objects
        {
            get
            {
                List<GameObject> all = new List<GameObject>();
                foreach (GameObject go in roots)
                {
                    AddTree(go, all);
                }
                return all;
            }
        }

        static void AddTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.m_Transform.children)
            {
                AddTree(child.m_GameObject, all);
            }
        }

        public static bool QuitRequested { get; internal set; }

        public static void Reset()
        {
            foreach (GameObject go in Objects)
            {
                MarkDestroyed(go);
            }
            scenes.Clear();
            roots.Clear();
            behaviours.Clear();
            bodies.Clear();
            coroutines.Clear();
            invocations.Clear();
            destroys.Clear();
            resources.Clear();
            building = false;
            now = 0;
            frame = 0;
            fixedTime = 0;
            compact = false;
            pendingLevel = -1;
            pendingAsync = null;
            pointerDown = pointerReleased = false;
            pointerPosition = Vector3.zero;
            QuitRequested = false;
            Application.runInBackground = false;
            PlayerPrefs.Load();
        }

        // ---- lifecycle ----

        internal static void Register(Component c)
        {
            if (c is Behaviour b)
            {
                b.messages = Messages.Of(b.GetType());
                b.update = b.messages.Bind(b.messages.Update, b);
                b.fixedUpdate = b.messages.Bind(b.messages.FixedUpdate, b);
                behaviours.Add(b);
            }
            else if (c is Rigidbody body)
            {
                bodies.Add(body);
            }
        }

        // Brings go and its children in line with their activity: Awake and OnEnable, or disabled.
        internal static void Refresh(GameObject go)
        {
            if (!go.Live)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b && !b.destroyed)
                {
                    Sync(b);
                }
            }
            foreach (Transform child in go.m_Transform.children.ToArray())
            {
                if (!child.destroyed && ReferenceEquals(child.m_Parent, go.m_Transform))
                {
                    Refresh(child.m_GameObject);
                }
            }
        }

        internal static void Sync(Behaviour b)
        {
            bool active = b.m_GameObject.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Send(b, b.messages.Awake);
                if (b.destroyed)
                {
                    return;
                }
            }
            bool on = b.m_Enabled && b.m_GameObject.activeInHierarchy && b.m_GameObject.Live;
            if (on && !b.enabledState)
            {
                b.enabledState = true;
                Send(b, b.messages.OnEnable);
            }
            else if (!on && b.enabledState)
            {
                // The behaviour goes off here without any message. Unity sends OnDisable when a
                // behaviour is disabled or its object deactivated, and this stub never sends it.
                b.enabledState = false;
            }
            if (!b.m_GameObject.activeInHierarchy)
            {
                StopCoroutines(b);
            }
        }

        internal static void QueueDestroy(Object target, float delay)
        {
            destroys.Add(new PendingDestroy { due = now + delay, target = target });
        }

        static void RunDestroys()
        {
            if (destroys.Count == 0)
            {
                return;
            }
            foreach (PendingDestroy d in destroys.ToArray())
            {
                if (d.due <= now + Epsilon)
                {
                    destroys.Remove(d);
                    if (d.target is GameObject go)
                    {
                        DestroyNow(go);
                    }
                    else if (d.target is Component c && !c.destroyed)
                    {
                        c.destroyed = true;
                        c.m_GameObject.components.Remove(c);
                        compact = true;
                    }
                    else
                    {
                        d.target.destroyed = true;
                    }
                }
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            Transform parent = go.m_Transform.m_Parent;
            if (parent is not null)
            {
                parent.children.Remove(go.m_Transform);
                go.m_Transform.m_Parent = null;
            }
            else
            {
                roots.Remove(go);
            }
            // Destroyed objects and components send no message. Unity calls OnDestroy on their
            // scripts.
            MarkDestroyed(go);
            compact = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.m_Transform.children)
            {
                MarkDestroyed(child.m_GameObject);
            }
        }

        internal static void LoadLevel(int index)
        {
            pendingLevel = index;
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            pendingAsync = new AsyncOperation(SceneIndex(name));
            return pendingAsync;
        }

        // ---- calls into scripts ----

        static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        static void Send(Behaviour b, MethodInfo m, object[] args = null)
        {
            if (m == null)
            {
                return;
            }
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine && b is MonoBehaviour mb)
                {
                    StartCoroutine(mb, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        // ---- invokes ----

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            Invocation call = new Invocation { due = now + delay, owner = owner, method = method };
            int i = invocations.Count;
            while (i > 0 && invocations[i - 1].due > call.due)
            {
                i--;
            }
            invocations.Insert(i, call);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invocations.RemoveAll(c => c.owner == (object)owner && c.method == method);
        }

        static void RunInvokes()
        {
            int limit = invocations.Count;
            while (limit > 0 && invocations.Count > 0 && invocations[0].due <= now + Epsilon)
            {
                Invocation call = invocations[0];
                invocations.RemoveAt(0);
                limit--;
                if (call.owner.destroyed || call.owner.m_GameObject is null)
                {
                    continue;
                }
                MethodInfo m = Messages.Find(call.owner.GetType(), call.method, Type.EmptyTypes);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.method + " couldn't be called.");
                    continue;
                }
                Send(call.owner, m);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done)
            {
                coroutines.Add(co);
            }
            return co;
        }

        internal static void StopCoroutines(Behaviour owner)
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == owner)
                {
                    co.done = true;
                }
            }
        }

        static void RunCoroutines()
        {
            int count = coroutines.Count;
            for (int i = 0; i < count; i++)
            {
                Coroutine co = coroutines[i];
                if (co.done)
                {
                    continue;
                }
                if (co.owner.destroyed || co.owner.m_GameObject is null || !co.owner.m_GameObject.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if (co.frame == frame || now + Epsilon < co.wakeAt)
                {
                    continue;
                }
                if (co.waitFor is AsyncOperation op && !op.isDone || co.waitFor is Coroutine other && !other.done)
                {
                    continue;
                }
                Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void Advance(Coroutine co)
        {
            co.frame = frame;
            co.wakeAt = 0;
            co.waitFor = null;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                if (yielded is WaitForSeconds wait)
                {
                    co.wakeAt = now + wait.seconds;
                }
                else if (yielded is AsyncOperation || yielded is Coroutine)
                {
                    co.waitFor = yielded;
                }
                return;
            }
            co.done = true;
        }
    }

    // The messages a script type answers to, found by reflection (private ones too) and kept per type.
    internal sealed class Messages
    {
        static readonly Dictionary<Type, Messages> byType = new Dictionary<Type, Messages>();
        static readonly Dictionary<(Type, string), MethodInfo> byName = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Only these six messages are looked up and sent. LateUpdate, OnDisable, OnDestroy, OnGUI,
        /// the physics callbacks and the other messages Unity sends never reach a script in this
        /// stub.
        /// </summary>
        public MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, OnApplicationPause;

        public static Messages Of(Type type)
        {
            if (!byType.TryGetValue(type, out Messages m))
            {
                m = new Messages
                {
                    Awake = Find(type, "Awake", Type.EmptyTypes),
                    OnEnable = Find(type, "OnEnable", Type.EmptyTypes),
                    Start = Find(type, "Start", Type.EmptyTypes),
                    Update = Find(type, "Update", Type.EmptyTypes),
                    FixedUpdate = Find(type, "FixedUpdate", Type.EmptyTypes),
                    OnApplicationPause = Find(type, "OnApplicationPause", new[] { typeof(bool) }),
                };
                byType[type] = m;
            }
            return m;
        }

        public Action Bind(MethodInfo method, Behaviour target)
        {
            return method != null && method.ReturnType == typeof(void) ? method.CreateDelegate<Action>(target) : null;
        }

        public static MethodInfo Find(Type type, string name, Type[] parameters)
        {
            if (parameters.Length == 0 && byName.TryGetValue((type, name), out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo found = null;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethod(name, flags, null, parameters, null);
            }
            if (parameters.Length == 0)
            {
                byName[(type, name)] = found;
            }
            return found;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int frame;
        internal double wakeAt;
        internal object waitFor;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal readonly int sceneIndex;

        internal AsyncOperation(int sceneIndex)
        {
            this.sceneIndex = sceneIndex;
        }

        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get; private set; }
        /// <summary>
        /// Progress is 0.9 from the moment of the call and jumps to 1 on Finish. In Unity it climbs
        /// from 0 while the scene loads, and stops at 0.9 while allowSceneActivation is false.
        /// </summary>
        public float progress { get; private set; } = 0.9f;

        internal void Finish()
        {
            isDone = true;
            progress = 1f;
        }
    }

    public static class Time
    {
        public static float time
        {
            get { return (float)Engine.now; }
        }

        public static float deltaTime
        {
            // Outside FixedUpdate this is always 1/60 s, matching the fixed frame step. In Unity
            // deltaTime is the measured time of the last frame, scaled by Time.timeScale.
            get { return Engine.inFixedUpdate ? fixedDeltaTime : 1f / 60f; }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return Engine.pointerPosition; }
        }

        public static bool GetMouseButton(int button)
        {
            // Only the left button (0) is ever down in this stub, driven by Engine.SetPointer.
            // Unity also reports buttons 1 and 2.
            return button == 0 && Engine.pointerDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && Engine.pointerReleased;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            // There is no keyboard in this stub, so every key reads as not pressed. Unity returns
            // true on the frame the key goes down.
            return false;
        }
    }
}
