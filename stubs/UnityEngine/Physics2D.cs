// Stand-in for the Unity engine: Physics2D's probe; a collider counts as a point at its object's position.
namespace UnityEngine;

public static class Physics2D
{
    public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask)
    {
        foreach (GameObject body in Host.world)
        {
            Collider2D collider = body.GetComponent<Collider2D>();
            float dx = body.transform.position.x - point.x, dy = body.transform.position.y - point.y;
            if (collider != null && collider.enabled && body.activeInHierarchy && (layerMask.value & 1 << body.layer) != 0 && dx * dx + dy * dy <= radius * radius)
            {
                return collider;
            }
        }
        return null;
    }
}
