// Stand-in for Unity's standard assets: CrossPlatformInputManager, which on-screen buttons and sticks set.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput;

public static class CrossPlatformInputManager
{
    internal static HashSet<string> buttonsDown = new HashSet<string>();
    internal static Dictionary<string, float> axes = new Dictionary<string, float>();

    public static bool GetButtonDown(string name) => buttonsDown.Contains(name);

    public static float GetAxis(string name) => axes.GetValueOrDefault(name);

    /// <summary>
    /// Down until the end of this frame.
    /// </summary>
    public static void SetButtonDown(string name) => buttonsDown.Add(name);

    public static void SetAxis(string name, float value) => axes[name] = value;
}
