// A stand-in for the game engine's audio, not the engine: clips are silent and only take their time.
using System;

namespace UnityEngine;

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Component
{
    public AudioClip clip;
    float end;

    /// <summary>
    /// True from Play until the clip's length of game time has passed, or Stop.
    /// </summary>
    public bool isPlaying => Time.time < end;

    public void Play()
    {
        end = Time.time + clip.length;
        Console.WriteLine("plays " + clip.name);
    }

    public void Stop()
    {
        end = 0;
        Console.WriteLine("stops " + clip.name);
    }
}
