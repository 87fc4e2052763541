// Stand-in for the Unity engine: what src/ calls, and the host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 v) => v * -1;
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

public struct Quaternion { }

public enum ForceMode2D { Force, Impulse }

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        // Copies only the source's own components after its Transform, as shallow field copies,
        // and no child objects, unlike Unity, which clones the whole hierarchy.
        copy.components.AddRange(original.components.Skip(1).Select(c => (Component)c.MemberwiseClone()));
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }

    /// <summary>
    /// Only a GameObject can be passed here; a Component throws InvalidCastException, unlike Unity,
    /// which removes just that component.
    /// </summary>
    public static void Destroy(Object obj, float t = 0) => ((GameObject)obj).removeAt = Time.time + t;
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public string tag;
    public Transform transform;
    public List<Component> components = new();
    public float? removeAt;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components.Last();
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => scene.Find(g => g.name == name);
    public static GameObject FindWithTag(string tag) => scene.Find(g => g.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Transform parent;
    Vector3 local;
    public Quaternion rotation;
    public Vector3 localScale = new(1, 1, 1);
    /// <summary>
    /// Fixed world axes that ignore rotation, unlike Unity, where they turn with the object.
    /// </summary>
    public Vector3 right => new(1, 0, 0);
    public Vector3 up => new(0, 1, 0);

    public Vector3 position { get => local + (parent?.position ?? default); set => local = value + -(parent?.position ?? default); }

    public Transform Find(string name) => GameObject.scene.Find(g => g.transform.parent == this && g.name == name)?.transform;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(string methodName) => Host.Resume((IEnumerator)Call(methodName));
    public static void print(object message) => Debug.Log(message);

    public object Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public record WaitForSeconds(float seconds);

public class Rigidbody2D : Component
{
    public Vector2 velocity;

    public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
        velocity += (Vector3)(force * (mode == ForceMode2D.Impulse ? 1 : 0.02f));
}

public class Collider2D : Component { public float radius = 0.5f; }

public class Animator : Component
{
    public Dictionary<string, float> floats = new();
    public void SetFloat(string name, float value) => floats[name] = value;
}

public class SpriteRenderer : Component { public bool enabled = true; }

public static class Time { public static float deltaTime, time; }

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> buttons = new();
    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    /// <summary>
    /// True on every frame the button is in the set, unlike Unity, which reports it only on the
    /// frame it went down.
    /// </summary>
    public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
}

public static class LayerMask
{
    static List<string> layers = new() { "Default" };

    public static int GetMask(string layerName)
    {
        if (!layers.Contains(layerName)) layers.Add(layerName);
        return 1 << layers.IndexOf(layerName);
    }
}

public static class Mathf { public static float Abs(float f) => Math.Abs(f); }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Host
{
    static HashSet<object> started = new(), touching = new();
    static List<(IEnumerator routine, float at)> waiting = new();

    public static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext()) waiting.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
    }

    public static void Frame(float dt)
    {
        Time.deltaTime = dt;
        Time.time += dt;
        var all = GameObject.scene.SelectMany(g => g.components).ToArray();
        var scripts = all.OfType<MonoBehaviour>();
        foreach (var s in scripts.Where(started.Add)) s.Call("Start");
        // Velocity moves bodies with no gravity, unlike Unity's default gravity scale of one.
        foreach (var r in all.OfType<Rigidbody2D>()) r.transform.position += r.velocity * dt;
        foreach (var a in all.OfType<Collider2D>())
            foreach (var b in all.OfType<Collider2D>().Where(b => b != a))
            {
                var d = a.transform.position + -b.transform.position;
                if (d.x * d.x + d.y * d.y >= (a.radius + b.radius) * (a.radius + b.radius)) touching.Remove((a, b));
                else if (touching.Add((a, b))) foreach (var s in a.gameObject.components.OfType<MonoBehaviour>()) s.Call("OnTriggerEnter2D", b);
            }
        foreach (var s in scripts) s.Call("Update");
        foreach (var w in waiting.Where(w => w.at <= Time.time).ToArray())
        {
            waiting.Remove(w);
            Resume(w.routine);
        }
        GameObject.scene.RemoveAll(g => g.removeAt <= Time.time);
    }
}
