// Stand-in for UnityEngine.Input (Unity engine): mouse button state that tests set (SetMouseButton); no key is pressed and the pointer stays at the origin; no touch screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private const int Mouse0 = 323;
        private static readonly HashSet<int> held = new HashSet<int>();
        private static readonly Dictionary<int, int> pressFrame = new Dictionary<int, int>();

        static Input()
        {
            Engine.OnReset += () =>
            {
                held.Clear();
                pressFrame.Clear();
            };
        }

        /// <summary>Pointer position in pixels.</summary>
        public static Vector3 mousePosition { get; }

        /// <summary>Always 0: the console has no touch screen; the pointer is the mouse.</summary>
        public static int touchCount => 0;

        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");

        public static bool GetKeyDown(KeyCode key) => Down((int)key);

        public static bool GetMouseButton(int button) => held.Contains(Mouse0 + button);

        public static bool GetMouseButtonDown(int button) => Down(Mouse0 + button);

        /// <summary>Stand-in only: presses or releases a mouse button (0 = left/touch); GetMouseButtonDown is true until the next frame ends.</summary>
        public static void SetMouseButton(int button, bool pressed) => Set(Mouse0 + button, pressed);

        private static void Set(int code, bool pressed)
        {
            if (pressed && held.Add(code))
            {
                pressFrame[code] = Engine.FrameCount + 1;
            }
            else if (!pressed)
            {
                held.Remove(code);
            }
        }

        private static bool Down(int code) => pressFrame.TryGetValue(code, out int frame) && Engine.FrameCount <= frame;
    }
}
