// Stand-in for the Unity engine: Rigidbody2D; velocities are kept as set, with no physics simulation.
namespace UnityEngine;

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float angularVelocity;
}
