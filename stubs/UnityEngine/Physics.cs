// A plain stand-in for the Unity engine, not the engine: 2D physics with axis-aligned boxes only
// (a circle or capsule uses its size too), gravity, drag, landing on solid boxes, triggers and
// raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float gravityScale = 1;

        // Mass 1: a force acts over one step, an impulse at once.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D { }

    public class CapsuleCollider2D : Collider2D { }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// The first enabled collider on a layer in the mask that the segment crosses; a start
        /// inside a box hits.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            foreach (var c in Engine.Live<Collider2D>())
                if ((layerMask & 1 << c.gameObject.layer) != 0 && Crosses(c, origin, direction, distance))
                    return new RaycastHit2D { collider = c };
            return new RaycastHit2D();
        }

        static bool Crosses(Collider2D c, Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 centre = c.transform.position;
            float from = 0, to = distance;
            for (int i = 0; i < 2; i++)
            {
                float low = centre[i] - c.size[i] / 2 - origin[i], high = low + c.size[i];
                if (direction[i] == 0 && (low > 0 || high < 0))
                    return false;
                if (direction[i] != 0)
                {
                    from = Math.Max(from, Math.Min(low / direction[i], high / direction[i]));
                    to = Math.Min(to, Math.Max(low / direction[i], high / direction[i]));
                }
            }
            return from <= to;
        }

        // How deep two boxes overlap along one axis; positive when they do.
        static float Depth(Collider2D a, Collider2D b, int axis)
        {
            Vector2 pa = a.transform.position, pb = b.transform.position;
            return (a.size[axis] + b.size[axis]) / 2 - Math.Abs(pa[axis] - pb[axis]);
        }

        /// <summary>
        /// Moves the bodies, pushes them out of solid boxes, then tells trigger pairs that ended
        /// (OnTriggerExit2D) and then those that began (OnTriggerEnter2D), both sides of each.
        /// </summary>
        internal static void Step()
        {
            var colliders = Engine.Live<Collider2D>();
            foreach (var body in Engine.Live<Rigidbody2D>())
            {
                body.velocity += new Vector2(0, -9.81f) * body.gravityScale * Time.deltaTime;
                body.velocity *= 1 / (1 + body.drag * Time.deltaTime);
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                foreach (var a in colliders.Where(c => c.gameObject == body.gameObject && !c.isTrigger))
                    foreach (var b in colliders.Where(c => c.gameObject != body.gameObject && !c.isTrigger))
                    {
                        float dx = Depth(a, b, 0), dy = Depth(a, b, 1);
                        if (dx <= 0 || dy <= 0)
                            continue;
                        // Out along the shallower axis, and that part of the velocity stops.
                        Vector3 pa = a.transform.position, pb = b.transform.position;
                        if (dx < dy)
                        {
                            body.transform.position.x += Math.Sign(pa.x - pb.x) * dx;
                            body.velocity.x = 0;
                        }
                        else
                        {
                            body.transform.position.y += Math.Sign(pa.y - pb.y) * dy;
                            body.velocity.y = 0;
                        }
                    }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in colliders.Where(c => c.GetComponent<Rigidbody2D>() != null))
                foreach (var b in colliders)
                    if (b.gameObject != a.gameObject && (a.isTrigger || b.isTrigger) && Depth(a, b, 0) > 0 && Depth(a, b, 1) > 0)
                        now.Add((a, b));
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)))
                Tell(a, b, "OnTriggerExit2D");
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)))
                Tell(a, b, "OnTriggerEnter2D");
            touching = now;
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            if (a.gameObject)
                a.gameObject.Send(message, b);
            if (b.gameObject)
                b.gameObject.Send(message, a);
        }
    }
}
