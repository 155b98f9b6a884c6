// Stand-in for the Unity engine: only the members that the scripts, the example and the tests
// call. No frame loop or renderer; the host lays out the scene and lets time pass.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    bool destroyed;

    // As in Unity, a destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
    public static bool operator !=(Object a, Object b) => !(a == b);

    // Copies a prefab into the live scene, then wakes its scripts.
    public static Object Instantiate(Object original)
    {
        var prefab = (GameObject)original;
        var copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
        foreach (var component in prefab.components)
        {
            // MemberwiseClone copies only this object's own components, shallowly, so the clone's
            // fields still point at the prefab's objects; Unity copies the whole hierarchy and
            // remaps references within it.
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        foreach (var script in copy.components.OfType<MonoBehaviour>()) script.Wake();
        return copy;
    }

    public static void Destroy(Object obj)
    {
        // Takes effect at once here; Unity delays destruction until the end of the frame.
        obj.destroyed = true;
        if (obj is GameObject gameObject)
        {
            GameObject.live.Remove(gameObject);
            gameObject.components.ForEach(component => component.destroyed = true);
        }
    }
}

public class GameObject : Object
{
    internal static List<GameObject> live = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    public string tag;
    public bool activeSelf = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        live.Add(this);
    }

    public GameObject gameObject => this;
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
    /// <summary>
    /// Returns null for a tag that matches nothing and also finds inactive objects; Unity throws
    /// for an undefined tag and returns only active objects.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => live.Find(gameObject => gameObject.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 position, localPosition, localScale = new Vector3(1, 1, 1);
    public Quaternion localRotation;
    public Transform root => parent == null ? this : parent.root;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    static float now;
    static List<(float due, MonoBehaviour target, string method)> invoked = new List<(float, MonoBehaviour, string)>();

    public void Invoke(string methodName, float time) => invoked.Add((now + time, this, methodName));

    // For the host: lets time pass and runs, in order, each Invoke that falls due.
    public static void PassTime(float seconds)
    {
        now += seconds;
        while (invoked.Exists(call => call.due <= now))
        {
            var next = invoked.Where(call => call.due <= now).OrderBy(call => call.due).First();
            invoked.Remove(next);
            if (next.target != null) next.target.Call(next.method);
        }
    }

    // For the host too: Awake, then Start, as Unity runs them when a script enters the scene.
    public void Wake()
    {
        Call("Awake");
        Call("Start");
    }

    void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
}

public static class Random
{
    static System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Resources
{
    static Dictionary<string, Object> assets = new Dictionary<string, Object>();

    // For the host: places an asset under a path; a prefab placed there leaves the live scene.
    public static void Place(string path, Object asset)
    {
        assets[path] = asset;
        GameObject.live.Remove(asset as GameObject);
    }
    public static Object Load(string path) => assets.GetValueOrDefault(path);
    public static T Load<T>(string path) where T : Object => Load(path) as T;
}

public static class PlayerPrefs
{
    static Dictionary<string, object> prefs = new Dictionary<string, object>();

    public static void SetString(string key, string value) => prefs[key] = value;
    public static string GetString(string key, string defaultValue) => prefs.GetValueOrDefault(key) as string ?? defaultValue;
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static int GetInt(string key, int defaultValue) => prefs.GetValueOrDefault(key) as int? ?? defaultValue;
    /// <summary>
    /// Does nothing, and prefs live only in memory; Unity writes them to disk.
    /// </summary>
    public static void Save() { }
    public static void DeleteAll() => prefs.Clear();
}

public class Sprite : Object { }
public class Material : Object { }
public class RuntimeAnimatorController : Object { }

public class Animator : Behaviour
{
    public RuntimeAnimatorController runtimeAnimatorController;
    public string playedState;
    public void Play(string stateName) => playedState = stateName;
}
