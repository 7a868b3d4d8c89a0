// Stand-in for the Unity engine: Input; there is no keyboard here, so nothing is pressed.
namespace UnityEngine;

public static class Input
{
    public static bool GetButtonDown(string buttonName) => false;
}
