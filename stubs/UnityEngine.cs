// Plain stand-in for Unity's engine API, not the real thing: only the members that the scripts call,
// written from their calls and comments. Nothing is drawn or played; the console stands in for screen
// and speakers, and Host holds the few hooks that a host uses to play the Unity player's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found) return found;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Host.behaviours.Add(behaviour);
            return component;
        }

        // Calls the method on every script of this object, enabled or not
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                Host.Call(component, methodName);
            }
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs up to the first yield now; the rest is resumed by the frames
        public void StartCoroutine(IEnumerator routine)
        {
            if (gameObject.activeInHierarchy) Host.Resume(this, routine);
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // Walks the direct children only
        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Material
    {
        public string name;
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Host.Print(gameObject.name + ": Animator.SetTrigger(" + name + ")");
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Host.Print(gameObject.name + ": AudioSource.Play()");
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static string persistentDataPath = "";

        public static void Quit()
        {
            Host.Print("Application.Quit()");
            Host.hasQuit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message.ToString());
    }

    public enum KeyCode { Tab, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Array.IndexOf(Host.keysDown, key) >= 0;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState = CursorLockMode.None;
    }

    public static class Screen
    {
        public static void SetResolution(int width, int height, bool fullscreen) => Host.Print("Screen.SetResolution(" + width + ", " + height + ", fullscreen: " + fullscreen + ")");
    }

    public static class QualitySettings
    {
        public static void SetQualityLevel(int index) => Host.Print("QualitySettings.SetQualityLevel(" + index + ")");
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    // The hooks that a host uses to play the Unity player's part; not part of Unity's API
    public static class Host
    {
        public static readonly List<string> output = new List<string>(); // every line printed
        public static readonly List<GameObject> objects = new List<GameObject>(); // the loaded scene's
        public static bool hasQuit;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string sceneToLoad;
        internal static KeyCode[] keysDown = new KeyCode[0];
        static List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static double time;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        // One frame: a scene asked for since the last frame is loaded, then Start, Update and the coroutines that are due
        public static void RunFrame(float deltaTime, params KeyCode[] keys)
        {
            if (sceneToLoad != null)
            {
                objects.Clear();
                behaviours.Clear();
                routines.Clear();
                scenes[sceneToLoad]();
                sceneToLoad = null;
            }
            Time.deltaTime = deltaTime;
            time += deltaTime;
            keysDown = keys;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");
            }
            foreach (var due in routines.ToArray())
            {
                if (!due.owner.gameObject.activeInHierarchy) routines.Remove(due); // ends with its object
                else if (time >= due.resumeAt)
                {
                    routines.Remove(due);
                    Resume(due.owner, due.routine);
                }
            }
            keysDown = new KeyCode[0];
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Call(object target, string methodName)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Print(string line)
        {
            Console.WriteLine(line);
            output.Add(line);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is swapped in before the next frame; a name not added to the build changes nothing
        public static void LoadScene(string sceneName)
        {
            if (Host.scenes.ContainsKey(sceneName)) Host.sceneToLoad = sceneName;
            else Host.Print("Error: scene '" + sceneName + "' couldn't be loaded because it has not been added to the build");
        }
    }
}
