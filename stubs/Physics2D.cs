// Stand-in for Unity's engine (UnityEngine), not Unity itself: the little 2D physics that the
// game's scripts rely on (axis-aligned boxes, gravity, landing, box casts, trigger messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Vector3 min => center - size * 0.5f;
        public Vector3 max => center + size * 0.5f;
        internal bool Overlaps(Bounds other) =>
            min.x < other.max.x && max.x > other.min.x && min.y < other.max.y && max.y > other.min.y;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public override Bounds bounds => new Bounds { center = transform.position, size = size };
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static IEnumerable<Collider2D> Colliders() => PlayerLoop.objects.SelectMany(o => o.GetComponents<Collider2D>());

        /// <summary>The box swept along the direction over the distance; the angle is not used.</summary>
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            Vector2 end = origin + direction * distance;
            var swept = new Bounds { center = (origin + end) * 0.5f, size = new Vector3(size.x + Math.Abs(end.x - origin.x), size.y + Math.Abs(end.y - origin.y)) };
            // The hit is the first collider in scene-object order whose box meets the swept box,
            // not the nearest one along the direction as in Unity. The result carries only the
            // collider, with no point, normal or distance.
            return new RaycastHit2D
            {
                collider = Colliders().FirstOrDefault(c => c.gameObject.activeInHierarchy && (layerMask & 1 << c.gameObject.layer) != 0 && c.bounds.Overlaps(swept))
            };
        }

        internal static void Step(float deltaTime)
        {
            foreach (var body in PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody2D>()).ToArray())
            {
                var box = body.GetComponent<Collider2D>();
                body.velocity += gravity * (body.gravityScale * deltaTime);
                float bottom = box.bounds.min.y;
                body.transform.position += (Vector3)(body.velocity * deltaTime);
                // A falling body lands on top of the highest solid collider that it went into from above.
                var floor = body.velocity.y >= 0 ? null : Colliders()
                    .Where(c => c != box && !c.isTrigger && c.gameObject.activeInHierarchy && c.bounds.Overlaps(box.bounds) && c.bounds.max.y <= bottom + 0.001f)
                    .OrderByDescending(c => c.bounds.max.y).FirstOrDefault();
                if (floor != null)
                {
                    body.transform.position += new Vector3(0, floor.bounds.max.y - box.bounds.min.y);
                    body.velocity.y = 0;
                }
                foreach (var other in Colliders().ToArray())
                {
                    bool overlapping = other != box && (box.isTrigger || other.isTrigger) && other.gameObject.activeInHierarchy && other.bounds.Overlaps(box.bounds);
                    // Separation only drops the pair from touching. Unlike Unity, no
                    // OnTriggerExit2D or OnTriggerStay2D message is ever sent.
                    if (!overlapping) touching.Remove((box, other));
                    else if (touching.Add((box, other)))
                    {
                        other.gameObject.SendMessage("OnTriggerEnter2D", box);
                        box.gameObject.SendMessage("OnTriggerEnter2D", other);
                    }
                }
            }
        }
    }
}
