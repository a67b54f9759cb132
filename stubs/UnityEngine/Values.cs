// Stand-in for the Unity engine, not the engine itself: its value types and static services
// (prefs in memory, random numbers, keys held by the host, render settings, the log).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float distance = d.magnitude;
            return distance <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// The struct has no components in this stub, while Unity's identity is the quaternion (0,
        /// 0, 0, 1).
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);

        public static Color red => new Color(1, 0, 0);

        public static Color black => new Color(0, 0, 0);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed, unlike Unity, which reports the current window or screen size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput
    }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) =>
            Engine.Print("[movie] " + path);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientSkyColor, ambientEquatorColor, ambientGroundColor, ambientLight;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept, in memory for the process, unlike Unity, which stores prefs on disk
        /// and also keeps floats and strings.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            if (!ints.TryGetValue(key, out int old) || old != value)
            {
                ints[key] = value;
                Engine.Print("[prefs] " + key + " = " + value);
            }
        }

        public static void DeleteAll() => ints.Clear();
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => numbers.Next(min, max);
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        /// <summary>The keys the host holds during this frame.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("[log] " + message);
    }
}
