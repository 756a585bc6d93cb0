// Stand-in for Unity's engine, written for these scripts: not Unity's code.
// Engine is the host's side: it loads scenes and steps frames in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string activeScene = "";
        internal static string pendingScene;
        static List<(MonoBehaviour owner, IEnumerator routine, float resume)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void Reset()
        {
            Load("");
            Time.timeScale = 1;
            Time.time = 0;
            Input.Hold();
        }

        // The running scene's objects go, and the named scene's builder makes the new ones.
        public static void Load(string name)
        {
            objects.ForEach(o => o.destroyed = true);
            objects = new List<GameObject>();
            coroutines.Clear();
            Physics2D.contacts.Clear();
            pendingScene = null;
            activeScene = name;
            if (Scenes.TryGetValue(name, out Action build))
            {
                build();
            }
        }

        // A prefab is an object kept out of the running scene.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Step()
        {
            List<MonoBehaviour> behaviours = Live<MonoBehaviour>().ToList();
            behaviours.Where(b => !b.awoken).ToList().ForEach(b => { b.awoken = true; Send(b, "Awake"); });
            behaviours.Where(b => !b.started).ToList().ForEach(b => { b.started = true; Send(b, "Start"); });
            if (Time.timeScale > 0)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                behaviours.ForEach(b => Send(b, "FixedUpdate"));
                Physics2D.Step();
            }
            // Every frame here is one fixed step of 0.02 s times timeScale, with exactly one
            // FixedUpdate and physics step before it. Unity's frame time varies, and it may run
            // several fixed steps or none in a frame.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            behaviours.ForEach(b => Send(b, "Update"));
            foreach (var c in coroutines.ToList().Where(c => c.resume <= Time.time))
            {
                coroutines.Remove(c);
                // A coroutine whose component is disabled is dropped in this stub, unlike Unity,
                // which keeps running it until the object itself is deactivated.
                if (c.owner.isActiveAndEnabled)
                {
                    StartCoroutine(c.owner, c.routine);
                }
            }
            Input.EndFrame();
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
        }

        internal static IEnumerable<T> Live<T>() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().Where(c => !(c is Behaviour b) || b.enabled);

        // Runs the routine to its next yield and waits the seconds it asks for.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
            }
        }

        // Calls a script's method by name, as Unity does; an exception is logged and the frame goes on.
        internal static void Send(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A disabled script gets no trigger or collision messages in this stub, unlike Unity,
            // which still sends them to disabled scripts.
            if (info == null || !behaviour.isActiveAndEnabled)
            {
                return;
            }
            try
            {
                info.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void Send(GameObject target, string method, object arg)
        {
            target.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, method, arg));
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        Space,
        A,
        C,
        D,
        P,
        R,
        LeftArrow,
        RightArrow,
        LeftShift,
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> before = new HashSet<KeyCode>();

        /// <summary>
        /// Only these two buttons exist. Any other name throws KeyNotFoundException here, where
        /// Unity throws ArgumentException for a button that is not set up.
        /// </summary>
        static readonly Dictionary<string, KeyCode[]> buttons = new Dictionary<string, KeyCode[]>
        {
            ["Horizontal"] = new[] { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.A, KeyCode.D },
            ["Jump"] = new[] { KeyCode.Space },
        };

        // The host holds these keys from the next frame on, and releases all others.
        public static void Hold(params KeyCode[] keys) => held = new HashSet<KeyCode>(keys);

        internal static void EndFrame() => before = new HashSet<KeyCode>(held);

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetButton(string buttonName) => buttons[buttonName].Any(GetKey);
        public static bool GetButtonDown(string buttonName) => buttons[buttonName].Any(GetKeyDown);

        public static float GetAxisRaw(string axisName)
        {
            if (axisName != "Horizontal")
            {
                throw new ArgumentException("Input Axis " + axisName + " is not setup");
            }
            return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class LineRenderer : Behaviour
    {
        readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class SerializeField : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
