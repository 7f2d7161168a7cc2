// Stand-in for Unity's scene objects: Object, GameObject, Component, Behaviour and MonoBehaviour.
// It keeps the engine's bookkeeping (activation, enabling, OnEnable/OnDisable, messages,
// coroutines) so the scripts run as they do in the game; the frame loop itself is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // False for null or destroyed, as Unity's objects test.
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        /// <summary>
        /// Only a GameObject original works here, and a component original throws; Unity copies the
        /// component's object and returns the component. Fields are shallow-copied and child
        /// objects are not copied, where Unity copies both deeply.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject;
            var copy = new GameObject(source.name, false) { tag = source.tag };
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.parentNode = parent;
            foreach (var c in source.components.Skip(1))
            {
                var clone = (Component)c.MemberwiseClone();
                if (clone is Behaviour b) b.started = false;
                copy.Attach(clone);
            }
            copy.activeSelf = source.activeSelf;
            Engine.world.Add(copy);
            if (copy.activeSelf) foreach (var b in copy.Behaviours()) if (b.enabled) b.Message("OnEnable");
            return copy as T;
        }

        /// <summary>
        /// Destruction is immediate here and leaves child objects in place, unlike Unity, which
        /// destroys at the end of the frame and takes the children with it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            var go = obj as GameObject;
            if (go == null) { obj.destroyed = true; return; }
            go.SetActive(false);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            Engine.world.Remove(go);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name = "New Game Object") : this(name, true) { }

        internal GameObject(string name, bool inWorld)
        {
            this.name = name;
            Attach(new Transform());
            if (inWorld) Engine.world.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        internal IEnumerable<Behaviour> Behaviours() => components.OfType<Behaviour>().ToList();

        public T AddComponent<T>() where T : Component
        {
            // No Awake is sent here, unlike Unity, which calls Awake on the new component.
            var c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            if (activeSelf && c is Behaviour b) b.Message("OnEnable");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string other) => tag == other;

        /// <summary>
        /// Children are not deactivated with their parent here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf || destroyed) return;
            activeSelf = value;
            foreach (var b in Behaviours())
                if (b.enabled) b.Message(value ? "OnEnable" : "OnDisable");
            if (!value) Engine.StopRoutines(this);
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        /// <summary>
        /// An undefined tag gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.world.FirstOrDefault(g => g.activeSelf && g.tag == tag);

        // Calls the method, public or private, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component receives passes silently here, unlike Unity, which logs
            // an error.
            foreach (var c in components.ToList()) c.Message(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal void Message(string name, object value = null)
        {
            var key = (GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            if (m == null) return;
            var args = m.GetParameters().Length == 0 ? null : new[] { value };
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool started;

        public bool enabled
        {
            get => on;
            set
            {
                if (value == on) return;
                on = value;
                if (gameObject != null && gameObject.activeSelf) Message(value ? "OnEnable" : "OnDisable");
            }
        }

        internal bool Live => on && !destroyed && gameObject.activeSelf && !gameObject.destroyed;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(string methodName)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
        }

        // Runs at once to its first yield; an inactive object starts none, as in Unity.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeSelf) return null;
            var r = new Coroutine { owner = gameObject, routine = routine };
            if (r.Step()) Engine.routines.Add(r);
            return r;
        }
    }

    public sealed class Coroutine
    {
        internal GameObject owner;
        internal IEnumerator routine;
        internal double until;
        internal int frame;
        internal bool dead;

        // Advances to the next yield; false once the routine has ended or its object stopped it.
        internal bool Step()
        {
            frame = Engine.frameCount;
            if (dead || !routine.MoveNext() || dead) return false;
            until = Engine.scaledTime + (routine.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
