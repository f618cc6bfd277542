// A stand-in for the game engine's Component and Transform, not the engine.
namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public override string name
    {
        get => gameObject.name;
        set => gameObject.name = value;
    }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

/// <summary>
/// A child follows its parent's activity, not its position.
/// </summary>
public class Transform : Component
{
    public Vector3 position;
    public Transform parent;

    public void Translate(Vector3 translation)
    {
        position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
    }
}
