// A stand-in for the game engine's player loop and 2D physics, not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

/// <summary>
/// The host builds the scenes and calls RunFrame once a frame.
/// </summary>
public static class Engine
{
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<MonoBehaviour> added = new();
    internal static readonly List<GameObject> doomed = new();
    static List<(Collider2D body, Collider2D trigger)> touching = new();

    public static IEnumerable<GameObject> Objects => objects;

    /// <summary>
    /// Destroys every object, those kept across scene loads too, for a new run.
    /// </summary>
    public static void Reset()
    {
        Remove(obj => true);
        Application.HasQuit = false;
    }

    public static void RunFrame()
    {
        SceneManager.LoadPending();
        var arrived = added.Select(script => script.gameObject).ToList();
        added.Clear();
        Refresh(arrived);
        foreach (var script in Scripts().Where(script => script.live && !script.started))
        {
            script.started = true;
            Send(script, "Start");
        }
        Call("FixedUpdate");
        CheckTriggers();
        Call("Update");
        Remove(obj => doomed.Any(obj.IsUnder));
        doomed.Clear();
        Time.frameCount++;
        Input.pressed.Clear();
    }

    /// <summary>
    /// Gives OnEnable, after Awake the first time, to the scripts that have become active, and
    /// OnDisable to those that no longer are. Scripts added since the last frame wait for it.
    /// </summary>
    internal static void Refresh(List<GameObject> changed)
    {
        foreach (var script in changed.SelectMany(obj => obj.components).OfType<MonoBehaviour>().Except(added).ToList())
        {
            bool active = script.gameObject.activeInHierarchy;
            if (active && !script.awake)
            {
                script.awake = true;
                Send(script, "Awake");
            }
            if (active != script.live)
            {
                script.live = active;
                Send(script, active ? "OnEnable" : "OnDisable");
            }
        }
    }

    /// <summary>
    /// Calls a script's method by name, public or not; an exception is printed and the frame
    /// goes on.
    /// </summary>
    internal static void Send(MonoBehaviour script, string methodName, object value = null)
    {
        var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try
        {
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }
        catch (TargetInvocationException error)
        {
            Console.WriteLine(error.InnerException);
        }
    }

    internal static void Remove(Func<GameObject, bool> which)
    {
        var gone = objects.Where(which).ToList();
        gone.ForEach(obj => obj.destroyed = true);
        Refresh(gone);
        objects.RemoveAll(gone.Contains);
    }

    static List<MonoBehaviour> Scripts()
    {
        return objects.SelectMany(obj => obj.components).OfType<MonoBehaviour>().ToList();
    }

    static void Call(string methodName)
    {
        foreach (var script in Scripts().Where(script => script.live && script.started))
        {
            Send(script, methodName);
        }
    }

    /// <summary>
    /// An object with a Rigidbody2D and a collider touches a trigger collider while the two
    /// overlap along x. Each side hears of the other as the pair starts and stops touching.
    /// </summary>
    static void CheckTriggers()
    {
        var colliders = objects.Where(obj => obj.activeInHierarchy).Select(obj => obj.GetComponent<Collider2D>()).Where(collider => collider != null).ToList();
        var now = (from body in colliders
                   where body.GetComponent<Rigidbody2D>() != null
                   from trigger in colliders
                   where trigger.isTrigger && trigger != body
                       && Math.Abs(body.transform.position.x - trigger.transform.position.x) < (body.width + trigger.width) / 2
                   select (body, trigger)).ToList();
        touching.Except(now).ToList().ForEach(pair => Touch(pair, "OnTriggerExit2D"));
        now.Except(touching).ToList().ForEach(pair => Touch(pair, "OnTriggerEnter2D"));
        touching = now;
    }

    static void Touch((Collider2D body, Collider2D trigger) pair, string methodName)
    {
        pair.body.gameObject.SendMessage(methodName, pair.trigger);
        pair.trigger.gameObject.SendMessage(methodName, pair.body);
    }
}
