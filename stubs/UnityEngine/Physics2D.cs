/*
 * Stand-in for the engine's 2D physics, as far as the input raycast needs it: a collider is a box
 * around its object's position, and a raycast with no direction hits the first active collider,
 * in creation order, that holds the point on one of the mask's layers.
 */
namespace UnityEngine
{
    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public Transform transform => collider == null ? null : collider.transform;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            foreach (var box in Object.FindObjectsOfType<BoxCollider2D>())
            {
                var at = box.transform.position;
                if ((layerMask & 1 << box.gameObject.layer) != 0
                    && Mathf.Abs(origin.x - at.x) <= box.size.x / 2 && Mathf.Abs(origin.y - at.y) <= box.size.y / 2)
                {
                    return new RaycastHit2D { collider = box };
                }
            }
            return new RaycastHit2D();
        }
    }
}
