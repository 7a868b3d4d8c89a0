// Stand-in for the Unity engine: Vector3, a point or direction in 3D.
namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}
