// Stand-in for UnityEngine.Input (Unity is not available here): the touches and keys of this frame,
// fed by the start (host/) or a test before each frame; the mouse follows the first touch, as on a phone.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public float maximumPossiblePressure { get; set; }
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static Vector3 mouse;

        /// <summary>The fingers on the screen for the coming frame. Not a Unity API.</summary>
        public static void SetTouches(params Touch[] touches)
        {
            current = touches;
            if (touches.Length > 0) mouse = touches[0].position;
        }

        /// <summary>Presses or releases a key (by Unity's name: "left", "space", "q") for the coming frame. Not a Unity API.</summary>
        public static void SetKey(string name, bool pressed)
        {
            if (pressed && held.Add(name)) down.Add(name);
            if (!pressed && held.Remove(name)) up.Add(name);
        }

        // Key presses and releases last one frame.
        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void ResetAll()
        {
            current = new Touch[0];
            held.Clear();
            EndFrame();
            mouse = Vector3.zero;
        }

        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static bool touchPressureSupported { get { return false; } }
        public static Vector3 mousePosition { get { return mouse; } }
        public static bool anyKey { get { return held.Count > 0 || current.Length > 0; } }
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetKeyUp(string name) { return up.Contains(name); }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static float dpi { get { return 400f; } }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        /// <summary>Where the game may keep files; the start sets it beside the save. Settable here only.</summary>
        public static string persistentDataPath = System.IO.Path.GetTempPath();

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
    }
}
