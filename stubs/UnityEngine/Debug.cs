// Stand-in for the Unity engine: Debug, which logs to the console.
namespace UnityEngine;

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}
