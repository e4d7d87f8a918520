// Stand-in for the Unity engine's (UnityEngine) values, components and services that the game's
// scripts call: vectors, colours, Animator, Canvas, AudioSource, Resources, PlayerPrefs (kept in a
// file), Application, Input. Not Unity; animations, sounds, pages and scenes are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistance)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);

            if (distance <= maxDistance)
            {
                return target;
            }

            float step = maxDistance / distance;
            return new Vector3(current.x + dx * step, current.y + dy * step, current.z + dz * step);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

        public static Color operator -(Color left, Color right)
        {
            return new Color(left.r - right.r, left.g - right.g, left.b - right.b, left.a - right.a);
        }

        public override string ToString()
        {
            // Unity's Color.ToString writes "RGBA(" with all four values; this stub writes only r,
            // g and b, with up to two decimals.
            return string.Format("{0:0.##},{1:0.##},{2:0.##}", r, g, b);
        }
    }

    public static class Mathf
    {
        public static float Abs(float value)
        {
            return Math.Abs(value);
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Animator : Behaviour
    {
        public string state = "Default";

        public void Play(string stateName, int layer, float normalizedTime)
        {
            // The state changes at once, so GetCurrentAnimatorStateInfo reports it straight away;
            // in Unity the new state shows only after the Animator next updates, and nothing
            // animates here.
            state = stateName;

            if (gameObject.activeInHierarchy)
            {
                Engine.Print("animation " + transform.Path() + " " + stateName);
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            return new AnimatorStateInfo(state);
        }

        public override string Describe()
        {
            return "animation=" + state;
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string stateName;

        public AnimatorStateInfo(string stateName)
        {
            this.stateName = stateName;
        }

        public bool IsName(string name)
        {
            // Only the plain state name matches here; Unity's IsName also accepts the
            // "Layer.State" form.
            return name == stateName;
        }
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;

        public override string Describe()
        {
            return "shown=" + enabled + " sorting=" + (overrideSorting ? sortingOrder.ToString() : "off");
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true until Stop, unlike Unity, where it turns false when the clip
            // ends.
            isPlaying = true;
            Engine.Print("sound " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Engine.Print("sound " + clip.name + " stopped");
        }

        public override string Describe()
        {
            return "playing=" + isPlaying;
        }
    }

    /// <summary>Loads text assets from the Resources folder beside the program.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, System.IO.Path.GetFileName(path) + ".*").FirstOrDefault() : null;

            // Only text assets load; any other type gives null here, unlike Unity, which also
            // loads sprites and clips.
            if (file == null || typeof(T) != typeof(TextAsset))
            {
                return null;
            }

            return (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) };
        }
    }

    /// <summary>Saved values, kept as key=value lines in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath { get { return System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();

                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath).Where(line => line.Contains('=')))
                        {
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                        }
                    }
                }

                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.ContainsKey(key) && int.TryParse(Values[key], out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.ContainsKey(key) ? Values[key] : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Application
    {
        /// <summary>The device's save folder: PERSISTENT_DATA_PATH, or "save" beside the program.</summary>
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? System.IO.Path.Combine(AppContext.BaseDirectory, "save"); }
        }

        public static void OpenURL(string url)
        {
            Engine.Print("open " + url);
        }

        public static void LoadLevel(string sceneName)
        {
            // Prints the scene name only; unlike Unity, no scene is loaded and the current objects
            // stay.
            Engine.Print("scene " + sceneName);
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.Print("quit");
            Environment.Exit(0);
        }
    }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
    }
}
