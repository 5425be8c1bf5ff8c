// A plain stand-in for the Unity engine, not Unity: only the members that src/Assets calls,
// written from those callers, and the player loop that sends the scripts their messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public class Object
{
    bool destroyed;

    public string name { get; set; }

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>
    /// Only this object is marked, so a destroyed GameObject's components and children stay live
    /// and keep getting Update, unlike Unity, which destroys them too.
    /// </summary>
    public static void Destroy(Object o) => o.destroyed = true;

    /// <summary>
    /// The copy keeps the original's name and gets shallow MemberwiseClone components whose fields
    /// still point at the original's objects, unlike Unity, which appends (Clone) and remaps
    /// references inside the copy.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copies = new List<Component>();
        var copy = original.Copy(parent, copies);
        foreach (var component in copies)
            Player.Send(component, "Awake");
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

    public T[] GetComponentsInChildren<T>() =>
        gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();

    internal Component Clone() => (Component)MemberwiseClone();
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Player.invokes.Add((this, methodName, Player.time + time));
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        // Every object in these scenes is a UI object, so its transform is a RectTransform.
        transform = Attach(new RectTransform());
    }

    public Transform transform { get; }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = Attach(new T());
        Player.Send(component, "Awake");
        return component;
    }

    T Attach<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        if (component is MonoBehaviour behaviour)
            Player.behaviours.Add(behaviour);
        return component;
    }

    internal GameObject Copy(Transform parent, List<Component> copies)
    {
        var copy = new GameObject(name);
        copy.transform.SetParent(parent);
        foreach (var component in components.Where(c => !(c is Transform)))
            copies.Add(copy.Attach(component.Clone()));
        foreach (var child in transform.children)
            child.gameObject.Copy(copy.transform, copies);
        return copy;
    }
}

public class Transform : Component
{
    internal readonly List<Transform> children = new();

    /// <summary>
    /// This only adds the transform to the new parent and never removes it from an old one, unlike
    /// Unity's SetParent, which moves it.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);

    /// <summary>
    /// Only direct children are matched by name, unlike Unity, which also accepts slash-separated
    /// paths.
    /// </summary>
    public Transform Find(string n) => children.Find(c => c.gameObject.name == n);
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

public record struct Vector2(float x, float y);

public record struct Color(float r, float g, float b, float a)
{
    public static readonly Color red = new Color(1, 0, 0, 1), green = new Color(0, 1, 0, 1);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static string dataPath => Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);

    public static string persistentDataPath => Directory.CreateDirectory(dataPath + "/Persistent").FullName;

    public static void Quit() => Player.Quit();
}

public static class JsonUtility
{
    public static string ToJson(object obj) => JsonSerializer.Serialize(Fields(obj).ToDictionary(f => f.Name, f => f.GetValue(obj)));

    public static void FromJsonOverwrite(string json, object objectToOverwrite)
    {
        var values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(json);
        foreach (var field in Fields(objectToOverwrite))
            if (values.TryGetValue(field.Name, out var value))
                field.SetValue(objectToOverwrite, value.Deserialize(field.FieldType));
    }

    static FieldInfo[] Fields(object obj) => obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header)
    {
    }
}

// The player loop: frames of 0.02 s on a simulated clock, sending each live behaviour Start once, then Update.
public static class Player
{
    internal static readonly List<MonoBehaviour> behaviours = new();
    internal static readonly List<(MonoBehaviour behaviour, string method, float at)> invokes = new();
    static readonly HashSet<MonoBehaviour> started = new();
    internal static float time;

    internal static void Send(Object target, string message)
    {
        if (target)
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
    }

    public static void Run(float seconds)
    {
        var end = time + seconds;
        while (time < end)
        {
            foreach (var behaviour in behaviours.ToArray())
            {
                if (started.Add(behaviour))
                    Send(behaviour, "Start");
                Send(behaviour, "Update");
            }
            time += 0.02f;
            foreach (var due in invokes.FindAll(i => i.at <= time))
            {
                invokes.Remove(due);
                Send(due.behaviour, due.method);
            }
        }
    }

    internal static void Quit()
    {
        foreach (var behaviour in behaviours.ToArray())
            Send(behaviour, "OnApplicationQuit");
        behaviours.Clear();
        started.Clear();
        invokes.Clear();
    }
}
