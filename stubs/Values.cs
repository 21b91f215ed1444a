// Stand-in for the Unity engine: values and small services (vectors, colours, time, input,
// screen, prefs, scenes, resources). The host sets Input and Screen; nothing here draws or plays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    /// <summary>Carries a rotation as its euler angles.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
        public static int Clamp(int value, int min, int max) => Math.Min(Math.Max(value, min), max);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>Max included.</summary>
        public static float Range(float min, float max) => min + (max - min) * random.Next(0, 1000001) / 1000000f;
        /// <summary>Max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time => (float)Engine.now;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;

        /// <summary>
        /// Only the width and height are stored; the fullscreen and refresh-rate arguments are
        /// ignored here, whereas Unity applies them to the display.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>The pointer's state, set by the host for one frame.</summary>
    public static class Input
    {
        public static bool mouseDown, mouseUp;
        public static Vector3 mousePosition;
        /// <summary>
        /// Both ignore the button argument and report the single pointer state the host set, unlike
        /// Unity, which tracks each mouse button separately.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => mouseDown;
        public static bool GetMouseButtonUp(int button) => mouseUp;
    }

    public static class Application
    {
        public static string openedURL;

        /// <summary>
        /// Writes the address to the console and keeps it in openedURL instead of opening it, as
        /// Unity does.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
            openedURL = url;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>The values live for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
        /// <summary>
        /// Save does nothing here, whereas Unity writes the values to persistent storage.
        /// </summary>
        public static void Save() { }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host registers a prefab under its path, as it lies in a Resources folder.</summary>
        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject prefab) Engine.MakeAsset(prefab);
        }

        public static Object Load(string path) => Load(path, typeof(Object));

        /// <summary>
        /// A registered asset; else a ScriptableObject read from Resources/&lt;path&gt;.json beside the
        /// assembly; else a blank Sprite or AudioClip for missing art; else null.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!assets.TryGetValue(path, out var asset))
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (File.Exists(file))
                {
                    var json = File.ReadAllText(file);
                    var script = JsonDocument.Parse(json).RootElement.GetProperty("m_Script").GetString();
                    var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(script)).First(t => t != null);
                    asset = (Object)JsonSerializer.Deserialize(json, type, new JsonSerializerOptions { IncludeFields = true });
                    asset.name = path;
                    assets[path] = asset;
                }
                else if (systemTypeInstance == typeof(Sprite) || systemTypeInstance == typeof(AudioClip))
                {
                    asset = (Object)Activator.CreateInstance(systemTypeInstance);
                    asset.name = path;
                }
            }
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        /// <summary>
        /// Frees nothing, whereas Unity unloads assets that nothing references.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
