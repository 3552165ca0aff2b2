// A plain stand-in for the Unity engine, not the engine: only what the scripts call, and a frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public override string ToString() => $"({x}, {y})";
}

public record struct Vector3(float x, float y, float z)
{
    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public record struct Vector4(float x, float y, float z, float w);

public record struct Color(float r, float g, float b, float a)
{
    public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
    public override string ToString() => $"({r}, {g}, {b}, {a})";
}

// Three Euler angles.
public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion identity => default;
    public static Quaternion Euler(float x, float y, float z) => new Quaternion(new Vector3(x, y, z));
    /// <summary>
    /// Moves each Euler angle straight toward the target, clamped to 0..1; Unity's Slerp
    /// interpolates a four-component quaternion along the sphere.
    /// </summary>
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(a.eulerAngles + (b.eulerAngles - a.eulerAngles) * Mathf.Clamp(t, 0, 1));
    public override string ToString() => eulerAngles.ToString();
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Time
{
    /// <summary>
    /// Fixed at one sixtieth of a second, unlike Unity, where it is the measured time of the last
    /// frame.
    /// </summary>
    public static float deltaTime => 1f / 60;
}

public static class Input
{
    public static readonly HashSet<string> held = [];
    public static bool GetKey(string name) => held.Contains(name);
    /// <summary>
    /// Gives exactly -1, 0 or 1 from arrow words, without the smoothing Unity applies to keyboard
    /// axes.
    /// </summary>
    public static float GetAxis(string axisName) => axisName == "Horizontal"
        ? (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0)
        : (GetKey("up") ? 1 : 0) - (GetKey("down") ? 1 : 0);
}

public static class Application
{
    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
}

public class Object
{
    public string name;

    /// <summary>
    /// Returns nothing, unlike Unity, which returns the clone; components here are shallow copies.
    /// </summary>
    public static void Instantiate(Component original, Vector3 position, Quaternion rotation)
    {
        var from = original.gameObject;
        Engine.scene.Add(new GameObject(from.name, from.components.Skip(1).Select(c => (Component)c.MemberwiseClone()).ToArray())
        {
            tag = from.tag,
            transform = { position = position, rotation = rotation },
        });
    }

    public static void Destroy(Object obj) => Engine.destroyed.Add(obj);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public readonly List<Component> components = [];
    public Transform transform => (Transform)components[0];

    public GameObject(string name, params Component[] parts)
    {
        this.name = name;
        components.AddRange(parts.Prepend(new Transform()));
        components.ForEach(c => c.gameObject = this);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    // As the engine and a button call a script: by name, private too.
    public void SendMessage(string methodName, object value = null)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // Only this component is called and a missing method is skipped silently; Unity sends to
        // every script on the object and by default logs an error when none receives it.
        method?.Invoke(this, value == null ? null : [value]);
    }
}

public class MonoBehaviour : Component
{
}

public enum Space { World }

// Moves and turns are in world space.
public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1);
    public Quaternion rotation;
    public void Rotate(float x, float y, float z) => rotation.eulerAngles += new Vector3(x, y, z);
    public void Translate(float x, float y, float z, Space relativeTo = Space.World) => position += new Vector3(x, y, z);
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

public class Collider : Component
{
    public float radius = 1;
}

public class AudioSource : Component
{
    public void Play(ulong delay) => Console.WriteLine(gameObject.name + " sound plays");
}

public static class Engine
{
    public static Func<int, List<GameObject>> scenes;
    public static List<GameObject> scene;
    internal static readonly List<Object> destroyed = [];
    internal static int? next;
    static readonly HashSet<MonoBehaviour> started = [];

    public static IEnumerable<T> All<T>() => scene.SelectMany(o => o.components).OfType<T>();

    // 1/60 s: Start once, Update, triggers, then destroyed objects leave and a scene loads.
    public static void Frame()
    {
        var scripts = All<MonoBehaviour>().ToList();
        scripts.Where(started.Add).ToList().ForEach(s => s.SendMessage("Start"));
        scripts.ForEach(s => s.SendMessage("Update"));
        var colliders = All<Collider>().ToList();
        foreach (var a in colliders)
        {
            // Every overlapping pair is reported again each frame, not only on entry as in Unity.
            foreach (var b in colliders.Where(b => b != a && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius))
            {
                a.gameObject.components.ForEach(s => s.SendMessage("OnTriggerEnter", b));
            }
        }
        scene.RemoveAll(destroyed.Contains);
        destroyed.Clear();
        if (next != null)
        {
            scene = scenes(next.Value);
            next = null;
        }
    }
}
