// Stand-in for the Unity engine, the host that runs the scripts: the members that are called, a scene and its frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    bool destroyed;

    // A destroyed object equals null, as the engine's objects do.
    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    /// <summary>
    /// Unity destroys the object after the current frame's updates; this stub marks it and its
    /// children destroyed and unlists them at once.
    /// </summary>
    public static void Destroy(GameObject gameObject)
    {
        gameObject.destroyed = true;
        Engine.objects.Remove(gameObject);
        Engine.objects.FindAll(o => o.transform.parent == gameObject.transform).ForEach(Destroy);
    }

    // Copies the object with its components and children; references inside the copy point at the copy.
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copies = new Dictionary<Object, Object>();
        var copy = Copy(original, copies);
        foreach (var c in copies.Values)
            foreach (var field in c.GetType().GetFields())
                if (field.GetValue(c) is Object o) field.SetValue(c, copies.GetValueOrDefault(o, o));
                else if (field.GetValue(c) is Object[] array)
                {
                    field.SetValue(c, array = (Object[])array.Clone());
                    for (int i = 0; i < array.Length; i++) array[i] = copies.GetValueOrDefault(array[i], array[i]);
                }
        copy.transform.parent = parent;
        // Unity keeps the original's active state on the copy and appends (Clone) to its name;
        // this stub always activates it and keeps the name.
        copy.SetActive(true);
        return copy;
    }

    static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
    {
        var copy = (GameObject)original.MemberwiseClone();
        copies[original] = copy;
        copy.components = original.components.ConvertAll(c => (Component)(copies[c] = (Component)c.MemberwiseClone()));
        Engine.objects.Add(copy);
        Engine.objects.FindAll(o => o.transform.parent == original.transform).ForEach(o => Copy(o, copies));
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform : Component { public Transform parent; }

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag;
    public Transform transform;
    bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => active = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
}

public class Sprite : Object { }

public class WheelCollider : Component { public float motorTorque, brakeTorque, steerAngle; }

/// <summary>
/// Fixed at 0.02 seconds, where Unity measures each frame.
/// </summary>
public static class Time { public static float deltaTime = 0.02f; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Resources
{
    public static Object Load(string path, Type type) =>
        File.Exists(AppContext.BaseDirectory + "Resources/" + path + ".png") ? new Sprite { name = path } : null;
}

// The scene; a frame runs Start once on each behaviour, then Update and FixedUpdate.
public static class Engine
{
    public static List<GameObject> objects = new();
    static HashSet<MonoBehaviour> started = new();

    public static void RunFrame()
    {
        // Unity runs FixedUpdate on its own timestep, before Update; here it runs once per frame,
        // after Update.
        foreach (var method in new[] { "Start", "Update", "FixedUpdate" })
            foreach (var behaviour in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                if (method != "Start" || started.Add(behaviour))
                    behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }
}
