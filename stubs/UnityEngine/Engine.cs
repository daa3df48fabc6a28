// Stand-in for the Unity engine's player loop and its static services (time, scenes, saved prefs,
// input, log, application). Engine is not Unity's API: it is what the start (example/) drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The scenes' builders in build order.
        /// </summary>
        public static readonly List<Action> Scenes = new List<Action>();

        /// <summary>
        /// The objects of the loaded scene and those kept by DontDestroyOnLoad.
        /// </summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();

        internal static int LoadedScene = -1;
        internal static int PendingScene = -1;

        /// <summary>
        /// Starts the player anew: no scene, objects or saved prefs, and time at zero.
        /// </summary>
        public static void Reset()
        {
            Scenes.Clear();
            Objects.Clear();
            LoadedScene = PendingScene = -1;
            PlayerPrefs.DeleteAll();
            Time.Elapsed = 0;
            Time.timeScale = 1f;
            Application.targetFrameRate = -1;
            AudioListener.pause = false;
            Input.MouseButton = false;
            Input.MouseX = 0;
            Input.Touches = new Touch[0];
        }

        /// <summary>
        /// One frame: Start where due, Update, the coroutines, then a scene load that was asked for.
        /// Tells whether it loaded a scene, whose Start calls come in the next frame.
        /// </summary>
        public static bool Frame()
        {
            Time.unscaledDeltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.Elapsed += Time.deltaTime;
            var behaviours = new List<MonoBehaviour>();
            foreach (var gameObject in Objects.ToArray())
            {
                if (gameObject.activeSelf)
                    behaviours.AddRange(gameObject.Behaviours);
            }
            foreach (var behaviour in behaviours)
            {
                if (!behaviour.Started && Running(behaviour))
                {
                    behaviour.Started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours)
            {
                if (behaviour.Started && Running(behaviour))
                    Call(behaviour, "Update");
            }
            foreach (var behaviour in behaviours)
                behaviour.ResumeCoroutines();
            if (PendingScene < 0)
                return false;
            Load(PendingScene);
            return true;
        }

        private static bool Running(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeSelf;
        }

        private static void Call(MonoBehaviour behaviour, string methodName)
        {
            try
            {
                behaviour.GetType().GetMethod(methodName, Methods, null, Type.EmptyTypes, null)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        private static void Load(int buildIndex)
        {
            Objects.RemoveAll(o => !o.Kept);
            PendingScene = -1;
            LoadedScene = buildIndex;
            Scenes[buildIndex]();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        internal static double Elapsed;

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time => (float)Elapsed;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string identifier => "com.example.policechase";

        public static event Action quitting;

        /// <summary>
        /// There is no browser here: the address is written out.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine(url);
        }

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> Saved = new SortedDictionary<string, int>();

        public static int GetInt(string key)
        {
            return Saved.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Saved[key] = value;
        }

        public static void DeleteAll()
        {
            Saved.Clear();
        }
    }

    /// <summary>
    /// The player's log is standard error.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// The start sets the held mouse button, its Mouse X and the touches from a player's commands.
    /// </summary>
    public static class Input
    {
        public static bool MouseButton;
        public static float MouseX;
        public static Touch[] Touches = new Touch[0];

        public static int touchCount => Touches.Length;

        public static bool GetMouseButton(int button)
        {
            return button == 0 && MouseButton;
        }

        public static float GetAxis(string axisName)
        {
            return axisName == "Mouse X" ? MouseX : 0f;
        }

        public static Touch GetTouch(int index)
        {
            return Touches[index];
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Loads at the end of the frame, with the builder registered for that index.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.PendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.LoadedScene };
        }
    }
}
