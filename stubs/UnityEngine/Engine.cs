// Stand-in for the Unity engine (not Unity's code): time, saved settings, scene loading and the
// player loop. The host (example/) builds each scene's objects and plays the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's length times timeScale, so 0 while paused.</summary>
        public static float deltaTime { get; internal set; }

        /// <summary>Kept across scene loads.</summary>
        public static float timeScale = 1f;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>Kept in memory; a missing key reads 0 or "".</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key) => saved.TryGetValue(key, out var value) && value is int i ? i : 0;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static string GetString(string key) => saved.TryGetValue(key, out var value) && value is string s ? s : "";
        public static void SetString(string key, string value) => saved[key] = value;
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void DeleteAll() => saved.Clear();
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>As in Unity, the scene loads after the current frame, not inside the call.</summary>
        public static void LoadLevel(int index) => SceneManager.next = index;
        public static void LoadLevelAsync(int index) => SceneManager.next = index;

        public static void Quit()
        {
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                SceneManager.Send(behaviour, "OnApplicationQuit");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The host's side of the engine: it loads scenes and plays frames.</summary>
    public static class SceneManager
    {
        /// <summary>Set by the host: builds the objects of the scene with this build index.</summary>
        public static Action<int> sceneBuilder;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int? next;
        static bool building;

        /// <summary>Destroys the objects of the scene before, builds this one and wakes its objects.</summary>
        public static void LoadScene(int buildIndex)
        {
            foreach (var o in objects)
                o.destroyed = true;
            objects.Clear();
            routines.Clear();
            Application.loadedLevel = buildIndex;
            building = true;
            sceneBuilder(buildIndex);
            building = false;
            Awaken();
        }

        /// <summary>
        /// Plays one frame of the given length: Start where it is due, Update, the coroutines, then
        /// the IK pass; a scene asked for during the frame loads after it.
        /// </summary>
        public static void PlayFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var waiting = routines.ToArray();
            Awaken();
            foreach (var behaviour in Running())
                Begin(behaviour);
            foreach (var behaviour in Running())
            {
                Begin(behaviour);
                Send(behaviour, "Update");
            }
            foreach (var routine in waiting)
                if (routine.owner && routine.owner.gameObject.activeInHierarchy && (routine.wait -= Time.deltaTime) <= 0)
                {
                    routines.Remove(routine);
                    Resume(routine);
                }
            foreach (var behaviour in Running())
                if (behaviour.GetComponent<Animator>() is Animator animator && animator.enabled)
                    Send(behaviour, "OnAnimatorIK", 0);
            if (next is int index)
            {
                next = null;
                LoadScene(index);
            }
        }

        static MonoBehaviour[] Running() => Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();

        static void Begin(MonoBehaviour behaviour)
        {
            if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }

        /// <summary>Awake for each component newly active in the hierarchy; not while a scene is built.</summary>
        internal static void Awaken()
        {
            if (building)
                return;
            foreach (var component in Object.FindObjectsOfType<Component>())
                if (!component.awoken)
                {
                    component.awoken = true;
                    Send(component, "Awake");
                }
        }

        internal static void Resume(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            routine.wait = routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0;
            routines.Add(routine);
        }

        /// <summary>Calls a script's message method by name, with the value only where it takes one.
        /// An exception is written out and the frame goes on, as in Unity.</summary>
        internal static void Send(Component target, string method, object value = null)
        {
            var message = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                message?.Invoke(target, message.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{target.GetType().Name}.{method}: {e.InnerException}");
            }
        }
    }
}
