// A stand-in for the game engine's UI, not the engine: placeholders that hold what the scripts set.
namespace UnityEngine.UI;

public class Image : Component
{
    public Sprite sprite;
    public Color color;
}

public class InputField : Component
{
    public string text;
}
