// A stand-in for the game engine's Input, not the engine: the host holds the axis and presses keys.
using System.Collections.Generic;

namespace UnityEngine;

public enum KeyCode
{
    Space,
    Tab
}

public static class Input
{
    /// <summary>
    /// The value that the host holds on the Horizontal axis: -1, 0 or 1.
    /// </summary>
    public static float horizontal;
    internal static readonly HashSet<KeyCode> pressed = new();

    public static float GetAxis(string axisName)
    {
        return axisName == "Horizontal" ? horizontal : 0;
    }

    /// <summary>
    /// True in the one frame after the host pressed the key.
    /// </summary>
    public static bool GetKeyDown(KeyCode key)
    {
        return pressed.Contains(key);
    }

    public static void Press(KeyCode key)
    {
        pressed.Add(key);
    }
}
