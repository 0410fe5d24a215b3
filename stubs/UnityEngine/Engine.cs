// STAND-IN for the Unity engine, which is the game's host and is not rebuilt here. It holds only the
// engine members that the scripts in src/ call, under the engine's names, plus the few members the
// example and the tests use to play the host's part (Engine, GameObject's constructor, AddComponent,
// Transform.SetParent, Button.onClick). It runs Start, Update, OnMouseDown, coroutines and scene loads
// the way the scripts rely on; it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta) return target;
            return new Vector2(current.x + (target.x - current.x) / distance * maxDistanceDelta,
                current.y + (target.y - current.y) / distance * maxDistanceDelta);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Engine.frameStep * timeScale;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        // The upper bound is left out, as with the engine's int overload.
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public class Sprite
    {
        public string name;
    }

    public static class Resources
    {
        // One sprite per file under Resources/path beside the program, in file-name order.
        public static T[] LoadAll<T>(string path) where T : Sprite, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).OrderBy(file => file, StringComparer.Ordinal)
                .Select(file => new T { name = Path.GetFileNameWithoutExtension(file) }).ToArray();
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector2 position;
        public Transform parent { get; private set; }
        readonly List<Transform> children = new List<Transform>();

        // A direct child by name, active or not.
        public Transform Find(string name) => children.FirstOrDefault(child => child.gameObject.name == name);

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class BoxCollider2D : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class MonoBehaviour : Component
    {
        // Runs the named method at once up to its first yield; Engine resumes it later.
        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Engine.Resume(new Engine.Coroutine { routine = (IEnumerator)method.Invoke(this, null) });
        }
    }

    public class GameObject
    {
        public string name;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal readonly List<Component> components = new List<Component>();

        // A new object joins the scene that is being built.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        // Active objects only.
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour script) Engine.scripts.Add(script);
            return component;
        }
    }

    /// <summary>
    /// The host's side: the scene builders, the frame loop, mouse clicks and button presses.
    /// </summary>
    public static class Engine
    {
        public const float frameStep = 1f / 60;
        // The builder of each scene index, named by the host.
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;

        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int? sceneToLoad;

        internal class Coroutine
        {
            public IEnumerator routine;
            public float waitLeft;
        }

        public static void RunFrame()
        {
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                objects.Clear();
                scripts.Clear();
                started.Clear();
                coroutines.Clear();
                scenes[index]();
            }
            foreach (var script in scripts.ToArray())
            {
                if (!started.Contains(script) && script.gameObject.activeInHierarchy)
                {
                    started.Add(script);
                    Call(script, "Start");
                }
            }
            foreach (var script in scripts.ToArray())
            {
                if (started.Contains(script) && script.gameObject.activeInHierarchy) Call(script, "Update");
            }
            var waiting = coroutines;
            coroutines = new List<Coroutine>();
            foreach (var coroutine in waiting)
            {
                coroutine.waitLeft -= Time.deltaTime;
                if (coroutine.waitLeft > 0) coroutines.Add(coroutine);
                else Guard(() => Resume(coroutine));
            }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !quit; i++) RunFrame();
        }

        // A mouse click: reaches OnMouseDown only on an active object with an enabled BoxCollider2D.
        public static bool Click(string name)
        {
            var target = objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<BoxCollider2D>() is { enabled: true });
            if (target == null) return false;
            foreach (var script in target.components.OfType<MonoBehaviour>()) Call(script, "OnMouseDown");
            return true;
        }

        // A button press: reaches the handler only while the button is active in the hierarchy and interactable.
        public static bool Press(string name)
        {
            var button = objects.Where(o => o.name == name && o.activeInHierarchy)
                .Select(o => o.GetComponent<UI.Button>()).FirstOrDefault(b => b != null && b.interactable);
            if (button == null) return false;
            Guard(button.onClick);
            return true;
        }

        internal static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext()) return;
            coroutine.waitLeft = coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0;
            coroutines.Add(coroutine);
        }

        static void Call(MonoBehaviour script, string methodName)
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null) Guard(() => method.Invoke(script, null));
        }

        // A script's exception is written to standard error and the frame goes on.
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e); }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the start of the next frame: the current scene's objects go, scene i is built.
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
