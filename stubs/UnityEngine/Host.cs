// Stand-in for the Unity engine: the host's own part, its world and its frame, which Unity runs itself.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine;

public static class Host
{
    internal static List<GameObject> world = new List<GameObject>();
    internal static List<GameObject> toDestroy = new List<GameObject>();
    static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
    static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    /// <summary>
    /// One frame: every Awake due (those an Awake makes too), then every Start due, then Update;
    /// then the frame's Destroys take effect and button-downs are cleared.
    /// </summary>
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        while (behaviours().Any(b => !awoken.Contains(b)))
        {
            run("Awake", b => awoken.Add(b));
        }
        run("Start", b => b.enabled && started.Add(b));
        run("Update", b => b.enabled && started.Contains(b));
        toDestroy.ForEach(gone => gone.transform.SetParent(null));
        toDestroy.ForEach(destroy);
        toDestroy.Clear();
        CrossPlatformInputManager.buttonsDown.Clear();
    }

    /// <summary>
    /// Empties the world, the input and the saved prefs.
    /// </summary>
    public static void Reset()
    {
        world.Clear();
        toDestroy.Clear();
        awoken.Clear();
        started.Clear();
        CrossPlatformInputManager.buttonsDown.Clear();
        CrossPlatformInputManager.axes.Clear();
        PlayerPrefs.saved.Clear();
    }

    static void run(string methodName, System.Func<MonoBehaviour, bool> due)
    {
        foreach (MonoBehaviour behaviour in behaviours())
        {
            if (behaviour.gameObject.activeInHierarchy && due(behaviour))
            {
                call(behaviour, methodName, null);
            }
        }
    }

    /// <summary>
    /// Calls a method found by name, private ones too, as Unity does.
    /// </summary>
    internal static void call(Component target, string methodName, object value)
    {
        MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 1 ? new[] { value } : null, null);
    }

    static List<MonoBehaviour> behaviours() => world.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    static void destroy(GameObject gone)
    {
        gone.destroyed = true;
        gone.components.ForEach(c => c.destroyed = true);
        world.Remove(gone);
        gone.transform.children.ForEach(child => destroy(child.gameObject));
    }
}
