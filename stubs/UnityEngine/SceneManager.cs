// Stand-in for the Unity engine: SceneManager; with no scene files, it records the scene asked for.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    static Scene active;

    public static void LoadScene(string sceneName) => active = new Scene { name = sceneName, buildIndex = -1 };

    public static void LoadScene(int sceneBuildIndex) => active = new Scene { buildIndex = sceneBuildIndex };

    public static Scene GetActiveScene() => active;
}
