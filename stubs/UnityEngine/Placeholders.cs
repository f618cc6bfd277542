// A stand-in for the game engine's small types, not the engine: placeholders for art, rendering
// and UI that hold what the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator *(Vector3 vector, float factor)
    {
        return new Vector3(vector.x * factor, vector.y * factor, vector.z * factor);
    }
}

public struct Color
{
    public float r, g, b, a;
}

public static class Mathf
{
    public static float Abs(float value)
    {
        return Math.Abs(value);
    }
}

public static class Random
{
    static readonly System.Random generator = new System.Random();

    public static int Range(int minimum, int maximum)
    {
        return generator.Next(minimum, maximum);
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

public static class Application
{
    public static bool HasQuit { get; internal set; }

    public static void Quit()
    {
        HasQuit = true;
    }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute
{
    public readonly Type type;

    /// <summary>
    /// Takes one type only; Unity's attribute also has overloads for two and three.
    /// </summary>
    public RequireComponent(Type type)
    {
        this.type = type;
    }
}

public class Sprite : Object
{
}

public class RuntimeAnimatorController : Object
{
}

public class Animator : Component
{
    readonly Dictionary<string, float> floats = new();
    public RuntimeAnimatorController runtimeAnimatorController;

    public void SetFloat(string parameter, float value)
    {
        floats[parameter] = value;
    }

    /// <summary>
    /// A parameter never set reads 0 here with no message; Unity logs a warning for a parameter the
    /// controller lacks.
    /// </summary>
    public float GetFloat(string parameter)
    {
        return floats.GetValueOrDefault(parameter);
    }
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class Rigidbody2D : Component
{
}

public class Canvas : Component
{
}

/// <summary>
/// The stand-in's 2D physics works on x alone, with a width along it.
/// </summary>
public class Collider2D : Component
{
    public bool isTrigger;
    public float width = 1;
}
