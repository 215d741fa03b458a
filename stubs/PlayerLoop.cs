// Stand-in for the Unity player's loop, the host-side entry of the engine stand-in: it builds the
// scene the host registered under a name, runs frames of fixed length and resumes coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class PlayerLoop
    {
        internal const float FrameLength = 0.02f;
        internal static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        internal static string Scene, PendingScene;
        internal static bool Quit, JustLoaded;

        private static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        private static readonly List<KeyValuePair<IEnumerator, int>> coroutines = new List<KeyValuePair<IEnumerator, int>>();
        private static int frame;

        internal static void Start(string firstScene)
        {
            PlayerPrefs.Load();
            Axes.Clear();
            KeysDown.Clear();
            Quit = false;
            AudioListener.volume = 1;
            Time.time = frame = 0;
            Load(firstScene);
        }

        private static void Load(string name)
        {
            Objects.Clear();
            awoken.Clear();
            coroutines.Clear();
            Scene = name;
            PendingScene = null;
            JustLoaded = true;
            Scenes[name]();
        }

        internal static void Frame()
        {
            JustLoaded = false;
            var fresh = Behaviours().Where(awoken.Add).ToList();
            // Awake runs at the start of the first frame after a behaviour appears, just before
            // its Start; Unity calls Awake as soon as the scene loads or the component is added.
            foreach (var behaviour in fresh) Call(behaviour, "Awake");
            foreach (var behaviour in fresh) Call(behaviour, "Start");
            foreach (var behaviour in Behaviours()) Call(behaviour, "FixedUpdate");
            foreach (var behaviour in Behaviours()) Call(behaviour, "Update");
            foreach (var due in coroutines.Where(c => c.Value <= frame).ToList())
            {
                coroutines.Remove(due);
                Run(due.Key);
            }
            foreach (var behaviour in Behaviours()) Call(behaviour, "LateUpdate");
            KeysDown.Clear();
            Time.time = ++frame * FrameLength;
            if (PendingScene != null) Load(PendingScene);
        }

        // Runs the coroutine up to its next WaitForSeconds, due that many frames later.
        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                var wait = routine.Current as WaitForSeconds;
                // A yield other than WaitForSeconds is due this frame, so one started before the
                // coroutine pass resumes in the same frame; Unity resumes yield null on the next.
                int frames = wait == null ? 0 : (int)Math.Round(wait.Seconds / FrameLength);
                coroutines.Add(new KeyValuePair<IEnumerator, int>(routine, frame + frames));
            }
        }

        // Calls the method on every MonoBehaviour of the object; false when none has it.
        internal static bool Send(GameObject target, string method, params object[] args)
        {
            bool found = false;
            foreach (var behaviour in target.Components.OfType<MonoBehaviour>().ToList())
                found |= Call(behaviour, method, args);
            return found;
        }

        private static bool Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            var info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) return false;
            info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : args, null);
            return true;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return ActiveComponents().OfType<MonoBehaviour>().ToList();
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components);
        }
    }
}
