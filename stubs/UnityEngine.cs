// A stand-in for the Unity engine that draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new(Color.Lerp(a.x, b.x, t), Color.Lerp(a.y, b.y, t), Color.Lerp(a.z, b.z, t));
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    internal static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    public static Color Lerp(Color a, Color b, float t) => new(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t));
    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

/// <summary>
/// Fixed at 1/64 second here, unlike Unity, where deltaTime is the measured length of the last
/// frame.
/// </summary>
public static class Time { public static float deltaTime => 1 / 64f; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public class Object
{
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copy = new GameObject();
        copy.SetActive(original.activeSelf);
        foreach (var component in original.components.Skip(1)) copy.Add(component is UI.Button ? new UI.Button() : (Component)component.MemberwiseClone());
        (copy.transform.parent = parent).children.Add(copy.transform);
        return copy;
    }
    /// <summary>
    /// Detaches at once here, while Unity destroys the object at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject obj) => obj.transform.parent.children.Remove(obj.transform);
}

public class GameObject
{
    internal readonly List<Component> components = new();
    public readonly Transform transform;
    public bool activeSelf { get; private set; } = true;
    public GameObject() => transform = AddComponent<Transform>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    internal Component Add(Component component) { components.Add(component); component.gameObject = this; return component; }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
}

public class Transform : Component
{
    public Vector3 localPosition, localEulerAngles;
    internal Transform parent;
    public readonly List<Transform> children = new();
}

public class MonoBehaviour : Component
{
    readonly List<IEnumerator> coroutines = new();
    bool started;
    public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) coroutines.Add(routine); }
    public void StopAllCoroutines() => coroutines.Clear();
    public void PlayFrame()
    {
        var running = coroutines.ToArray();
        if (!started) { started = true; Call("Start"); }
        Call("Update");
        foreach (var routine in running)
            if (!routine.MoveNext()) coroutines.Remove(routine);
    }
    /// <summary>
    /// A missing or public Start or Update throws here, while Unity calls them at any access and
    /// skips absent ones.
    /// </summary>
    void Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
}
