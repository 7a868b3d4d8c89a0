// Stand-in for the Unity engine: UnityEngine.Object, the base of scene objects and assets.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object exists) => exists != null && !exists.destroyed;

    /// <summary>
    /// Copies a GameObject, or a component's GameObject, with its children; references into the
    /// copied hierarchy are pointed at their copies.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object
    {
        GameObject source = original as GameObject ?? (original as Component).gameObject;
        Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
        copyTree(source, null, copies).transform.position = source.transform.position;
        foreach (Component component in copies.Values.OfType<Component>())
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.GetValue(component) is Object target && copies.TryGetValue(target, out Object copy))
                {
                    field.SetValue(component, copy);
                }
            }
        }
        return (T)copies[original];
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        T copy = Instantiate(original);
        Transform transform = (copy as GameObject)?.transform ?? (copy as Component).transform;
        transform.position = position;
        transform.rotation = rotation;
        return copy;
    }

    static GameObject copyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
    {
        // The copy keeps the source's name; Unity adds "(Clone)" to the copied root's name.
        GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
        copy.SetActive(source.activeSelf);
        copy.transform.copyFrom(source.transform, parent);
        copies[source] = copy;
        copies[source.transform] = copy.transform;
        foreach (Component component in source.components)
        {
            // This is a shallow member copy: arrays and lists stay shared with the original, and
            // private fields are copied too. Unity copies only serialized fields, each array or
            // list anew.
            Component componentCopy = (Component)component.MemberwiseClone();
            componentCopy.gameObject = copy;
            copy.components.Add(componentCopy);
            copies[component] = componentCopy;
        }
        source.transform.children.ForEach(child => copyTree(child.gameObject, copy.transform, copies));
        return copy;
    }

    /// <summary>
    /// Takes effect at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject obj) => Host.toDestroy.Add(obj);

    public static T FindObjectOfType<T>() where T : Component =>
        Host.world.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
}
