// A stand-in for the Unity engine, which can't run here: the members the scripts call, and in
// Engine the engine's own part (starting and updating live scripts, coroutines, OnGUI, contacts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);
public record struct Vector3(float x, float y, float z);
public record struct Rect(float x, float y, float width, float height);
public record struct Color(float r, float g, float b, float a);
public record WaitForSeconds(float seconds);
public class Transform { public Vector3 position; }
public class AudioClip { }
public class Collision { public GameObject gameObject; }

public static class Time { public static float deltaTime { get; internal set; } }

public class GameObject
{
    public string name;
    public bool activeSelf = true, destroyed;
    public Transform transform = new Transform();
    internal List<Component> components = new List<Component>();
    public GameObject(string name) { this.name = name; Engine.objects.Add(this); }
    public void SetActive(bool value) { activeSelf = value; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Collider : Component { }

public class Animator : Component
{
    Dictionary<string, bool> bools = new Dictionary<string, bool>();
    /// <summary>
    /// Any name is stored here; Unity's Animator only changes parameters its controller defines and
    /// warns about others.
    /// </summary>
    public void SetBool(string name, bool value) { bools[name] = value; }
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class AudioSource : Component
{
    public AudioClip played;
    public void PlayOneShot(AudioClip clip) { played = clip; }
}

public class MonoBehaviour : Component
{
    internal bool started;
    /// <summary>
    /// Writes to standard error here; Unity's print logs through Debug.Log.
    /// </summary>
    public static void print(object message) { Console.Error.WriteLine(message); }
    /// <summary>
    /// Only flags the object, which stays listed with its components; Unity removes a destroyed
    /// object later in the same frame.
    /// </summary>
    public static void Destroy(GameObject target) { target.destroyed = true; }
    public void StartCoroutine(string methodName) { Engine.Run(this, (IEnumerator)Engine.Call(this, methodName)); }
}

public class Texture2D
{
    public Texture2D(int width, int height) { }
    public void SetPixels(Color[] colors) { }
    public void Apply() { }
}

public class GUIStyleState { public Texture2D background; }
public class GUISkin { public GUIStyle box = new GUIStyle(); }

public class GUIStyle
{
    public GUIStyleState normal = new GUIStyleState();
    public GUIStyle() { }
    /// <summary>
    /// Copies only the normal background, where Unity's copy constructor copies the whole style.
    /// </summary>
    public GUIStyle(GUIStyle other) { normal.background = other.normal.background; }
}

public static class GUI
{
    public static GUISkin skin = new GUISkin();
    /// <summary>The screen rectangle left visible of each Box drawn in the last frame.</summary>
    public static List<Rect> drawn = new List<Rect>();
    static Stack<(Rect at, Rect clip)> groups = new Stack<(Rect at, Rect clip)>();

    static (Rect at, Rect clip) Place(Rect r)
    {
        var (group, clip) = groups.Count > 0 ? groups.Peek() : (new Rect(), new Rect(-1e9f, -1e9f, 2e9f, 2e9f));
        r = new Rect(group.x + r.x, group.y + r.y, r.width, r.height);
        float x = Math.Max(r.x, clip.x), y = Math.Max(r.y, clip.y);
        return (r, new Rect(x, y, Math.Max(0, Math.Min(r.x + r.width, clip.x + clip.width) - x),
            Math.Max(0, Math.Min(r.y + r.height, clip.y + clip.height) - y)));
    }

    public static void BeginGroup(Rect position) { groups.Push(Place(position)); }
    public static void EndGroup() { groups.Pop(); }
    public static void Box(Rect position, Texture2D image, GUIStyle style = null) { drawn.Add(Place(position).clip); }
}

public static class Engine
{
    internal static List<GameObject> objects = new List<GameObject>();
    static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
    static float time;

    public static void NewScene()
    {
        objects.Clear();
        routines.Clear();
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (var script in scripts)
            if (Live(script) && !script.started)
            {
                script.started = true;
                Call(script, "Start");
            }
        foreach (var script in scripts)
            if (Live(script) && script.started) Call(script, "Update");
        foreach (var routine in routines.ToList())
            if (routine.at <= time)
            {
                routines.Remove(routine);
                if (Live(routine.owner)) Run(routine.owner, routine.routine);
            }
        GUI.drawn.Clear();
        // OnGUI runs once a frame here; Unity calls it once for each GUI event, so several times a
        // frame.
        foreach (var script in scripts)
            if (Live(script)) Call(script, "OnGUI");
    }

    public static void Trigger(GameObject target, GameObject other) { Send(target, "OnTriggerEnter", other.GetComponent<Collider>()); }
    public static void Collide(GameObject target, GameObject other) { Send(target, "OnCollisionEnter", new Collision { gameObject = other }); }

    static bool Live(Component script) => script.gameObject.activeSelf && !script.gameObject.destroyed;

    static void Send(GameObject target, string message, object argument)
    {
        foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
            if (Live(script)) Call(script, message, argument);
    }

    internal static object Call(object target, string method, params object[] arguments) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);

    internal static void Run(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((owner, routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
    }
}
