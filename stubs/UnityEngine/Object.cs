// A stand-in for the game engine's UnityEngine.Object, not the engine.
namespace UnityEngine;

#pragma warning disable CS0660, CS0661
public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }

    /// <summary>
    /// Takes effect at the end of the frame, with the object's children.
    /// </summary>
    public static void Destroy(GameObject obj)
    {
        Engine.doomed.Add(obj);
    }

    public static void DontDestroyOnLoad(GameObject obj)
    {
        obj.kept = true;
    }

    /// <summary>
    /// A destroyed object, or a component of one, equals null, as in the engine.
    /// </summary>
    public static bool operator ==(Object a, Object b)
    {
        return (Gone(a) && Gone(b)) || ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }

    static bool Gone(Object obj)
    {
        return obj is null || (obj is Component component ? component.gameObject : obj).destroyed;
    }
}
