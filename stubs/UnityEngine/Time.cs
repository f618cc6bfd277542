// A stand-in for the game engine's Time, not the engine: each frame is one fixed step of 0.02 s.
namespace UnityEngine;

public static class Time
{
    internal static int frameCount;

    public static float deltaTime => 0.02f;

    public static float time => frameCount * deltaTime;
}
