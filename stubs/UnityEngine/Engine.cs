// Host side of the engine stand-in, not Unity API: holds the scene builders, loads a scene as the
// Unity player does and runs frames with a fixed delta time. The start and the tests drive it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.05f;

        // Builders by scene name: each creates the scene's objects and sets their inspector fields.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // The touches of the next frames, as the phone's screen would report them.
        public static Touch[] touches = new Touch[0];

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        internal static string sceneName, pendingScene;
        static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

        public static List<GameObject> activeObjects => objects.FindAll(o => o.activeInHierarchy);

        // Starts anew, as a new run of the player would.
        public static void reset()
        {
            objects.Clear();
            invokes.Clear();
            PlayerPrefs.values.Clear();
            touches = new Touch[0];
            pendingScene = null;
            Time.time = 0;
        }

        public static void load(string name)
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            invokes.Clear();
            sceneName = name;
            building = true;
            scenes[name]();
            building = false;
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    Array.ForEach(gameObject.GetComponents<MonoBehaviour>(), b => { if (!b.awoken) b.wake(); });
                }
            }
        }

        public static void frame()
        {
            Time.time += frameTime;
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            activeObjects.ForEach(o => running.AddRange(o.GetComponents<MonoBehaviour>()));
            foreach (string method in new[] { "Start", "Update", "FixedUpdate", "LateUpdate" })
            {
                foreach (MonoBehaviour behaviour in running)
                {
                    if (behaviour.runs && (method != "Start" || !behaviour.started))
                    {
                        behaviour.started = true;
                        behaviour.call(method);
                    }
                }
            }
            foreach (var due in invokes.FindAll(i => i.time <= Time.time))
            {
                invokes.Remove(due);
                if (!due.behaviour.destroyed)
                {
                    due.behaviour.call(due.method);
                }
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                load(name);
            }
        }

        public static void run(float seconds)
        {
            for (float time = 0; time < seconds - frameTime / 2; time += frameTime)
            {
                frame();
            }
        }

        internal static void invoke(MonoBehaviour behaviour, string method, float delay) => invokes.Add((behaviour, method, Time.time + delay));
    }
}
