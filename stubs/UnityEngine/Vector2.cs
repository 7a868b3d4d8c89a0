// Stand-in for the Unity engine: Vector2, a point or velocity in 2D.
namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}
