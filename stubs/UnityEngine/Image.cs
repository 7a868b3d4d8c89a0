// Stand-in for the Unity engine: UnityEngine.UI.Image, the sprite it shows, with no rendering.
namespace UnityEngine.UI;

public class Image : Component
{
    public Sprite sprite;
}
