// Stand-in for the Unity engine: Time, set by the host's frame.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime { get; internal set; }
}
