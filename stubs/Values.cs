// Stand-in for the Unity engine's value types and static helpers that src/ uses: Vector2,
// Vector3, Quaternion, Color, Mathf, Random, Debug, Application, Resources, PlayerPrefs, Input,
// Camera, Physics2D and RectTransformUtility.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + y.ToString("0.##", CultureInfo.InvariantCulture) + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString()
        {
            return "(" + string.Join(", ", new[] { x, y, z }.Select(v => v.ToString("0.##", CultureInfo.InvariantCulture))) + ")";
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public override string ToString()
        {
            return "RGBA(" + string.Join(", ", new[] { r, g, b, a }.Select(v => v.ToString("0.###", CultureInfo.InvariantCulture))) + ")";
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        // max is exclusive, as for Unity's int overload.
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message?.ToString() ?? "Null"); }
        public static void LogError(object message) { Engine.Print("[error] " + message); }
        public static void LogWarning(object message) { Engine.Print("[warning] " + message); }
    }

    public enum SystemLanguage { English, Japanese }

    public static class Application
    {
        public static SystemLanguage systemLanguage { get; set; } =
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
        public static void OpenURL(string url) { Engine.Print("[url] " + url); }
        public static void Quit() { Engine.Print("[quit]"); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // What the host registered under path, else null, as Unity gives for a missing asset.
        public static Object Load(string path, Type systemTypeInstance)
        {
            return assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
    }

    // Integer preferences in memory; Save writes them to the file named by PLAYERPREFS_PATH
    // (default: playerprefs.txt in the working folder), which the next run reads.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }

        internal static IEnumerable<KeyValuePair<string, int>> All { get { return values.OrderBy(p => p.Key, StringComparer.Ordinal); } }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1), CultureInfo.InvariantCulture);
            }
        }

        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void Save() { File.WriteAllLines(FilePath, All.Select(p => p.Key + "=" + p.Value)); }
    }

    public enum KeyCode { Mouse0 }

    // What the host set for the current frame.
    public static class Input
    {
        internal static bool down, up;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        /// <summary>
        /// The key argument is ignored, so any key reports the frame's press, unlike Unity, which
        /// reports only the named key; GetKeyUp does the same.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return down; }
        public static bool GetKeyUp(KeyCode key) { return up; }
    }

    // Screen points map to world units by one fixed scale.
    public class Camera : Behaviour
    {
        internal const float PixelsPerUnit = 100;
        /// <summary>
        /// Any camera on an active object is returned, with no check of its tag or enabled state,
        /// unlike Unity, which gives the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Engine.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x / PixelsPerUnit, position.y / PixelsPerUnit, position.z);
        }
    }

    public static class RectTransformUtility
    {
        // Canvas units are screen pixels.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // rect and cam are ignored, so the point comes back unchanged rather than relative to
            // the rectangle's pivot as in Unity.
            localPoint = screenPoint;
            return true;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
    }

    // There is no physics: a raycast finds nothing; contacts are delivered by the host.
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return new RaycastHit2D(); }
    }
}
