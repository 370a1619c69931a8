// Stand-in for the game engine: 2D physics, only as much as lets a run play. A body moves by its
// velocity under gravity, rests on or is stopped by solid boxes, and meets triggers; rays find
// box and circle colliders. Layers and the colliders' offsets are not modelled.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
        internal readonly HashSet<Collider2D> touching = new HashSet<Collider2D>();
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 Min
        {
            get { return (Vector2)transform.position - size * 0.5f; }
        }

        internal Vector2 Max
        {
            get { return (Vector2)transform.position + size * 0.5f; }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        /// <summary>
        /// Internal here, whereas in Unity RaycastHit2D.distance is public, so code outside this
        /// assembly can't read it.
        /// </summary>
        internal float distance;
    }

    public static class Physics2D
    {
        const float Gravity = -9.81f;
        const float Friction = 0.4f;

        static Collider2D[] Colliders()
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).ToArray();
        }

        /// <summary>Every box and circle collider that the segment from origin along direction
        /// (normalised) over distance crosses, the nearest first; one that holds the origin too.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, LayerMask layerMask)
        {
            Vector2 dir = direction * (1 / direction.magnitude);
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D collider in Colliders())
            {
                float? at = null;
                if (collider is BoxCollider2D box)
                {
                    at = RayBox(origin, dir, box.Min, box.Max);
                }
                else if (collider is CircleCollider2D circle)
                {
                    at = RayCircle(origin, dir, circle.transform.position, circle.radius);
                }
                if (at.HasValue && at.Value <= distance)
                {
                    hits.Add(new RaycastHit2D { collider = collider, distance = at.Value });
                }
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        static float? RayBox(Vector2 o, Vector2 d, Vector2 min, Vector2 max)
        {
            float near = 0, far = float.MaxValue;
            float[] origin = { o.x, o.y }, dir = { d.x, d.y }, lo = { min.x, min.y }, hi = { max.x, max.y };
            for (int i = 0; i < 2; i++)
            {
                if (dir[i] == 0)
                {
                    if (origin[i] < lo[i] || origin[i] > hi[i])
                    {
                        return null;
                    }
                    continue;
                }
                float t1 = (lo[i] - origin[i]) / dir[i], t2 = (hi[i] - origin[i]) / dir[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            return near <= far ? near : null;
        }

        static float? RayCircle(Vector2 o, Vector2 d, Vector2 center, float radius)
        {
            Vector2 m = o - center;
            float b = m.x * d.x + m.y * d.y, c = m.x * m.x + m.y * m.y - radius * radius;
            if (c <= 0)
            {
                return 0;
            }
            float disc = b * b - c;
            if (b > 0 || disc < 0)
            {
                return null;
            }
            return -b - (float)System.Math.Sqrt(disc);
        }

        /// <summary>One step: bodies fall and move, solid boxes push them out (the ground bears
        /// them with a little friction, a side stops them), then OnTriggerEnter2D for every
        /// trigger a body's collider starts to overlap.</summary>
        internal static void Simulate(float dt)
        {
            Collider2D[] colliders = Colliders();
            foreach (Rigidbody2D body in GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToArray())
            {
                // Only a CircleCollider2D on the body collides or triggers, so a body with just a
                // box collider falls through solid boxes here, unlike in Unity.
                CircleCollider2D own = body.GetComponent<CircleCollider2D>();
                if (!body.isKinematic)
                {
                    // Gravity is a fixed -9.81 on y with no gravity scale, whereas Unity uses
                    // Physics2D.gravity times each body's gravityScale.
                    body.velocity.y += Gravity * dt;
                    body.transform.position += (Vector3)(body.velocity * dt);
                    if (own != null && !own.isTrigger)
                    {
                        foreach (BoxCollider2D box in colliders.OfType<BoxCollider2D>().Where(b => !b.isTrigger))
                        {
                            PushOut(body, own, box, dt);
                        }
                    }
                }
                if (own == null)
                {
                    continue;
                }
                foreach (Collider2D other in colliders.Where(c => c.isTrigger && c.gameObject != body.gameObject))
                {
                    if (!Overlaps(own, other))
                    {
                        body.touching.Remove(other);
                    }
                    else if (body.touching.Add(other))
                    {
                        foreach (MonoBehaviour behaviour in body.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        {
                            // Only OnTriggerEnter2D, and only on the body's own behaviours; Unity
                            // also sends it to the trigger's object, and sends OnTriggerStay2D and
                            // OnTriggerExit2D too.
                            Host.Call(behaviour, "OnTriggerEnter2D", other);
                        }
                    }
                }
            }
        }

        static Vector2 Closest(Vector2 p, BoxCollider2D box)
        {
            Vector2 min = box.Min, max = box.Max;
            return new Vector2(System.Math.Clamp(p.x, min.x, max.x), System.Math.Clamp(p.y, min.y, max.y));
        }

        static bool Overlaps(CircleCollider2D circle, Collider2D other)
        {
            Vector2 center = circle.transform.position;
            if (other is BoxCollider2D box)
            {
                return (center - Closest(center, box)).magnitude < circle.radius;
            }
            return other is CircleCollider2D round
                && (center - (Vector2)round.transform.position).magnitude < circle.radius + round.radius;
        }

        static void PushOut(Rigidbody2D body, CircleCollider2D circle, BoxCollider2D box, float dt)
        {
            Vector2 center = circle.transform.position;
            Vector2 gap = center - Closest(center, box);
            float distance = gap.magnitude;
            if (distance >= circle.radius || distance == 0)
            {
                return;
            }
            Vector2 normal = gap * (1 / distance);
            body.transform.position += (Vector3)(normal * (circle.radius - distance));
            float into = body.velocity.x * normal.x + body.velocity.y * normal.y;
            if (into < 0)
            {
                body.velocity -= normal * into;
            }
            if (normal.y > 0.7f)
            {
                body.velocity.x -= body.velocity.x * Friction * dt;
            }
        }
    }
}
