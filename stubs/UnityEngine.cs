// Stand-in for the Unity engine, written from this game's calls alone: it draws nothing, and a playing
// sound prints its clip's name. Engine does what Unity keeps to itself: objects, frames, coroutines, mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

#pragma warning disable CS0660, CS0661
public class Object
{
    public string name;
    bool destroyed;

    // As in Unity, a destroyed object equals null.
    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        (obj as GameObject)?.components.ForEach(Destroy);
    }

    public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

    // Calls one of the script's own methods by name, private ones too, as Unity calls Awake or Update.
    public void SendMessage(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public readonly Transform transform = new();
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { name = name, gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
}

public class Transform
{
    public Vector2 position;
}

public record struct Vector2(float x, float y);

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume, pitch;
    public bool loop, playOnAwake, isPlaying;

    public void Play()
    {
        isPlaying = true;
        Console.WriteLine("sound: " + clip?.name);
    }

    public void Stop() => isPlaying = false;
}

public static class Debug
{
    public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
}

public static class Time
{
    public static float deltaTime;
}

public static class Mathf
{
    public static float Round(float f) => MathF.Round(f);
}

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + random.NextSingle() * (max - min);
}

public record WaitForSeconds(float seconds);

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max) { }
}

public class HideInInspectorAttribute : Attribute { }

public static class Engine
{
    internal static readonly List<GameObject> objects = new();
    static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new();
    static float now;

    internal static IEnumerable<T> Live<T>() => objects.Where(o => o != null && o.activeSelf).SelectMany(o => o.components).OfType<T>();

    static void Send(string method, Func<MonoBehaviour, bool> where = null)
    {
        foreach (var behaviour in Live<MonoBehaviour>().Where(where ?? (b => true)).ToList())
            if (behaviour != null) behaviour.SendMessage(method);
    }

    internal static void Load(Action build)
    {
        objects.ForEach(Object.Destroy);
        objects.Clear();
        build();
        Send("Awake");
        Send("Start");
    }

    // Runs a coroutine up to its next yield; it goes on once the clock reaches the time it waits for.
    internal static void Run(MonoBehaviour owner, IEnumerator routine)
    {
        if (owner != null && routine.MoveNext())
            routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        now += deltaTime;
        Send("Update");
        var due = routines.Where(r => r.due <= now).ToList();
        routines.RemoveAll(r => r.due <= now);
        due.ForEach(r => Run(r.owner, r.routine));
    }

    // A mouse click: OnMouseDown on what stands at that point.
    public static void Click(Vector2 at) => Send("OnMouseDown", b => b.gameObject.transform.position == at);
}
