// Stand-in for the engine, not the engine: keys, time, console and quitting.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift, Q, E, Return
    }

    /// <summary>
    /// The keys held in this frame and in the one before, set by Engine.Frame.
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        /// <summary>
        /// "Horizontal": RightArrow minus LeftArrow.
        /// </summary>
        public static float GetAxisRaw(string axisName) => (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
    }

    /// <summary>
    /// A frame is 0.02 s of game time at timeScale 1.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime => 0.02f;
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Application
    {
        public static void Quit() => Engine.quitCalled = true;
    }
}
