// A stand-in for the game engine's MonoBehaviour, not the engine.
namespace UnityEngine;

/// <summary>
/// The Engine class sends scripts their messages by name.
/// </summary>
public class MonoBehaviour : Component
{
    internal bool awake, live, started;
}
