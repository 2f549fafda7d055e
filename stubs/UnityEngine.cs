// Stand-in for the Unity engine: only the members the scripts in src/ call, each doing the plain
// thing. The host (example/) creates the scripts, sends their messages and moves time on.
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
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class GUIStyle
    {
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; private set; } = true;
        public void SetActive(bool value) => activeSelf = value;
    }

    public class AudioSource
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine($"sound: one shot at {volumeScale}");
    }

    public class SerializeField : Attribute
    {
    }

    public record WaitForSeconds(float seconds);

    public class MonoBehaviour : Object
    {
        public AudioSource audio = new AudioSource();

        public static void print(object message) => Console.WriteLine(message);

        // Calls the named method, private ones too, if this script has it.
        public void SendMessage(string methodName, object value = null) => Call(methodName, value);

        // Runs at once up to the first yield, then resumes as the yielded value says.
        public void StartCoroutine(string methodName) => Resume((IEnumerator)Call(methodName));

        public void Invoke(string methodName, float time)
        {
            float at = Time.time + time;
            Time.pending.Add((() => Time.time >= at, () => Call(methodName)));
        }

        object Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        static void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext())
            {
                return;
            }
            float start = Time.time;
            Func<bool> due = routine.Current switch
            {
                WaitForSeconds wait => () => Time.time >= start + wait.seconds,
                AsyncOperation operation => () => operation.isDone,
                _ => () => Time.time > start,
            };
            Time.pending.Add((due, () => Resume(routine)));
        }
    }

    public record struct Rect(float x, float y, float width, float height)
    {
        public bool Contains(float pointX, float pointY) => pointX >= x && pointX < x + width && pointY >= y && pointY < y + height;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    // Plain key=value lines in the program's output folder, read at first use and written by Save.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(file)
            ? File.ReadLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static string GetString(string key) => Prefs.GetValueOrDefault(key, "");
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static void Save() => File.WriteAllLines(file, Prefs.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class Resources
    {
        public static Object Load(string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture() : null;
    }

    // Progress climbs from 0 to 1 over one second of game time from the request.
    public class AsyncOperation
    {
        public string level;
        public double start;
        public float progress => (float)Math.Min(1, Time.time - start);
        public bool isDone => progress >= 1;
    }

    public static class Application
    {
        public static bool isEditor, quit;
        // The level asked for last, for the host to load once it is done.
        public static AsyncOperation loading;

        public static void LoadLevel(int index) => Load(index.ToString(), Time.time - 1);
        public static AsyncOperation LoadLevelAsync(string levelName) => Load(levelName, Time.time);
        public static void OpenURL(string url) => Console.WriteLine("url: " + url);
        public static void Quit() => quit = true;

        static AsyncOperation Load(string levelName, double start)
        {
            Console.WriteLine("level: " + levelName);
            return loading = new AsyncOperation { level = levelName, start = start };
        }
    }

    public enum KeyCode
    {
        Escape,
    }

    public static class Input
    {
        // Set by the host for one frame.
        public static KeyCode? pressed;
        public static bool GetKeyDown(KeyCode key) => pressed == key;
    }

    public static class GUI
    {
        public static GUISkin skin;
        // The host's tap of this frame, in GUI points from the top left.
        public static (float x, float y)? tap;

        public static void DrawTexture(Rect position, Texture image)
        {
        }

        public static bool Button(Rect position, string text, GUIStyle style) => tap is { } point && position.Contains(point.x, point.y);
        public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, "", style);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Time
    {
        public static float timeScale = 1;
        static double now;
        public static float time => (float)now;
        // Coroutine steps and Invokes, each run at the first frame end at which it is due.
        public static readonly List<(Func<bool> due, Action run)> pending = new List<(Func<bool> due, Action run)>();

        // The host's end of a frame: the input of the frame ends, time moves on, what falls due runs.
        public static void Step(double seconds)
        {
            now += seconds;
            Input.pressed = null;
            GUI.tap = null;
            foreach (var entry in pending.ToArray().Where(entry => entry.due()))
            {
                pending.Remove(entry);
                entry.run();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image
    {
        public float fillAmount;
    }
}

namespace UnityEngine.SceneManagement
{
}
