// Stand-in for Unity's engine, written for these scripts: not Unity's code.
// Bodies fall and land on what lies under them; boxes that touch get enter and exit messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float angularVelocity;
        public float mass = 1;

        public void AddForce(Vector2 force) => velocity = velocity + force * (Time.fixedDeltaTime / mass);

        /// <summary>
        /// Sets the rotation at once, where Unity applies it during the next physics step.
        /// </summary>
        public void MoveRotation(float angle) => transform.rotation = Quaternion.Euler(0, 0, angle);
    }

    // The base of all colliders; each is a box centred on its transform.
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal abstract Vector2 extent { get; }
        internal Vector2 min => (Vector2)transform.position + extent * -0.5f;
        internal Vector2 max => (Vector2)transform.position + extent * 0.5f;

        /// <summary>
        /// Boxes stay axis-aligned whatever the object's rotation, unlike Unity, which turns a
        /// collider with its transform. Touching also counts a gap of up to 1e-4.
        /// </summary>
        internal bool Touches(Collider2D other) =>
            min.x <= other.max.x + 1e-4f && other.min.x <= max.x + 1e-4f && min.y <= other.max.y + 1e-4f && other.min.y <= max.y + 1e-4f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 extent => size;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider.transform;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        const float gravity = -9.81f;
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Engine.Live<Collider2D>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && Distance(c, point) <= radius).ToArray();

        static float Distance(Collider2D box, Vector2 point)
        {
            float dx = point.x - Math.Clamp(point.x, box.min.x, box.max.x);
            float dy = point.y - Math.Clamp(point.y, box.min.y, box.max.y);
            return MathF.Sqrt(dx * dx + dy * dy);
        }

        // The nearest box that the ray meets.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (Collider2D box in Engine.Live<Collider2D>())
            {
                var (enterX, exitX) = Entry(origin.x, direction.x, box.min.x, box.max.x);
                var (enterY, exitY) = Entry(origin.y, direction.y, box.min.y, box.max.y);
                float enter = Math.Max(enterX, enterY);
                if (enter <= Math.Min(exitX, exitY) && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = box;
                }
            }
            return hit;
        }

        // Where along the ray it is inside the slab from min to max, on one axis.
        static (float enter, float exit) Entry(float origin, float direction, float min, float max)
        {
            if (direction == 0)
            {
                return origin >= min && origin <= max ? (0, float.MaxValue) : (float.MaxValue, 0);
            }
            float a = (min - origin) / direction;
            float b = (max - origin) / direction;
            return (Math.Max(Math.Min(a, b), 0), Math.Max(a, b));
        }

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>().ToList())
            {
                Transform transform = body.transform;
                float startY = transform.position.y;
                body.velocity.y += gravity * body.gravityScale * dt;
                transform.position += (Vector3)(body.velocity * dt);
                transform.Rotate(0, 0, body.angularVelocity * dt);
                Collider2D box = body.GetComponent<Collider2D>();
                // Only a downward move is stopped, by landing on a solid box that was below.
                // Sideways and upward moves pass through solid boxes here, unlike Unity, which
                // resolves contact on every side.
                if (box == null || box.isTrigger || transform.position.y >= startY)
                {
                    continue;
                }
                Collider2D[] below = Engine.Live<Collider2D>().Where(c => c.gameObject != body.gameObject && !c.isTrigger && c.max.y <= startY && c.Touches(box)).ToArray();
                if (below.Length > 0)
                {
                    transform.position = new Vector3(transform.position.x, below.Max(c => c.max.y) + box.extent.y / 2, transform.position.z);
                    body.velocity.y = 0;
                }
            }

            List<Collider2D> boxes = Engine.Live<Collider2D>().ToList();
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Touches(b))
                    {
                        touching.Add((a, b));
                    }
                }
            }
            foreach (var (a, b) in touching.Except(contacts).ToList())
            {
                Contact(a, b, "Enter");
            }
            foreach (var (a, b) in contacts.Except(touching).ToList())
            {
                Contact(a, b, "Exit");
            }
            contacts = touching;
        }

        static void Contact(Collider2D a, Collider2D b, string stage)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Engine.Send(a.gameObject, "OnTrigger" + stage + "2D", b);
                Engine.Send(b.gameObject, "OnTrigger" + stage + "2D", a);
            }
            else
            {
                Engine.Send(a.gameObject, "OnCollision" + stage + "2D", new Collision2D { gameObject = b.gameObject });
                Engine.Send(b.gameObject, "OnCollision" + stage + "2D", new Collision2D { gameObject = a.gameObject });
            }
        }
    }
}
