// Stand-in for the Unity engine (UnityEngine core module): value types and engine-wide settings.
// Plain stand-in: it keeps the values the game sets and gives them back; nothing is drawn.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Value types and static engine settings that keep whatever the game sets and give it back;
    /// unlike Unity, == on this Vector3 compares exact components, where Unity's counts nearly
    /// equal vectors as equal.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && v == this; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public override string ToString() { return string.Format("({0:0.0#}, {1:0.0#}, {2:0.0#})", x, y, z); }
    }

    /// <summary>Kept as Euler angles: nothing here turns vectors.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; set; }
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
        public override string ToString() { return eulerAngles.ToString(); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
        /// <summary>
        /// Unity's Color == allows tiny differences; here every component must match exactly.
        /// </summary>
        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object o) { return o is Color c && c == this; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
        public override string ToString()
        {
            // Unity's ToString always prints RGBA numbers; this stub prints a name for the four
            // colours below.
            if (this == white) return "white";
            if (this == red) return "red";
            if (this == green) return "green";
            if (this == black) return "black";
            return string.Format("RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a);
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    }

    public static class Random
    {
        static System.Random generator = new System.Random(1);
        public static void InitState(int seed) { generator = new System.Random(seed); }
        /// <summary>
        /// This float Range never returns maxInclusive, since NextDouble stays below 1; Unity's can
        /// return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive); }
        public static int Range(int minInclusive, int maxExclusive) { return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive); }
    }

    public static class Time
    {
        /// <summary>Scaled seconds of the last frame (the frame's length times timeScale).</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        /// <summary>Scaled seconds since the start.</summary>
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>Where Log lines go; the console unless the host says otherwise.</summary>
        public static Action<string> output = Console.WriteLine;
        /// <summary>Where exceptions go; standard error unless the host says otherwise.</summary>
        public static Action<Exception> exceptionOutput = e => Console.Error.WriteLine(e);
        public static void Log(object message) { output(message == null ? "Null" : message.ToString()); }
        public static void LogException(Exception exception) { exceptionOutput(exception); }
    }

    public static class QualitySettings
    {
        public static float shadowDistance { get; set; } = 150f;
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }

    public static class Screen
    {
        /// <summary>The device's resolution; the host may set it.</summary>
        public static Resolution currentResolution { get; set; } = new Resolution { width = 1920, height = 1080 };
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        /// <summary>
        /// The fullscreen argument is ignored here; Unity applies it.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }
}
