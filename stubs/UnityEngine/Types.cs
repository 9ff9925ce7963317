// Stand-ins for the small Unity types the scripts call: Vector3, Ray, RaycastHit, Time, Random,
// Debug, Application, PlayerPrefs, WWW, Input, Camera, Physics and SerializeField.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        internal Vector3 Scaled(Vector3 s) => new Vector3(x * s.x, y * s.y, z * s.z);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public sealed class SerializeField : Attribute { }

    public static class Time
    {
        /// <summary>
        /// Fixed at one thirtieth of a second, whereas Unity measures each frame's real time.
        /// </summary>
        public static float deltaTime => 1f / 30f;
        internal static float time;
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => rng.Next(min, max);
        /// <summary>
        /// The maximum is never returned here, while Unity's float Range includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static void Quit() => Engine.quit = true;
    }

    // Kept in a file: env PLAYERPREFS, else playerprefs.txt in the working folder; one key<TAB>value a line.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;
        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, string> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, string>();
                if (File.Exists(Path))
                    foreach (string line in File.ReadAllLines(Path))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) data[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return data;
            }
        }

        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static string GetString(string key) => Data.TryGetValue(key, out string v) ? v : "";
        public static void SetString(string key, string value) => Data[key] = value;

        /// <summary>
        /// Only an explicit Save writes the file. Unity also saves PlayerPrefs when the application
        /// quits.
        /// </summary>
        public static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in Data) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(Path, lines);
        }
    }

    // The APK stands unpacked: jar:file://DIR!/assets/NAME reads DIR/assets/NAME.
    public class WWW
    {
        public string text;

        /// <summary>
        /// Reads the whole file at once in the constructor, whereas Unity's WWW loads
        /// asynchronously and is read once isDone.
        /// </summary>
        public WWW(string url)
        {
            text = File.ReadAllText(url.Substring("jar:file://".Length).Replace("!/", "/"));
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    // The pointer maps one-to-one to world x, y; rays look along +z.
    public class Camera
    {
        public static Camera main { get; } = new Camera();
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(pos, new Vector3(0, 0, 1));
    }

    public static class Physics
    {
        // Hits the active collider whose box holds the ray's x, y; the nearest along z wins.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            // The direction argument is ignored and every ray here runs along +z, while Unity
            // casts along the given direction.
            hit = default;
            foreach (GameObject root in Engine.roots.ToArray()) Find(root, origin, ref hit);
            return hit.collider != null;
        }

        static void Find(GameObject go, Vector3 p, ref RaycastHit hit)
        {
            if (!go.activeInHierarchy) return;
            Collider c = go.GetComponent<Collider>();
            if (c != null)
            {
                Vector3 at = go.transform.position, half = go.transform.lossyScale.Scaled(c.size) * 0.5f;
                if (Math.Abs(p.x - at.x) <= Math.Abs(half.x) && Math.Abs(p.y - at.y) <= Math.Abs(half.y)
                    && (hit.collider == null || at.z < hit.collider.transform.position.z))
                    hit.collider = c;
            }
            foreach (Transform child in go.transform.children) Find(child.gameObject, p, ref hit);
        }
    }
}
