// Stand-in for the Unity engine: LayerMask, one bit a layer.
namespace UnityEngine;

public struct LayerMask
{
    public int value;

    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}
