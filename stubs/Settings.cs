// Stand-in for the game engine (the host), not the engine: time, the input device that the host
// sets, the immediate GUI that the host clicks, and the screen, quality, application and saved
// settings, all kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame step times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        /// <summary>Scaled time since the scene began.</summary>
        public static float time => (float)Engine.time;
    }

    /// <summary>Named axes, buttons and keys, each a value that the host sets.</summary>
    public static class Input
    {
        static Dictionary<string, float> now = new Dictionary<string, float>(), before = new Dictionary<string, float>();

        public static void Set(string name, float value) { now[name] = value; }
        public static float GetAxis(string name) => now.TryGetValue(name, out var v) ? v : 0;
        static float Before(string name) => before.TryGetValue(name, out var v) ? v : 0;
        public static bool GetButton(string name) => GetAxis(name) != 0;
        /// <summary>True on the frame the value turns non-zero.</summary>
        public static bool GetButtonDown(string name) => GetButton(name) && Before(name) == 0;
        /// <summary>True on the frame the value returns to 0.</summary>
        public static bool GetButtonUp(string name) => !GetButton(name) && Before(name) != 0;
        public static bool GetKeyDown(string name) => GetButtonDown(name);

        internal static void EndFrame() { before = new Dictionary<string, float>(now); }

        internal static void Reset()
        {
            now.Clear();
            before.Clear();
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        internal bool Contains(Vector3 p) => p.x >= x && p.x <= x + width && p.y >= y && p.y <= y + height;
    }

    public class GUISkin : Object { }

    /// <summary>Controls drawn by OnGUI; the host clicks one screen point for one frame.</summary>
    public static class GUI
    {
        public static GUISkin skin;
        /// <summary>The texts of this frame's boxes and labels.</summary>
        public static readonly List<string> shown = new List<string>();
        internal static Vector3? click;

        public static void Click(float x, float y) { click = new Vector3(x, y, 0); }
        static bool Clicked(Rect r) => click.HasValue && r.Contains(click.Value);
        public static void Box(Rect position, string text) { shown.Add(text); }
        public static void Label(Rect position, string text) { shown.Add(text); }
        public static bool Button(Rect position, string text) => Clicked(position);
        public static bool Toggle(Rect position, bool value, string text) => Clicked(position) ? !value : value;

        /// <summary>The value at the click's x, when the click falls on it.</summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
            Clicked(position) ? leftValue + (click.Value.x - position.x) / position.width * (rightValue - leftValue) : value;
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool lockCursor;
        public static Resolution currentResolution => new Resolution { width = width, height = height };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }

    public static class QualitySettings
    {
        public static int vSyncCount, masterTextureLimit, antiAliasing;
        public static BlendWeights blendWeights = BlendWeights.FourBones;
    }

    public static class Application
    {
        /// <summary>The level last asked for; nothing is loaded.</summary>
        public static string loadedLevelName;
        public static void LoadLevel(string name) { loadedLevelName = name; }
        public static void Quit() { Engine.quit = true; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) { values[key] = value; }
    }
}
