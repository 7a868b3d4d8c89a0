// Stand-in for the Unity engine: Collider2D, what triggers and Physics2D find.
namespace UnityEngine;

public class Collider2D : Behaviour
{
}
