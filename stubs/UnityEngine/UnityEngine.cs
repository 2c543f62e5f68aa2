// Stand-in for the part of the Unity engine that the game's scripts use, not the engine: objects,
// the frame loop and the scene load, run through Host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object counts as null, as in the engine.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object o)
        {
            // Marks the object destroyed at once, and a GameObject's components with it, but not
            // its child objects. Unity defers destruction to the end of the frame and also
            // destroys children.
            o.destroyed = true;
            if (o is GameObject g)
                g.components.ForEach(c => c.destroyed = true);
        }

        /// <summary>
        /// The cast throws for a component, whereas Unity accepts a component and keeps its
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        internal bool kept;
        internal List<Component> components = new();
        public Transform transform;

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            transform.parent = parent;
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Host.Call(c, "Awake");
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        // Its own object first, then each parent.
        public T GetComponentInParent<T>() where T : Component
        {
            for (var t = transform; t; t = t.parent)
                if (t.gameObject.components.OfType<T>().FirstOrDefault() is T c)
                    return c;
            return null;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, anchoredPosition;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    // The host's handle: runs frames and loads scenes.
    public static class Host
    {
        internal static List<GameObject> objects = new();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                if (b && b.enabled)
                {
                    if (!b.started)
                        Call(b, "Start");
                    b.started = true;
                    Call(b, "Update");
                }
        }

        // Destroys every object that DontDestroyOnLoad did not keep; keepNone starts afresh.
        public static void LoadScene(bool keepNone = false)
        {
            objects.Where(o => keepNone || !o.kept).ToList().ForEach(Object.Destroy);
            objects.RemoveAll(o => o.destroyed);
        }

        internal static void Call(Component c, string method) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
    }

    public record struct Vector2(float x, float y)
    {
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 MoveTowards(Vector3 from, Vector3 to, float maxDistance)
        {
            float x = to.x - from.x, y = to.y - from.y, z = to.z - from.z, k = maxDistance / MathF.Sqrt(x * x + y * y + z * z);
            return k >= 1 ? to : new(from.x + x * k, from.y + y * k, from.z + z * k);
        }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new(1, 0, 0, 1);
        public static Color green => new(0, 1, 0, 1);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Application
    {
        public static bool quitRequested;
        /// <summary>
        /// This is the entry assembly's version, while Unity returns the version set in the
        /// project's player settings.
        /// </summary>
        public static string version => Assembly.GetEntryAssembly()?.GetName().Version?.ToString();

        public static void Quit() => quitRequested = true;
    }

    public static class Input
    {
        // Button states that the host sets.
        public static bool[] buttons = new bool[3];

        public static bool GetMouseButton(int button) => buttons[button];
    }

    // Orthographic camera; the host sets Camera.main.
    public class Camera : Behaviour
    {
        public static Camera main;
        /// <summary>
        /// The aspect is fixed at 16/9, unlike Unity, which derives it from the screen or target
        /// size.
        /// </summary>
        public float orthographicSize = 5, aspect = 16 / 9F;

        public Vector3 WorldToViewportPoint(Vector3 p) => new(
            (p.x - transform.position.x) / (2 * orthographicSize * aspect) + .5F,
            (p.y - transform.position.y) / (2 * orthographicSize) + .5F,
            p.z - transform.position.z);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Nothing is heard: it keeps the clips asked for, in order.
    public class AudioSource : Behaviour
    {
        public List<AudioClip> played = new();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Animator : Behaviour
    {
        // null is the first state.
        public string state;

        public void Rebind() => state = null;
        public void Play(string stateName) => state = stateName;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Color color;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
