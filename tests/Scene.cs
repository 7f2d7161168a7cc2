using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's world and PlayerPrefs are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds scenes as Unity loads them: each object made inactive, its references set (those a test
/// leaves out get fresh objects of their type, plain objects hidden), then activated. Each test
/// starts a fresh game.
/// </summary>
public abstract class Scene
{
    protected Scene()
    {
        Engine.Reset();
        btnpause.ispaused = false;
    }

    protected static T Make<T>(Action<T> set = null, string tag = null, bool on = true) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        if (tag != null) go.tag = tag;
        var c = Wire(go, set);
        go.SetActive(on);
        return c;
    }

    // Adds T to an object that is not active yet and sets its references.
    protected static T Wire<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null) f.SetValue(c, New(f.FieldType, f.Name));
        set?.Invoke(c);
        return c;
    }

    static object New(Type t, string name)
    {
        if (t.IsArray) return NewArray(t.GetElementType(), name, 5);
        if (t == typeof(GameObject)) return Obj(on: false);
        if (t == typeof(Transform)) return new GameObject(name).transform;
        if (t.IsSubclassOf(typeof(Component))) return Add(new GameObject(name), t);
        return t.IsSubclassOf(typeof(UnityEngine.Object)) ? Activator.CreateInstance(t) : null;
    }

    static Array NewArray(Type t, string name, int n)
    {
        var a = Array.CreateInstance(t, n);
        for (int i = 0; i < n; i++) a.SetValue(New(t, name + i), i);
        return a;
    }

    protected static Component Add(GameObject go, Type t) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);

    protected static GameObject Obj(string tag = "Untagged", bool on = true)
    {
        var go = new GameObject(tag) { tag = tag };
        go.SetActive(on);
        return go;
    }

    protected static T Part<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

    protected static void Click(Component c, string handler) => c.gameObject.SendMessage(handler);

    protected static void Enter(Component trigger, GameObject other, string message = "OnTriggerEnter") =>
        trigger.gameObject.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());

    protected static void Leave(Component trigger, GameObject other) => Enter(trigger, other, "OnTriggerExit");

    protected static void Touch(Component c, GameObject other, string message = "OnCollisionEnter") =>
        c.gameObject.SendMessage(message, new Collision(other));

    protected static void Run(float seconds, float frame = 0.1f) => Engine.Run(seconds, frame);

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
}
