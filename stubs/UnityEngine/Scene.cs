// Stand-in for the Unity engine: Scene, as SceneManager was asked for it.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name { get; internal set; }
    public int buildIndex { get; internal set; }
}
