// Stand-in for Unity's built-in components and services that a renderer, physics engine or sound
// card would back. Each holds the values set and answers plainly: no geometry, no sound, no frames drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // The triggers set, in order, for the host to read back.
        public readonly List<string> triggers = new List<string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    // What the host hands to OnCollisionEnter/Exit: the other object of the contact.
    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) { gameObject = other; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Linecast(Vector3 start, Vector3 end) => false;

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = default;
            return false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        // How many times Play was called, for the host to read back.
        public int plays;

        public void Play()
        {
            isPlaying = true;
            plays++;
        }

        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
    }

    public class Cubemap : Object { }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Cubemap customReflection;
    }

    public static class QualitySettings
    {
        internal static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        // Ends the host's run.
        public static void Quit() => Engine.quit = true;
    }
}
