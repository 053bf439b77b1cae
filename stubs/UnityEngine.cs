// Stand-in for the Unity engine, which can't be had here: only the members the game's scripts call,
// plus the frame step, input and scene list that the player (player/) uses to play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    /// <summary>The art is missing: a sprite is a blank placeholder that only carries its name.</summary>
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name, gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.unstarted.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine at once up to its first yield; the frame step resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { body = routine });
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Material material = new Material();
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>How often Play was called, so the player can tell which sounds started.</summary>
        public int plays { get; private set; }

        public void Play()
        {
            isPlaying = true;
            plays++;
        }

        public void Stop() => isPlaying = false;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime => Engine.frameTime;
    }

    public static class Screen
    {
        public static int width = 600;
        public static int height = 1024;
    }

    public static class Input
    {
        internal static bool mouseUp;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };

        public static void UnloadUnusedAssets() { }
    }

    /// <summary>Values live in a key=value text file in the working directory, so the next start finds them.</summary>
    public static class PlayerPrefs
    {
        public const string FileName = "playerprefs.txt";
        static Dictionary<string, string> values;
        static bool changed;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            int eq = line.IndexOf('=');
                            if (eq > 0) { values[line.Substring(0, eq)] = line.Substring(eq + 1); }
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out string s) && int.TryParse(s, out int i) ? i : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out string s) ? s : defaultValue;

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            changed = true;
        }

        /// <summary>Writes the file when a value changed since it was last written.</summary>
        public static void Save()
        {
            if (changed) { File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "=" + kv.Value)); }
            changed = false;
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            changed = false;
            File.Delete(FileName);
        }
    }

    /// <summary>
    /// The engine's part that the player drives: the loaded scene's objects, the frame step that calls
    /// Awake, Start and Update by name as Unity does, and the coroutines waiting for engine time.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public IEnumerator body;
            public double resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> started = new List<MonoBehaviour>();
        static List<Routine> routines = new List<Routine>();
        internal static float frameTime = 1f / 60f;
        static double time;

        /// <summary>Unloads the scene: its objects, behaviours and coroutines are gone.</summary>
        public static void Clear()
        {
            objects.Clear();
            unstarted.Clear();
            started.Clear();
            routines.Clear();
            SceneManagement.SceneManager.requested = null;
        }

        /// <summary>One frame of the given length; a tap is the mouse released at that point during it.</summary>
        public static void Frame(float seconds, Vector3? tap = null)
        {
            frameTime = seconds;
            Input.mouseUp = tap.HasValue;
            Input.mousePosition = tap ?? Input.mousePosition;
            MonoBehaviour[] fresh = unstarted.Where(b => b.gameObject.activeSelf).ToArray();
            unstarted.RemoveAll(fresh.Contains);
            foreach (MonoBehaviour b in fresh) { Call(b, "Awake"); }
            foreach (MonoBehaviour b in fresh) { Call(b, "Start"); }
            started.AddRange(fresh);
            foreach (MonoBehaviour b in started.Where(b => b.gameObject.activeSelf).ToArray()) { Call(b, "Update"); }
            Input.mouseUp = false;
            time += seconds;
            List<Routine> due = routines;
            routines = new List<Routine>();
            foreach (Routine r in due)
            {
                if (time + 1e-6 >= r.resumeAt) { Resume(r); } else { routines.Add(r); }
            }
            PlayerPrefs.Save();
        }

        /// <summary>What Unity does when the application quits.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in started.ToArray()) { Call(b, "OnApplicationQuit"); }
            PlayerPrefs.Save();
        }

        internal static void Resume(Routine r)
        {
            if (!r.body.MoveNext()) { return; }
            r.resumeAt = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null) { ((Action)Delegate.CreateDelegate(typeof(Action), b, m))(); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene a script asked for, for the player to load.</summary>
        public static string requested;

        public static void LoadScene(string sceneName) => requested = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component { }
}
