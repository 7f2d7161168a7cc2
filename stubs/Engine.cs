// The host's part of the Unity stand-in: what the engine does around the scripts. Frames run the
// scripts in Unity's order, keys are pressed and released, and the world and PlayerPrefs are
// cleared between runs. Also Time and Input, which the frame loop drives.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> world = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static double scaledTime;
        internal static int frameCount;

        // Set by Application.Quit; Run stops there.
        public static bool quit;

        // One frame of the given real length: pending Starts, Update, coroutines, LateUpdate, FixedUpdate.
        public static void Frame(float seconds = 1 / 60f)
        {
            frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            SceneManagement.SceneManager.Step();
            var all = world.SelectMany(g => g.components).OfType<Behaviour>().ToList();
            foreach (var b in all.Where(b => b.Live && !b.started).ToList())
            {
                b.started = true;
                b.Message("Start");
            }
            Call(all, "Update");
            foreach (var r in routines.ToList())
                if (!r.dead && r.frame < frameCount && scaledTime >= r.until - 1e-6 && !r.Step()) routines.Remove(r);
            Call(all, "LateUpdate");
            Call(all, "FixedUpdate");
            down.Clear();
        }

        static void Call(List<Behaviour> all, string message)
        {
            foreach (var b in all) if (b.Live && b.started) b.Message(message);
        }

        // Frames of the given length over a span of real seconds, or until the game quits.
        public static void Run(float seconds, float frame = 1 / 60f)
        {
            for (float t = 0; t < seconds - 1e-4f && !quit; t += frame) Frame(frame);
        }

        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key) => held.Remove(key);

        // Takes an object out of the scene, as a prefab asset is, for Instantiate to copy.
        public static GameObject Asset(GameObject prefab)
        {
            world.Remove(prefab);
            return prefab;
        }

        internal static void StopRoutines(GameObject owner)
        {
            foreach (var r in routines.Where(r => r.owner == owner)) r.dead = true;
            routines.RemoveAll(r => r.dead);
        }

        // Clears the world, PlayerPrefs and the engine's state, as a fresh start of the game.
        public static void Reset()
        {
            foreach (var g in world.ToList()) Object.Destroy(g);
            routines.Clear();
            held.Clear();
            down.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            scaledTime = 0;
            quit = false;
            AudioListener.volume = 1;
            QualitySettings.level = 0;
            RenderSettings.skybox = null;
            RenderSettings.customReflection = null;
            SceneManagement.SceneManager.Reset();
            Advertisements.Advertisement.ready = false;
            Advertisements.Advertisement.result = Advertisements.ShowResult.Failed;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { C, J, Q, U, PageUp, PageDown }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => saved.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => saved.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetFloat(string key, float value) => saved[key] = value;
        public static void SetString(string key, string value) => saved[key] = value;
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void DeleteKey(string key) => saved.Remove(key);
        public static void DeleteAll() => saved.Clear();
    }
}
