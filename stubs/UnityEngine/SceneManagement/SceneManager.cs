// A stand-in for the game engine's SceneManager, not the engine: the host registers each scene by
// name with a method that builds it, as the engine's build settings list them.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    static readonly Dictionary<string, Action> scenes = new();
    static string pending;

    public static string ActiveSceneName { get; private set; }

    public static void Register(string sceneName, Action build)
    {
        scenes[sceneName] = build;
    }

    /// <summary>
    /// The switch happens at the start of the next frame.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        if (scenes.ContainsKey(sceneName))
        {
            pending = sceneName;
        }
        else
        {
            Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded: it is not registered.");
        }
    }

    internal static void LoadPending()
    {
        if (pending != null)
        {
            Engine.Remove(obj => !obj.kept);
            ActiveSceneName = pending;
            pending = null;
            scenes[ActiveSceneName]();
        }
    }
}
