/*
 * Stand-in for the engine's frame loop, which the start calls once a frame. Each script gets Awake
 * and Start once, the first time its object is active in the hierarchy; then every started, active
 * script gets FixedUpdate, then Update, in creation order; then the frame's destroys take effect.
 * The engine calls these methods by name, private or not.
 */
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static List<GameObject> doomed = new List<GameObject>();

        public static void Frame()
        {
            for (int i = 0; i < scripts.Count; i++)
            {
                var script = scripts[i];
                if (!script.started && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Call(script, "Awake");
                    Call(script, "Start");
                }
            }
            foreach (var method in new[] { "FixedUpdate", "Update" })
            {
                foreach (var script in scripts.ToArray())
                {
                    if (script.started && script.gameObject.activeInHierarchy)
                    {
                        Call(script, method);
                    }
                }
            }
            Input.EndFrame();
            foreach (var gameObject in doomed)
            {
                gameObject.Remove();
            }
            doomed.Clear();
        }

        static void Call(MonoBehaviour script, string name)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
