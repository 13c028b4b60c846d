// Stand-in for Unity's static services (Time, Input, Random, Debug, PlayerPrefs, Application) and the
// small types that coroutines and the inspector use. The members marked "host side" are the stand-in's
// own: they let the example and the tests play the devices that Unity would read.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        public static float time { get; internal set; }

        public static float deltaTime => StandIn.Step * timeScale;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        // Host side: a key held at -1, 0 or 1 on an axis.
        public static void SetAxisRaw(string axisName, float value) => axes[axisName] = value;

        // Host side: the key goes down in the next frame.
        public static void PressKey(KeyCode key) => pressed.Add(key);

        internal static void EndFrame() => pressed.Clear();

        internal static void Clear()
        {
            axes.Clear();
            pressed.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);

        public static void LogError(object message) => System.Console.Error.WriteLine(message);
    }

    // Kept in a small file in the working folder, so a later run reads what an earlier one saved.
    public static class PlayerPrefs
    {
        static string path = "PlayerPrefs.txt";
        static Dictionary<string, float> floats;
        static Dictionary<string, int> ints;

        public static float GetFloat(string key) => Read().floats.GetValueOrDefault(key);

        public static int GetInt(string key) => Read().ints.GetValueOrDefault(key);

        public static void SetFloat(string key, float value)
        {
            Read().floats[key] = value;
            Write();
        }

        public static void SetInt(string key, int value)
        {
            Read().ints[key] = value;
            Write();
        }

        public static void DeleteAll()
        {
            Read();
            floats.Clear();
            ints.Clear();
            Write();
        }

        internal static void Open(string file)
        {
            path = file;
            floats = null;
        }

        static (Dictionary<string, float> floats, Dictionary<string, int> ints) Read()
        {
            if (floats == null)
            {
                floats = new Dictionary<string, float>();
                ints = new Dictionary<string, int>();
                foreach (string[] entry in File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t')) : new string[0][])
                {
                    if (entry[0] == "float")
                    {
                        floats[entry[1]] = float.Parse(entry[2], CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        ints[entry[1]] = int.Parse(entry[2], CultureInfo.InvariantCulture);
                    }
                }
            }
            return (floats, ints);
        }

        static void Write()
        {
            File.WriteAllLines(path, floats.Select(p => System.FormattableString.Invariant($"float\t{p.Key}\t{p.Value}"))
                .Concat(ints.Select(p => System.FormattableString.Invariant($"int\t{p.Key}\t{p.Value}"))));
        }
    }

    public static class Application
    {
        // Host side: whether Quit was called.
        public static bool hasQuit { get; internal set; }

        /// <summary>
        /// Quit only records the call here, while in a built Unity player it closes the
        /// application.
        /// </summary>
        public static void Quit() => hasQuit = true;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine
    {
        internal bool done;
    }

    public sealed class AsyncOperation
    {
        internal readonly int buildIndex;

        internal AsyncOperation(int buildIndex)
        {
            this.buildIndex = buildIndex;
        }

        public bool allowSceneActivation = true;

        public float progress { get; internal set; }

        public bool isDone { get; internal set; }
    }

    public sealed class RangeAttribute : System.Attribute
    {
        /// <summary>
        /// The bounds are dropped here; Unity's RangeAttribute keeps them in its min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }
}
