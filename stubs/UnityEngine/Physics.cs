// A stand-in for the Unity engine: 2D colliders, the point test that a zero-length ray makes, and
// the orthographic camera that maps screen pixels to the world.
using System;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public abstract bool OverlapPoint(Vector2 point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        // The box is centred on the object's position plus the offset, both scaled with it.
        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 at = transform.position, scale = transform.localScale;
            return Math.Abs(point.x - at.x - offset.x * scale.x) <= Math.Abs(size.x * scale.x) / 2
                && Math.Abs(point.y - at.y - offset.y * scale.y) <= Math.Abs(size.y * scale.y) / 2;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only the zero direction is cast here, which makes the ray a test of the origin point.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = OverlapPoint(origin) };

        /// <summary>
        /// Of the live colliders that hold the point, the one drawn on top: the highest sorting
        /// order, then the one added last.
        /// </summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D top = null;
            int topOrder = int.MinValue;
            foreach (GameObject gameObject in Engine.objects)
            {
                Collider2D collider = gameObject.GetComponent<Collider2D>();
                int order = gameObject.GetComponent<SpriteRenderer>()?.sortingOrder ?? 0;
                if (collider != null && order >= topOrder && collider.OverlapPoint(point))
                {
                    top = collider;
                    topOrder = order;
                }
            }
            return top;
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;

        /// <summary>The live camera tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        float PixelsPerUnit => Screen.height / (2 * orthographicSize);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - Screen.width / 2f) / PixelsPerUnit, at.y + (position.y - Screen.height / 2f) / PixelsPerUnit, at.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 at = transform.position;
            return new Vector3(Screen.width / 2f + (position.x - at.x) * PixelsPerUnit, Screen.height / 2f + (position.y - at.y) * PixelsPerUnit, position.z - at.z);
        }
    }
}
