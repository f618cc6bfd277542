// A stand-in for the game engine's GameObject, not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal bool kept;
    public string tag;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform { get; }

    public bool activeSelf { get; private set; } = true;

    public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(obj => obj.activeInHierarchy && obj.name == name);
    }

    /// <summary>
    /// A tag that no object carries gives null here, with no check that the tag exists; Unity
    /// throws for a tag that is not defined.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag)
    {
        return Engine.objects.FirstOrDefault(obj => obj.activeInHierarchy && obj.tag == tag);
    }

    /// <summary>
    /// A script's Awake and OnEnable wait for the next frame, so that its fields are set first.
    /// </summary>
    public T AddComponent<T>() where T : Component
    {
        return (T)AddComponent(typeof(T));
    }

    Component AddComponent(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
        {
            if (!components.Any(required.type.IsInstanceOfType))
            {
                AddComponent(required.type);
            }
        }
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        if (component is MonoBehaviour script)
        {
            Engine.added.Add(script);
        }
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
        Engine.Refresh(Engine.objects.Where(obj => obj.IsUnder(this)).ToList());
    }

    /// <summary>
    /// A method that no script has is skipped silently here, where Unity logs an error by default.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var script in components.OfType<MonoBehaviour>().ToList())
        {
            Engine.Send(script, methodName, value);
        }
    }

    internal bool IsUnder(GameObject root)
    {
        return ReferenceEquals(this, root) || (!(transform.parent is null) && transform.parent.gameObject.IsUnder(root));
    }
}
