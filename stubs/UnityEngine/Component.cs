// Stand-in for the Unity engine: Component, a part of a GameObject.
namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
}
