// The stand-in's own host (not Unity API): holds the scene and runs its frames as the Unity player
// would, for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        // Builds the scene of that name; Load calls it.
        public static Action<string> levels;
        public static string level;
        public static bool quit;

        // Input for the next frame, cleared after it: a tap at a screen point (from the top left, as
        // the GUI counts), keys held, keys pressed in this frame, and the mouse axes.
        public static Vector2? click;
        public static readonly HashSet<string> keys = new HashSet<string>(), keysDown = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static readonly Dictionary<Object, float> due = new Dictionary<Object, float>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<IEnumerator> routines = new List<IEnumerator>();

        // A prefab: an object kept out of the scene until Instantiate puts a copy in.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        // Replaces the scene with the one of that name; static fields keep their values.
        public static void Load(string name)
        {
            scene.Clear();
            started.Clear();
            routines.Clear();
            due.Clear();
            levels(name);
        }

        // One frame: coroutines go on, new scripts start, then Update and OnGUI on every active object;
        // then what is due is destroyed, the input cleared, and a level load carried out.
        public static void Frame(float seconds = 1f / 30)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            GUI.drawn.Clear();
            foreach (var routine in routines.ToArray())
                if (!(routine.Current is WWW www) || www.isDone)
                    if (!routine.MoveNext())
                        routines.Remove(routine);
            var active = scene.FindAll(g => g.active);
            foreach (var g in active)
                foreach (var component in g.components.ToArray())
                    if (component is MonoBehaviour && started.Add(component) && Call(component, "Start", null) is IEnumerator routine && routine.MoveNext())
                        routines.Add(routine);
            foreach (var g in active)
                g.SendMessage("Update");
            foreach (var g in active)
                g.SendMessage("OnGUI");
            foreach (var gone in due.Where(d => d.Value <= Time.time).ToList())
            {
                scene.Remove(gone.Key as GameObject);
                due.Remove(gone.Key);
            }
            click = null;
            keys.Clear();
            keysDown.Clear();
            axes.Clear();
            if (level == null)
                return;
            var name = level;
            level = null;
            Load(name);
        }

        internal static object Call(Component component, string methodName, object value)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
