// Stand-in for the Unity engine's input (Input, KeyCode, Cursor). Not a device: the host presses
// keys and sets axes (host-side: Press, Hold, SetAxis).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space, Tab, Escape, LeftShift, Alpha1, Alpha2, Alpha3, E, Q, R, Mouse0, Mouse1, Mouse2
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> toHold = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Host-side: the key goes down on the next frame and up after it.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        /// <summary>Host-side: the key goes down on the next frame and stays held until released.</summary>
        public static void Hold(KeyCode key, bool hold)
        {
            if (hold) toHold.Add(key);
            else held.Remove(key);
        }

        /// <summary>Host-side: the value GetAxis and GetAxisRaw give for that axis.</summary>
        public static void SetAxis(string axis, float value) => axes[axis] = value;

        internal static void BeginFrame()
        {
            down.Clear();
            foreach (KeyCode k in pressed) if (held.Add(k)) down.Add(k);
            foreach (KeyCode k in toHold) if (held.Add(k)) down.Add(k);
            toHold.Clear();
        }

        internal static void EndFrame()
        {
            foreach (KeyCode k in pressed) held.Remove(k);
            pressed.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            pressed.Clear();
            toHold.Clear();
            axes.Clear();
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKey(string name) => name == "left shift" && held.Contains(KeyCode.LeftShift);

        public static bool GetButtonDown(string button) => button == "Jump" && down.Contains(KeyCode.Space);

        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);

        public static float GetAxis(string axis) => axes.TryGetValue(axis, out float v) ? v : 0f;

        public static float GetAxisRaw(string axis) => GetAxis(axis);
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }
}
