// Stands in for Unity's player loop, the host's part: scenes by name, the frame step, coroutines, timers and triggers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        /// <summary>
        /// What each scene file holds: the start registers a builder under the scene's name.
        /// </summary>
        public static readonly Dictionary<string, System.Action> Scenes = new Dictionary<string, System.Action>();
        public static string ActiveScene { get; private set; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<Timer> timers = new List<Timer>();
        internal static AsyncOperation pendingLoad;
        internal static double clock;
        internal static int frame;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

        /// <summary>
        /// Runs frames of the given length until that much unscaled time has passed.
        /// </summary>
        public static void Run(float seconds, float frameSeconds = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frameSeconds)
            {
                Step(frameSeconds);
            }
        }

        public static void Step(float frameSeconds = 0.02f)
        {
            frame++;
            Time.deltaTime = frameSeconds * Time.timeScale;
            clock += Time.deltaTime;
            // Objects made or loaded during a frame wake at the start of the next Step. Unity
            // instead runs Awake and OnEnable at once, so a scene loaded at the end of Step is
            // woken only on the following call.
            List<GameObject> pending = objects.Where(o => !o.loaded).ToList();
            pending.ForEach(o => o.loaded = true);
            foreach (GameObject o in pending.Where(o => o.activeInHierarchy))
            {
                Behaviours(o).ForEach(Wake);
            }
            foreach (Behaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // FixedUpdate runs once per Step here with the frame's delta, while Unity runs it zero
            // or more times per frame at a fixed timestep.
            Live().Where(b => b.started).ToList().ForEach(b => Send(b, "FixedUpdate"));
            Triggers();
            Live().Where(b => b.started).ToList().ForEach(b => Send(b, "Update"));
            foreach (Coroutine r in routines.ToList())
            {
                if (routines.Contains(r) && frame >= r.resumeFrame && clock >= r.resumeAt - 1e-6)
                {
                    Advance(r);
                }
            }
            foreach (Timer t in timers.Where(t => clock >= t.due - 1e-6).ToList())
            {
                timers.Remove(t);
                if (t.owner)
                {
                    Send(t.owner, t.method);
                }
            }
            // OnDrawGizmos goes to every live script each frame, whereas Unity calls it only in
            // the editor while gizmos are drawn.
            Live().ForEach(b => Send(b, "OnDrawGizmos"));
            if (pendingLoad != null && pendingLoad.allowSceneActivation)
            {
                Load();
            }
            else if (pendingLoad != null)
            {
                // Held loads stop at 0.9 until activation is allowed.
                pendingLoad.progress = 0.9f;
            }
        }

        static void Load()
        {
            AsyncOperation op = pendingLoad;
            pendingLoad = null;
            if (!Scenes.ContainsKey(op.scene))
            {
                Debug.LogError("Scene '" + op.scene + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            objects.ToList().ForEach(Destroy);
            timers.Clear();
            touching.Clear();
            ActiveScene = op.scene;
            Scenes[op.scene]();
            op.progress = 1f;
            op.isDone = true;
        }

        internal static void Destroy(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                Destroy(child.gameObject);
            }
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            StopRoutines();
        }

        static List<Behaviour> Behaviours(GameObject o)
        {
            return o.components.OfType<Behaviour>().ToList();
        }

        static List<Behaviour> Live()
        {
            return objects.Where(o => o.loaded && o.activeInHierarchy).SelectMany(Behaviours).Where(b => b && b.enableCalled).ToList();
        }

        // Awake once, then OnEnable, as when an object becomes active.
        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b && b.enabled && b.gameObject.activeInHierarchy && !b.enableCalled)
            {
                b.enableCalled = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (b.enableCalled)
            {
                b.enableCalled = false;
                Send(b, "OnDisable");
            }
        }

        internal static void Activate(GameObject go)
        {
            Behaviours(go).ForEach(Wake);
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Deactivate(GameObject go)
        {
            Behaviours(go).ForEach(Disable);
            go.transform.children.ToList().ForEach(c => Deactivate(c.gameObject));
            StopRoutines();
        }

        // A destroyed or inactive object's coroutines stop.
        internal static void StopRoutines()
        {
            routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine r = new Coroutine { owner = owner, routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return r;
            }
            routines.Add(r);
            Advance(r);
            return r;
        }

        static void Advance(Coroutine r)
        {
            if (!r.routine.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.resumeFrame = frame + 1;
            r.resumeAt = r.routine.Current is WaitForSeconds wait ? clock + wait.seconds : clock;
        }

        // Each enabled collider is a box at its transform, its size the scale.
        internal static List<Collider> Colliders()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        static void Triggers()
        {
            List<Collider> all = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    if (all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
                    {
                        now.Add((all[i], all[j]));
                    }
                }
            }
            // Only OnTriggerEnter is sent here; Unity also sends OnTriggerStay and OnTriggerExit.
            foreach ((Collider a, Collider b) in now.Except(touching).ToList())
            {
                Behaviours(a.gameObject).ForEach(s => Send(s, "OnTriggerEnter", b));
                Behaviours(b.gameObject).ForEach(s => Send(s, "OnTriggerEnter", a));
            }
            touching = now;
        }

        // Messages are found by name on the script's type, private ones included.
        internal static void Send(Behaviour target, string message, params object[] args)
        {
            if (!target || !(target is MonoBehaviour))
            {
                return;
            }
            System.Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (System.Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
