// Stand-in for the Unity engine: UnityEngine.UI.Text, a label's text, with no rendering.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
