// Stand-in for the Unity engine: Transform, a place in the world and in the hierarchy.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    Vector3 localPosition;
    public Quaternion rotation;
    public Vector3 localScale = new Vector3(1f, 1f, 1f);
    public Transform parent { get; private set; }
    internal List<Transform> children = new List<Transform>();

    /// <summary>
    /// The world position: the parent's plus the local one scaled by the parent's localScale.
    /// </summary>
    public Vector3 position
    {
        get
        {
            if (parent == null)
            {
                return localPosition;
            }
            Vector3 o = parent.position, s = parent.localScale;
            return new Vector3(o.x + localPosition.x * s.x, o.y + localPosition.y * s.y, o.z + localPosition.z * s.z);
        }
        set
        {
            Vector3 o = parent?.position ?? new Vector3(), s = parent?.localScale ?? new Vector3(1f, 1f, 1f);
            localPosition = new Vector3((value.x - o.x) / s.x, (value.y - o.y) / s.y, (value.z - o.z) / s.z);
        }
    }

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    /// <summary>
    /// Keeps the world position.
    /// </summary>
    public void SetParent(Transform newParent)
    {
        Vector3 stays = position;
        parent?.children.Remove(this);
        parent = newParent;
        parent?.children.Add(this);
        position = stays;
    }

    internal void copyFrom(Transform source, Transform newParent)
    {
        parent = newParent;
        parent?.children.Add(this);
        localPosition = source.localPosition;
        localScale = source.localScale;
        rotation = source.rotation;
    }
}
