// Stand-in for the Unity engine's 2D physics: bodies fall under gravity and land on solid boxes from
// above; boxes that meet a trigger send OnTriggerEnter2D and OnTriggerExit2D.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1;
        public bool simulated = true;

        public void AddForce(Vector2 force) => velocity += force * (Time.deltaTime / mass);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector2 Size => new Vector2(0, 0);
        internal Vector2 Min => (Vector2)transform.position + Size * -0.5f;
        internal Vector2 Max => (Vector2)transform.position + Size * 0.5f;
        internal Rigidbody2D Body => GetComponentInParent<Rigidbody2D>();

        internal bool Overlaps(Collider2D o) => Min.x < o.Max.x && o.Min.x < Max.x && Min.y < o.Max.y && o.Min.y < Max.y;
    }

    // An axis-aligned box of size world units, centred on its transform.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        /// <summary>
        /// The box ignores the transform's scale and rotation in this stub and has no offset,
        /// unlike Unity's BoxCollider2D.
        /// </summary>
        internal override Vector2 Size => size;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Colliders in play: active, enabled, and not on a body whose simulation is off.
        static List<Collider2D> Colliders() => GameObject.all.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider2D>())
            .Where(c => c.enabled && (c.Body is null || c.Body.simulated)).ToList();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (var c in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                float dx = point.x - Mathf.Clamp(point.x, c.Min.x, c.Max.x), dy = point.y - Mathf.Clamp(point.y, c.Min.y, c.Max.y);
                if (dx * dx + dy * dy <= radius * radius) return c;
            }
            return null;
        }

        internal static void Step()
        {
            var colliders = Colliders();
            float dt = Time.deltaTime;
            foreach (var body in colliders.Select(c => c.Body).Where(b => !(b is null)).Distinct().ToList())
            {
                var box = body.gameObject.GetComponent<Collider2D>();
                float before = box is null ? 0 : box.Min.y;
                body.velocity += gravity * (body.gravityScale * dt);
                body.transform.position += (Vector3)(body.velocity * dt);
                if (box is null || box.isTrigger) continue;
                bool resting = false;
                foreach (var solid in colliders.Where(s => !s.isTrigger && s.Body is null))
                    if (body.velocity.y <= 0 && box.Overlaps(solid) && before >= solid.Max.y - 0.001f)
                    {
                        body.transform.position += new Vector3(0, solid.Max.y - box.Min.y);
                        body.velocity.y = 0;
                        resting = true;
                    }
                // Friction of 0.4 x g slows the sideways speed of a body that rests on a solid.
                if (resting) body.velocity.x = MathF.Sign(body.velocity.x) * MathF.Max(0, MathF.Abs(body.velocity.x) - 0.4f * 9.81f * dt);
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Two trigger boxes with no Rigidbody2D at all still get trigger messages in
                    // this stub; Unity sends them only when at least one of the pair has a
                    // Rigidbody2D.
                    if ((a.isTrigger || b.isTrigger) && (a.Body is null || a.Body != b.Body) && a.Overlaps(b)) now.Add((a, b));
                }
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in touching.Except(now).ToList())
            {
                Engine.Send(a.gameObject, "OnTriggerExit2D", b);
                Engine.Send(b.gameObject, "OnTriggerExit2D", a);
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }
}
