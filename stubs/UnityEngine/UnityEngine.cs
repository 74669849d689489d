// A plain stand-in for the Unity engine, written from what the game's scripts call: objects,
// components, frames and coroutines. It renders nothing, plays no sound and builds no scene.
// Engine.Frame and Engine.Reset are its own, for the start and the tests.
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
    internal bool destroyed;

    // As in Unity, a destroyed object compares equal to null.
    static bool Alive(Object o) => (object)o != null && !o.destroyed;
    public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => Alive(o);

    // Scene loads here destroy nothing, so there is nothing to keep.
    public static void DontDestroyOnLoad(Object target) { }

    public static T FindObjectOfType<T>() where T : Object =>
        GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

    public static void Destroy(Object target)
    {
        target.destroyed = true;
        if (target is GameObject g)
        {
            GameObject.all.Remove(g);
            g.transform.parent = null;
            g.components.ForEach(c => c.destroyed = true);
            foreach (Transform child in g.transform.children.ToList())
            {
                Destroy(child.gameObject);
            }
        }
    }

    // Copies the original's object with its children and components; a copied field that
    // referred inside the original refers to its copy.
    public static T Instantiate<T>(T original) where T : Object
    {
        GameObject root = original as GameObject ?? (original as Component).gameObject;
        var copies = new Dictionary<Object, Object>();
        Collect(root, copies);
        foreach (Object copy in copies.Values)
        {
            for (Type type = copy.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(Engine.Members | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, Remap(field.GetValue(copy), copies));
                }
            }
        }
        ((GameObject)copies[root]).transform.parentField = null;
        GameObject.all.AddRange(copies.Values.OfType<GameObject>());
        foreach (MonoBehaviour script in copies.Values.OfType<MonoBehaviour>())
        {
            script.started = false;
            Engine.Call(script, "Awake");
        }
        return (T)copies[original];
    }

    static void Collect(GameObject g, Dictionary<Object, Object> copies)
    {
        copies[g] = (Object)g.MemberwiseClone();
        g.components.ForEach(c => copies[c] = (Object)c.MemberwiseClone());
        foreach (Transform child in g.transform)
        {
            Collect(child.gameObject, copies);
        }
    }

    static object Remap(object value, Dictionary<Object, Object> copies)
    {
        if (value is Object o && copies.TryGetValue(o, out Object copy))
        {
            return copy;
        }
        if (value is IList list && value.GetType().IsGenericType)
        {
            var fresh = (IList)Activator.CreateInstance(value.GetType());
            foreach (object item in list)
            {
                fresh.Add(Remap(item, copies));
            }
            return fresh;
        }
        return value;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();

    public Transform transform { get; private set; }
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
        // Every object gets a RectTransform, which serves as a plain Transform too.
        transform = AddComponent<RectTransform>();
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        Engine.Call(component, "Awake");
        return component;
    }

    public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

    public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

    // The object itself first, then its children.
    public T GetComponentInChildren<T>() where T : class =>
        GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
}

public class Behaviour : Component { }

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    public void StopAllCoroutines() => Engine.waiting.RemoveAll(w => w.owner == this);
}

// Positions are world positions; a parent's move does not carry its children.
public class Transform : Component, IEnumerable
{
    public Vector3 position;
    internal Transform parentField;
    internal List<Transform> children = new();

    public Transform parent
    {
        get => parentField;
        set
        {
            parentField?.children.Remove(this);
            parentField = value;
            value?.children.Add(this);
        }
    }

    public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

    public IEnumerator GetEnumerator() => children.GetEnumerator();
}

public class RectTransform : Transform
{
    public Vector2 offsetMin;
    public Vector2 offsetMax;
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
    }

    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Color
{
    public float r, g, b, a;

    public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
}

public static class Random
{
    static System.Random generator = new();

    // The largest value is left out, as in Unity.
    public static int Range(int min, int max) => generator.Next(min, max);
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Sprite : Object { }

public class AudioClip : Object { }

// Nothing is heard: playing only marks the clip as playing.
public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
}

public class Camera : Behaviour
{
    public static Camera main => FindObjectOfType<Camera>();

    // There is no renderer, so a world point is its own screen point.
    public Vector3 WorldToScreenPoint(Vector3 position) => position;
}

public static class Engine
{
    internal static List<(MonoBehaviour owner, IEnumerator routine, float due)> waiting = new();

    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    internal static void Call(object target, string method) => target.GetType().GetMethod(method, Members)?.Invoke(target, null);

    // Runs a coroutine up to its next yield, and then waits for the seconds it asks for.
    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            waiting.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    // Runs one frame: Start once before a script's first Update, Update on every script of an
    // active object, then the coroutines whose wait is over. A script added during the frame
    // starts on the next one.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var due = waiting.Where(w => w.due <= Time.time).ToList();
        var scripts = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour script in scripts.Where(s => !s.started))
        {
            script.started = true;
            Call(script, "Start");
        }
        foreach (MonoBehaviour script in scripts.Where(s => s && s.gameObject.activeInHierarchy))
        {
            Call(script, "Update");
        }
        foreach (var w in due)
        {
            if (waiting.Remove(w) && w.owner)
            {
                Resume(w.owner, w.routine);
            }
        }
    }

    // Empties the world: every object destroyed, every scene unloaded, every coroutine stopped.
    public static void Reset()
    {
        GameObject.all.ToList().ForEach(Object.Destroy);
        waiting.Clear();
        UnityEngine.SceneManagement.SceneManager.loadedScenes.Clear();
        Time.time = 0;
    }
}
