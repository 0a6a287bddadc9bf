// Plain stand-in for the Unity engine's API (written from the game's callers): Input.
// Nothing is pressed unless a host feeds input with SetKey / SetMouseButton / mousePosition / SetAxis / AddTouch
// between frames; "Down"/"Up" states last for the next frame (EngineLoop.Tick).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_down = new HashSet<KeyCode>(), s_up = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_pendingDown = new HashSet<KeyCode>(), s_pendingUp = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
        static readonly List<Touch> s_touches = new List<Touch>();   // typed input has no touches

        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        public static bool touchSupported { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool anyKeyDown => s_down.Count > 0;

        // ---- host side ----
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed) { if (s_held.Add(key)) s_pendingDown.Add(key); }
            else if (s_held.Remove(key)) s_pendingUp.Add(key);
        }
        internal static void BeginFrame()
        {
            s_down = s_pendingDown; s_pendingDown = new HashSet<KeyCode>();
            s_up = s_pendingUp; s_pendingUp = new HashSet<KeyCode>();
        }

        // ---- game side ----
        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        /// <summary>
        /// An axis name that has not been set gives 0 in this stub, while Unity throws an
        /// ArgumentException for an axis that is not set up in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) => s_axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static int touchCount => s_touches.Count;
        public static Touch GetTouch(int index) => s_touches[index];
        public static void ResetInputAxes() { s_axes.Clear(); s_held.Clear(); s_down.Clear(); s_up.Clear(); }
    }
}
