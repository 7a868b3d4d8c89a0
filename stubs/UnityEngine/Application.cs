// Stand-in for the Unity engine: Application; Quit says so and raises quitting.
namespace UnityEngine;

public static class Application
{
    public static event System.Action quitting;

    public static void Quit()
    {
        System.Console.WriteLine("Application.Quit");
        quitting?.Invoke();
    }
}
