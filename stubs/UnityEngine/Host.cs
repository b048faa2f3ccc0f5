// Engine stand-in, not the engine. This file is the host's side: what the engine's player loop and
// the editor do. It runs frames (pending Starts, fixed steps of 0.02 s each followed by the trigger
// messages, Updates, coroutines, then destroys and a level load at the frame's end), takes the input
// of the next frame, registers level builders and Resources assets, sets the screen size and starts
// over. The game's scripts never call it; the example and the tests do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double resumeAt;
            public bool dead;
        }

        const double FixedStep = 0.02;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, (int index, Action build)> levels = new Dictionary<string, (int, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static (string name, int index)? pendingLevel;
        static double now, fixedTime;
        static int frame;

        /// <summary>Every line that the scripts logged since the last start over.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Starts over: empty scene, time 0, input cleared, no levels or assets registered.</summary>
        public static void Reset()
        {
            foreach (var g in scene.ToArray()) Kill(g);
            assets.Clear();
            levels.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            Log.Clear();
            pendingLevel = null;
            now = fixedTime = frame = 0;
            Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0;
            Input.mousePosition = Input.acceleration = Vector3.zero;
            Input.down.Clear();
            Input.held.Clear();
            Input.frameTouches = new Touch[0];
            Application.loadedLevel = -1;
            Application.loadedLevelName = "";
            AudioListener.volume = 1;
            Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>Keys and buttons pressed on the next frame (GetKeyDown, GetButtonDown, GetButton).</summary>
        public static void Press(params string[] names)
        {
            foreach (var n in names)
            {
                Input.down.Add(n);
                Input.held.Add(n);
            }
        }

        /// <summary>The touches of the next frame.</summary>
        public static void SetTouches(params Touch[] touches) => Input.frameTouches = touches;

        /// <summary>The mouse position, kept until it is set again.</summary>
        public static void SetMouse(Vector3 position) => Input.mousePosition = position;

        /// <summary>The device's tilt, kept until it is set again.</summary>
        public static void SetTilt(Vector3 acceleration) => Input.acceleration = acceleration;

        public static void RegisterLevel(string name, int index, Action build) => levels[name] = (index, build);

        /// <summary>Registers an object kept out of the scene as the Resources asset at path.</summary>
        public static void RegisterAsset(string path, GameObject asset)
        {
            foreach (var g in asset.Subtree())
            {
                g.inScene = false;
                scene.Remove(g);
            }
            assets[path] = asset;
        }

        /// <summary>Loads a level at once, as the engine does when the game starts.</summary>
        public static void Load(string name)
        {
            RequestLoad(name, -1);
            LoadPending();
        }

        public static void Run(float seconds, float frameTime = 1 / 60f)
        {
            double end = now + seconds - 1e-6;
            while (now < end) Frame(frameTime);
        }

        public static void Frame(float frameTime = 1 / 60f)
        {
            frame++;
            now += frameTime;
            Time.time = Time.realtimeSinceStartup = (float)now;
            StartPending();
            fixedTime += frameTime;
            Time.deltaTime = (float)FixedStep;
            while (fixedTime >= FixedStep - 1e-9)
            {
                fixedTime -= FixedStep;
                Each("FixedUpdate");
                Triggers();
            }
            Time.deltaTime = frameTime;
            Each("Update");
            foreach (var r in routines.ToArray())
                if (!r.dead && r.frame < frame && now + 1e-6 >= r.resumeAt) Step(r);
            routines.RemoveAll(r => r.dead);
            foreach (var d in doomed.Where(d => d.at <= now + 1e-6).ToArray())
            {
                doomed.Remove(d);
                Kill(d.target);
            }
            LoadPending();
            Input.down.Clear();
            // Clearing held makes GetButton true for one frame only. A button held across frames
            // must therefore be pressed again on each frame, whereas Unity keeps GetButton true
            // until the button is released.
            Input.held.Clear();
            Input.frameTouches = new Touch[0];
        }

        internal static void Write(object message)
        {
            var line = message?.ToString() ?? "Null";
            Log.Add(line);
            Console.WriteLine(line);
        }

        internal static void RequestLoad(string name, int index) => pendingLevel = (name, index);

        static void LoadPending()
        {
            if (pendingLevel == null) return;
            var (name, index) = pendingLevel.Value;
            pendingLevel = null;
            foreach (var g in scene.ToArray()) Kill(g);
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            var level = levels.FirstOrDefault(l => l.Key == name || (name == null && l.Value.index == index));
            Application.loadedLevel = level.Key == null ? index : level.Value.index;
            Application.loadedLevelName = level.Key ?? name ?? "";
            if (level.Key == null) Write("Level " + (name ?? index.ToString()) + " has no builder");
            else level.Value.build();
        }

        static bool Live(MonoBehaviour b) =>
            !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

        static MonoBehaviour[] Behaviours() =>
            scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

        static void StartPending()
        {
            MonoBehaviour[] waiting;
            while ((waiting = Behaviours().Where(b => !b.started && Live(b)).ToArray()).Length > 0)
                foreach (var b in waiting)
                    if (!b.started && Live(b))
                    {
                        b.started = true;
                        Call(b, "Start");
                    }
        }

        static void Each(string method)
        {
            foreach (var b in Behaviours())
                if (b.started && Live(b)) Call(b, method);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo Find(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out var known)) return known;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
                if (m != null) return methods[(type, name, parameters)] = m;
            }
            return methods[(type, name, parameters)] = null;
        }

        static bool Call(MonoBehaviour b, string method, params object[] args)
        {
            var m = Find(b.GetType(), method, args.Length);
            if (m == null) return false;
            try
            {
                if (m.Invoke(b, args) is IEnumerator body) StartCoroutine(b, body);
            }
            catch (TargetInvocationException e)
            {
                Write("Error: " + e.InnerException);
            }
            return true;
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            // Only Awake is sent. This host never calls OnEnable or OnDisable, whereas Unity sends
            // OnEnable right after Awake and on each re-enable.
            Call(b, "Awake");
        }

        internal static void SendMessage(GameObject target, string method)
        {
            bool received = false;
            foreach (var b in target.components.OfType<MonoBehaviour>().ToArray())
                received |= Call(b, method);
            if (!received) Write("Error: SendMessage " + method + " has no receiver!");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) r.dead = true;
            }
            catch (Exception e)
            {
                Write("Error: " + e);
                r.dead = true;
            }
            r.frame = frame;
            // Any yield other than WaitForSeconds resumes on the next frame, including a Coroutine
            // from a nested StartCoroutine. Unity waits for a yielded Coroutine to finish.
            r.resumeAt = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var r in routines.Where(r => r.owner == (object)owner)) r.dead = true;
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target != null) doomed.Add((target, now + delay));
        }

        static void Kill(Object target)
        {
            if (target is null || target.destroyed) return;
            if (target is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray()) Kill(child.gameObject);
                foreach (var c in g.components.ToArray()) Kill(c);
                g.transform.parent?.children.Remove(g.transform);
                g.inScene = false;
                scene.Remove(g);
            }
            else if (target is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b) StopCoroutines(b);
            }
            // No OnDestroy message is sent, unlike Unity.
            target.destroyed = true;
        }

        /// <summary>Serializer defaults of a new component: empty arrays and "" for public fields left null.</summary>
        internal static void SerializerDefaults(Component c)
        {
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.GetValue(c) == null && !f.IsInitOnly)
                {
                    if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType == typeof(string)) f.SetValue(c, "");
                }
        }

        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
        {
            var copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position ?? original.transform.position;
            copy.transform.rotation = rotation ?? original.transform.rotation;
            foreach (var g in copy.Subtree().ToArray())
                if (g.activeInHierarchy)
                    foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) Awake(b);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // Field values are copied as they are, private ones included. A reference to a
                // part of the original hierarchy still points at the original, whereas Unity's
                // Instantiate redirects such references to the matching parts of the copy.
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = copy;
                for (var t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(n, f.GetValue(c));
                if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
                copy.components.Add(n);
            }
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        static void Triggers()
        {
            var colliders = Physics.Live();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Trigger messages need no Rigidbody on either side here, whereas Unity sends
                    // them only when at least one of the two carries a Rigidbody.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Physics.Overlap(a, b)) continue;
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    now.Add(pair);
                    Tell(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
                }
            foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2).ToArray())
                Tell(pair, "OnTriggerExit");
            touching = now;
        }

        static void Tell((Collider a, Collider b) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    if (Live(behaviour)) Call(behaviour, message, other);
        }
    }
}
