// Stand-in for the Unity engine's player loop: plays frames and sends the scripts' messages.
// It renders nothing and runs no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Call> coroutines = new List<Call>();
        internal static double time, fixedTime;
        internal static int frame;
        internal static KeyCode? pressed, down;

        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public float rate;
            public int frame;
        }

        /// <summary>Plays frames of 1/60 s for the given seconds, at least one.</summary>
        public static void Run(float seconds)
        {
            for (int n = Math.Max(1, (int)Math.Round(seconds * 60)); n > 0; n--) Frame();
        }

        /// <summary>Makes Input.GetKeyDown true for the key during the next frame only.</summary>
        public static void Press(KeyCode key) => pressed = key;

        /// <summary>Destroys every object and resets the time.</summary>
        public static void Clear()
        {
            foreach (var g in objects.ToList()) Remove(g);
            objects.Clear();
            destroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            Resources.Loaded.Clear();
            time = fixedTime = 0;
            frame = 0;
            pressed = down = null;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

        private static IEnumerable<MonoBehaviour> Behaviours() =>
            Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b).ToList();

        private static void Frame()
        {
            frame++;
            // Every frame adds exactly 1/60 s, while the engine's frame length follows real time.
            time += 1 / 60.0;
            (down, pressed) = (pressed, null);
            // Awake and OnEnable reach a script only when the next frame is played. The engine
            // sends them inside AddComponent or Instantiate for an active object, so here, unlike
            // the engine, fields set right after adding are already in place when Awake runs.
            foreach (var b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
                Send(b, "OnEnable");
            }

            foreach (var b in Behaviours().Where(b => b.awoken && !b.started))
            {
                b.started = true;
                if (Send(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
            }

            Time.deltaTime = 0.02f;
            for (; fixedTime + 0.02 <= time + 1e-9; fixedTime += 0.02) Each("FixedUpdate");
            Time.deltaTime = 1 / 60f;
            foreach (var call in invokes.Where(c => c.due <= time).ToList())
            {
                if (call.rate > 0) call.due += call.rate;
                else invokes.Remove(call);
                if (call.owner) Send(call.owner, call.method);
                else invokes.Remove(call);
            }

            Each("Update");
            foreach (var call in coroutines.Where(c => c.frame < frame && c.due <= time + 1e-9).ToList())
            {
                coroutines.Remove(call);
                if (call.owner && call.owner.gameObject.activeInHierarchy) Step(call);
            }

            Each("LateUpdate");
            foreach (var o in destroys.ToList())
            {
                if (o is GameObject g) Remove(g);
                else if (o is Component c) c.gameObject.components.Remove(c);
                o.destroyed = true;
            }

            destroys.Clear();
        }

        private static void Each(string message)
        {
            foreach (var b in Behaviours().Where(b => b.started)) Send(b, message);
        }

        private static void Remove(GameObject g)
        {
            // Destroyed objects get no OnDisable or OnDestroy message, both of which the engine
            // sends.
            g.destroyed = true;
            objects.Remove(g);
            g.transform.SetParentLocal(null);
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
        }

        // An exception in a script is logged and the frame goes on, as in the engine.
        private static object Send(MonoBehaviour b, string message)
        {
            try
            {
                return b.GetType().GetMethod(message, Fields, Type.EmptyTypes)?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static void Step(Call call)
        {
            try
            {
                if (!call.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }

            call.frame = frame;
            call.due = call.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
            coroutines.Add(call);
        }
    }
}
