// Stand-in for the game engine's own part, the host that runs the scripts (not rebuilt): it loads
// a scene that a function builds, runs frames (Start, FixedUpdate, Update, Invoke calls,
// coroutines), delivers NGUI's UI messages and key presses, and swaps scenes on LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builds scene n: creates its GameObjects and wires their fields.</summary>
        public static Action<int> sceneBuilder;
        public static float fixedStep = 0.02f;
        public static bool quitRequested;

        internal static double time;
        internal static float deltaTime;
        internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static List<GameObject> scene = new List<GameObject>();
        static bool building;
        static double fixedTime;
        static int frame, requestedLevel = -1;
        static List<Timer> timers = new List<Timer>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Timer
        {
            public MonoBehaviour owner;
            public string name;
            public Action action;
            public IEnumerator routine;
            public double due;
            public int afterFrame;
        }

        /// <summary>Drops the current scene and loads scene n at once.</summary>
        public static void LoadLevel(int n)
        {
            foreach (GameObject go in scene.ToList())
            {
                Deactivate(go);
                go.destroyed = true;
            }
            scene.Clear();
            timers.RemoveAll(t => t.owner != null);
            Application.loadedLevel = n;
            building = true;
            try { sceneBuilder(n); }
            finally { building = false; }
            foreach (GameObject go in scene.ToList())
                if (go.activeSelf && !go.destroyed) Activate(go);
        }

        /// <summary>One frame of dt seconds; a LoadLevel asked for during it takes effect at its end.</summary>
        public static void Frame(float dt = 1f / 60f)
        {
            keysUp = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            frame++;
            time += dt;
            deltaTime = dt;
            Broadcast(null);
            deltaTime = fixedStep;
            while (fixedTime + fixedStep <= time + 1e-6)
            {
                fixedTime += fixedStep;
                Broadcast("FixedUpdate");
            }
            deltaTime = dt;
            Broadcast("Update");
            foreach (Timer t in timers.Where(t => t.due <= time + 1e-6 && t.afterFrame < frame).OrderBy(t => t.due).ToList())
            {
                if (!timers.Remove(t)) continue;
                if (t.routine != null) Step(t.owner, t.routine);
                else t.action();
            }
            keysUp.Clear();
            if (requestedLevel >= 0)
            {
                int n = requestedLevel;
                requestedLevel = -1;
                LoadLevel(n);
            }
        }

        /// <summary>Runs frames of dt seconds for the given time.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
        }

        /// <summary>NGUI's OnClick, to an active object whose collider, if it has one, is on.</summary>
        public static bool Click(GameObject go) { return Send(go, "OnClick", null); }
        public static bool Press(GameObject go, bool pressed) { return Send(go, "OnPress", pressed); }
        public static bool Drag(GameObject go) { return Send(go, "OnDrag", null); }
        /// <summary>The key reads as released during the next frame.</summary>
        public static void PressKey(KeyCode key) { keysPressed.Add(key); }

        /// <summary>The components of type T on the live objects of the scene, in scene order.</summary>
        public static List<T> FindAll<T>() where T : class
        {
            return scene.Where(go => !go.destroyed).Select(go => go.GetComponent<T>()).Where(c => c != null).ToList();
        }

        static bool Send(GameObject go, string message, object argument)
        {
            Collider collider = go.GetComponent<Collider>();
            if (!go.activeSelf || go.destroyed || (collider != null && !collider.enabled)) return false;
            bool handled = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = Method(mb.GetType(), message);
                if (m == null) continue;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { argument ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                m.Invoke(mb, args);
                handled = true;
            }
            return handled;
        }

        /// <summary>Start for every component that has not started, then the message (none: Start only).</summary>
        static void Broadcast(string message)
        {
            foreach (GameObject go in scene.ToList())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!go.activeSelf || go.destroyed || !mb.enabled || !mb.awoken || mb.destroyed) continue;
                    if (!mb.started)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
                    if (message != null) Call(mb, message);
                }
        }

        internal static void Register(GameObject go) { scene.Add(go); }

        internal static void RequestLevel(int n) { requestedLevel = n; }

        /// <summary>Awake for components not yet awoken, then OnEnable, one component after the other.</summary>
        internal static void Activate(GameObject go)
        {
            if (building) return;
            foreach (Component c in go.components.ToList())
            {
                if (!go.activeSelf) return;
                if (!c.awoken)
                {
                    c.awoken = true;
                    if (c is MonoBehaviour) Call((MonoBehaviour)c, "Awake");
                }
                if (c is MonoBehaviour mb && go.activeSelf && mb.enabled && !mb.enableCalled && !mb.destroyed)
                {
                    mb.enableCalled = true;
                    Call(mb, "OnEnable");
                }
            }
        }

        internal static void Deactivate(GameObject go)
        {
            if (building) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                Disable(mb);
            timers.RemoveAll(t => t.routine != null && t.owner.gameObject == go);
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.enableCalled) return;
            mb.enableCalled = false;
            Call(mb, "OnDisable");
        }

        internal static void Destroy(Object obj, float t)
        {
            timers.Add(new Timer { due = time + t, afterFrame = t > 0 ? 0 : frame - 1, action = () => DestroyNow(obj) });
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                Deactivate(go);
                scene.Remove(go);
                // Only OnDisable is sent here, never OnDestroy; Unity also calls OnDestroy on the
                // scripts of a destroyed object that had been active.
                foreach (Component c in go.components) c.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Disable(mb);
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
            timers.RemoveAll(t => t.owner != null && t.owner.destroyed);
        }

        /// <summary>A copy of the object with copies of its components and their field values.</summary>
        internal static GameObject Clone(GameObject original)
        {
            bool wasBuilding = building;
            building = true;
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            if (!original.activeSelf) copy.SetActive(false);
            List<Component> copies = new List<Component> { copy.transform };
            foreach (Component c in original.components.Skip(1))
                copies.Add(copy.Attach((Component)Activator.CreateInstance(c.GetType())));
            building = wasBuilding;
            for (int i = 0; i < copies.Count; i++)
                for (Type type = copies[i].GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(original.components[i]);
                        if (value == original) value = copy;
                        else if (value is Component own && own.gameObject == original) value = copies[original.components.IndexOf(own)];
                        f.SetValue(copies[i], value);
                    }
            if (copy.activeSelf) Activate(copy);
            return copy;
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay)
        {
            MethodInfo m = Method(owner.GetType(), name);
            timers.Add(new Timer { owner = owner, name = name, due = time + delay, afterFrame = delay > 0 ? 0 : frame, action = () => m.Invoke(owner, null) });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            timers.RemoveAll(t => t.owner == owner && t.routine == null && (name == null || t.name == name));
        }

        /// <summary>Runs the routine up to its first yield at once; WaitForSeconds or null resume it later.</summary>
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Step(owner, routine);
            return new Coroutine();
        }

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            // Any yield other than WaitForSeconds resumes after one frame, a yielded Coroutine
            // included; Unity waits for a yielded coroutine to finish.
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            timers.Add(new Timer { owner = owner, routine = routine, due = time + (wait == null ? 0 : wait.seconds), afterFrame = frame });
        }

        /// <summary>Runs an action of an outside service after the current frame.</summary>
        internal static void Later(Action action)
        {
            timers.Add(new Timer { due = time, afterFrame = frame, action = action });
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name);
            // A Start that returns IEnumerator is created and dropped here, so its body never
            // runs; Unity runs such a Start as a coroutine.
            if (m != null && m.GetParameters().Length == 0) m.Invoke(mb, null);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            methods[(type, name)] = found;
            return found;
        }
    }
}
