// Stand-in for Unity's engine (UnityEngine), not Unity itself: the values, time, input, saved
// preferences, chance and log that the game's scripts call, and no more.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color green => new Color(0, 1, 0);
        public static Color cyan => new Color(0, 1, 1);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled time since the start.</summary>
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Only two keys are defined here, as 0 and 1, unlike Unity's KeyCode, where Space is 32 and
    /// Mouse0 is 323.
    /// </summary>
    public enum KeyCode { Space, Mouse0 }

    /// <summary>What the player does in this frame, set by the host.</summary>
    public static class Input
    {
        /// <summary>
        /// A writable field that the host sets each frame; in Unity touchCount is a read-only
        /// property.
        /// </summary>
        public static int touchCount;
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
    }

    /// <summary>Kept in a key=value text file: $PLAYERPREFS_FILE, else playerprefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>From min up to max left out; min when the range is empty, as in Unity.</summary>
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard error, unlike Unity, which writes them to its console and log
        /// file.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}
