// Stand-in for the Unity engine's Input: keys, mouse buttons, mouse position, axes and touches,
// fed by the host through the stand-in's own setters (SetKey, SetMouseButton, mousePosition,
// SetTouches) before it runs a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        I, M, O, P, U
    }

    // Began is 0, so a Touch never assigned is in phase Began, as in the engine.
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static readonly bool[] buttonHeld = new bool[3], buttonPressed = new bool[3], buttonReleased = new bool[3];
        static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        // Keys by name: "1" is the digit key, other names as the KeyCode ("escape", "m").
        public static bool GetKey(string name) => GetKey(name.Length == 1 && char.IsDigit(name[0])
            ? KeyCode.Alpha0 + (name[0] - '0') : Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);

        public static bool GetMouseButton(int button) => buttonHeld[button];
        public static bool GetMouseButtonDown(int button) => buttonPressed[button];
        public static bool GetMouseButtonUp(int button) => buttonReleased[button];

        // "Horizontal" from the left and right arrows, "Vertical" from down and up: -1, 0 or 1.
        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal")
                return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
            if (axisName == "Vertical")
                return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
            throw new ArgumentException("Input Axis " + axisName + " is not setup.");
        }

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        // Host: a key goes down (pressed this frame) or up (released this frame).
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && held.Add(key))
                pressed.Add(key);
            else if (!down && held.Remove(key))
                released.Add(key);
        }

        // Host: mouse button 0 (left), 1 (right) or 2 (middle) goes down or up.
        public static void SetMouseButton(int button, bool down)
        {
            if (down && !buttonHeld[button])
                buttonPressed[button] = true;
            else if (!down && buttonHeld[button])
                buttonReleased[button] = true;
            buttonHeld[button] = down;
        }

        // Host: the touches on the screen from now on.
        public static void SetTouches(params Touch[] current) => touches = current;

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
            Array.Clear(buttonPressed);
            Array.Clear(buttonReleased);
        }

        internal static void Reset()
        {
            EndFrame();
            held.Clear();
            Array.Clear(buttonHeld);
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }
}
