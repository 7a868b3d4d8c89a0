// Stand-in for the Unity engine: GameObject, which holds components and takes messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Host.world.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>() where T : Component =>
        GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Calls the method of that name on each component that has one, as the engine delivers triggers.
    /// </summary>
    public void SendMessage(string methodName, object value = null) => components.ToList().ForEach(c => Host.call(c, methodName, value));
}
