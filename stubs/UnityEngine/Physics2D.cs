// Stand-in for the Unity engine (not Unity itself): 2D physics with axis-aligned boxes. Bodies fall, rest on the top of
// solid colliders and get trigger messages; raycasts find the nearest collider on the mask's layers, triggers included.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public Vector2 size = Vector2.one;
        public bool isTrigger;

        /// <summary>
        /// Position plus offset only, so rotation and scale are ignored; Unity's Collider2D.bounds
        /// covers the transformed shape.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 center = transform.position + (Vector3)offset, half = new Vector3(size.x / 2, size.y / 2, 0);
                return new Bounds { min = center - half, max = center + half };
            }
        }
    }

    public class BoxCollider2D : Collider2D { }

    /// <summary>
    /// A plain box here, while Unity's capsule has rounded ends.
    /// </summary>
    public class CapsuleCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f, gravityScale = 1f;

        /// <summary>
        /// Velocity changes at once; Unity applies a Force-mode force during the next physics step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) =>
            velocity += mode == ForceMode2D.Impulse ? force / mass : force * (Time.fixedDeltaTime / mass);
    }

    public enum ForceMode2D { Force, Impulse }

    public struct Bounds
    {
        public Vector3 min, max;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (var collider in Engine.All<Collider2D>())
            {
                if ((layerMask & (1 << collider.gameObject.layer)) == 0) continue;
                Bounds b = collider.bounds;
                float enter = 0, exit = distance;
                if (Slab(origin.x, direction.x, b.min.x, b.max.x, ref enter, ref exit)
                    && Slab(origin.y, direction.y, b.min.y, b.max.y, ref enter, ref exit) && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = collider;
                }
            }
            return hit;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (direction == 0) return origin >= min && origin <= max;
            float a = (min - origin) / direction, b = (max - origin) / direction;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
            return enter <= exit;
        }

        /// <summary>One fixed step: gravity, motion, landing on solids, then trigger exit and enter messages.</summary>
        internal static void Step()
        {
            var colliders = Engine.All<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var body in Engine.All<Rigidbody2D>())
            {
                var own = body.GetComponent<Collider2D>();
                float bottom = own.bounds.min.y;
                body.velocity += gravity * (body.gravityScale * Time.fixedDeltaTime);
                body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
                foreach (var other in colliders)
                {
                    if (other.gameObject == body.gameObject) continue;
                    Bounds a = own.bounds, b = other.bounds;
                    bool across = a.min.x < b.max.x && a.max.x > b.min.x;
                    // Only landing on a solid's top is resolved; unlike Unity, solids do not block
                    // bodies from the sides or below.
                    if (!other.isTrigger && across && body.velocity.y <= 0 && bottom >= b.max.y - 1e-3f && a.min.y < b.max.y)
                    {
                        body.transform.position += new Vector3(0, b.max.y - a.min.y, 0);
                        body.velocity = Vector2.zero;
                    }
                    else if ((own.isTrigger || other.isTrigger) && across && a.min.y < b.max.y && a.max.y > b.min.y)
                        now.Add((own, other));
                }
            }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b))) Message("OnTriggerExit2D", a, b);
            foreach (var (a, b) in now)
                if (!touching.Contains((a, b))) Message("OnTriggerEnter2D", a, b);
            touching = now;
        }

        static void Message(string message, Collider2D a, Collider2D b)
        {
            Engine.SendAll(a.gameObject, message, b);
            Engine.SendAll(b.gameObject, message, a);
        }
    }
}
