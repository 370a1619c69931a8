// Stand-in for the game engine: the host side that the engine would be (not engine API). It runs
// frames, finds messages by reflection, and passes on taps, keys and clicks for the example and tests.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Pending
        {
            public MonoBehaviour behaviour;
            public string method;
            public IEnumerator routine;
            public float due;
        }

        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Pending> coroutines = new List<Pending>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Whether Application.Quit was called.</summary>
        public static bool QuitCalled { get; internal set; }

        /// <summary>The GUI labels of the last frame.</summary>
        public static List<string> Labels { get; } = new List<string>();

        /// <summary>Drops every object, pending invoke and coroutine, and starts the clock again,
        /// as a new start of the app; PlayerPrefs stay.</summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            invokes.Clear();
            coroutines.Clear();
            Labels.Clear();
            Time.time = 0;
            QuitCalled = false;
            Input.Clear();
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>A touch at these screen pixels, seen in the next frame.</summary>
        public static void Tap(float x, float y)
        {
            Input.tap = new Vector3(x, y, 0);
        }

        /// <summary>A key held during the next frame.</summary>
        public static void Key(string name)
        {
            Input.keys.Add(name);
        }

        /// <summary>A press and release on the object: OnMouseDown, then OnMouseUp.</summary>
        public static void Click(GameObject target)
        {
            foreach (string message in new[] { "OnMouseDown", "OnMouseUp" })
            {
                foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (target.activeInHierarchy)
                    {
                        Call(behaviour, message);
                    }
                }
            }
        }

        /// <summary>The first active object of that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return GameObject.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>The object's active children, depth first.</summary>
        public static IEnumerable<GameObject> ActiveChildren(GameObject root)
        {
            foreach (Transform child in root.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    yield return child.gameObject;
                    foreach (GameObject grandChild in ActiveChildren(child.gameObject))
                    {
                        yield return grandChild;
                    }
                }
            }
        }

        /// <summary>One frame: Start where pending, FixedUpdate, physics, Update, due invokes and
        /// coroutines, then OnGUI.</summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.BeginFrame();
            ForEachActive("FixedUpdate");
            Physics2D.Simulate(deltaTime);
            ForEachActive("Update");
            foreach (Pending pending in invokes.Where(p => p.due <= Time.time).ToArray())
            {
                invokes.Remove(pending);
                Call(pending.behaviour, pending.method);
            }
            foreach (Pending pending in coroutines.ToArray())
            {
                if (pending.due <= Time.time && pending.behaviour.gameObject.activeInHierarchy && !Step(pending))
                {
                    coroutines.Remove(pending);
                }
            }
            Labels.Clear();
            ForEachActive("OnGUI");
            Input.Clear();
        }

        static void ForEachActive(string message)
        {
            foreach (GameObject gameObject in GameObject.all.ToArray())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!gameObject.activeInHierarchy)
                    {
                        break;
                    }
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Call(behaviour, "Start");
                    }
                    Call(behaviour, message);
                }
            }
        }

        /// <summary>Moves a coroutine on to its next yield; false once it has ended.</summary>
        internal static bool Step(Pending pending)
        {
            if (!pending.routine.MoveNext())
            {
                return false;
            }
            pending.due = pending.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
            return true;
        }

        /// <summary>Calls a message by name, whatever its access, on the behaviour's own class or
        /// the nearest base class that has it; an int reaches an enum parameter. False if none.</summary>
        internal static bool Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            MethodInfo method = Find(behaviour.GetType(), name, args.Length);
            if (method == null)
            {
                return false;
            }
            if (args.Length == 1)
            {
                Type parameter = method.GetParameters()[0].ParameterType;
                if (parameter.IsEnum && args[0] is int number)
                {
                    args = new[] { Enum.ToObject(parameter, number) };
                }
            }
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        static MethodInfo Find(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                methods[(type, name, parameters)] = found;
            }
            return found;
        }
    }
}
