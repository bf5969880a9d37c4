// Stands in for the Unity engine's 2D physics: bodies that fall and move by their velocity, and box overlaps that send
// OnCollisionEnter2D / OnTriggerEnter2D once per contact. No collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public sealed class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        internal float angularVelocity;

        // A force acts over one physics step, an impulse at once; kinematic bodies take neither.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (!isKinematic)
            {
                velocity = velocity + force * (Step(mode) / mass);
            }
        }

        /// <summary>
        /// The torque is divided by mass, where Unity divides it by the body's rotational inertia.
        /// </summary>
        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            if (!isKinematic)
            {
                angularVelocity += torque * Step(mode) / mass * Mathf.Rad2Deg;
            }
        }

        public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode = ForceMode2D.Force)
        {
            Vector3 center = transform.position;
            AddForce(force, mode);
            AddTorque((position.x - center.x) * force.y - (position.y - center.y) * force.x, mode);
        }

        static float Step(ForceMode2D mode) => mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime;

        internal bool moving => !isKinematic || velocity.x != 0 || velocity.y != 0;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        public bool isTrigger;
    }

    public sealed class BoxCollider2D : Collider2D
    {
    }

    // Counts as a box of its size.
    public sealed class PolygonCollider2D : Collider2D
    {
    }

    /// <summary>
    /// This joint holds nothing and constrains nothing, unlike Unity's hinge joint, which pins a
    /// body to an anchor.
    /// </summary>
    public sealed class HingeJoint2D : Behaviour
    {
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) => collider = other;

        public Collider2D collider { get; }

        public GameObject gameObject => collider.gameObject;

        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        const int maxSteps = 64;
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D a, Collider2D b) => ignored.Add(Pair(a, b));

        static (Collider2D, Collider2D) Pair(Collider2D a, Collider2D b) => a.id < b.id ? (a, b) : (b, a);

        struct Box
        {
            internal Collider2D collider;
            internal Rigidbody2D body;
            internal bool moving;
            internal float x, y, halfWidth, halfHeight;
        }

        // Gravity, then movement in steps short enough that the fastest body can't pass through the thinnest collider.
        internal static void Step(float deltaTime)
        {
            var bodies = new List<Rigidbody2D>();
            var colliders = new List<Collider2D>();
            foreach (Component c in Engine.components)
            {
                if (!c.destroyed && c.gameObject.activeInHierarchy)
                {
                    if (c is Rigidbody2D body)
                    {
                        bodies.Add(body);
                    }
                    else if (c is Collider2D collider && collider.enabled)
                    {
                        colliders.Add(collider);
                    }
                }
            }
            float fastest = 0;
            foreach (Rigidbody2D body in bodies)
            {
                if (!body.isKinematic)
                {
                    body.velocity.y -= 9.81f * body.gravityScale * deltaTime;
                }
                fastest = MathF.Max(fastest, body.velocity.magnitude * deltaTime);
            }
            float thinnest = 1f;
            foreach (Box box in Boxes(colliders))
            {
                thinnest = MathF.Min(thinnest, MathF.Max(MathF.Min(box.halfWidth, box.halfHeight), 0.01f));
            }
            int steps = Math.Clamp((int)MathF.Ceiling(fastest / thinnest), 1, maxSteps);
            float dt = deltaTime / steps;
            for (int s = 0; s < steps; s++)
            {
                foreach (Rigidbody2D body in bodies)
                {
                    if (body.moving && body.gameObject.activeInHierarchy)
                    {
                        body.transform.position += (Vector3)(body.velocity * dt);
                        if (body.angularVelocity != 0)
                        {
                            Quaternion turn = Quaternion.Euler(new Vector3(0, 0, body.angularVelocity * dt));
                            body.transform.rotation = Quaternion.Multiply(turn, body.transform.rotation);
                        }
                    }
                }
                Detect(colliders);
            }
        }

        static Box[] Boxes(List<Collider2D> colliders)
        {
            var boxes = new Box[colliders.Count];
            for (int i = 0; i < boxes.Length; i++)
            {
                Collider2D c = colliders[i];
                Vector3 position = c.transform.position;
                Vector3 scale = c.transform.lossyScale;
                boxes[i].collider = c;
                boxes[i].body = AttachedBody(c.transform);
                boxes[i].moving = boxes[i].body != null && boxes[i].body.moving;
                // The offset is added unscaled and the box keeps the world axes whatever the
                // rotation, while Unity's collider takes its offset scale and its turn from the
                // transform.
                boxes[i].x = position.x + c.offset.x;
                boxes[i].y = position.y + c.offset.y;
                boxes[i].halfWidth = MathF.Abs(c.size.x * scale.x) / 2;
                boxes[i].halfHeight = MathF.Abs(c.size.y * scale.y) / 2;
            }
            return boxes;
        }

        static Rigidbody2D AttachedBody(Transform t)
        {
            for (; t != null; t = t.parentTransform)
            {
                Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    return body;
                }
            }
            return null;
        }

        static void Detect(List<Collider2D> colliders)
        {
            colliders.RemoveAll(c => !c.enabled || !c.gameObject.activeInHierarchy || Engine.Doomed(c.transform));
            Box[] boxes = Boxes(colliders);
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = 0; boxes[i].moving && j < boxes.Length; j++)
                {
                    Box a = boxes[i];
                    Box b = boxes[j];
                    if ((b.moving && j <= i) || a.body == b.body
                        || MathF.Abs(a.x - b.x) >= a.halfWidth + b.halfWidth || MathF.Abs(a.y - b.y) >= a.halfHeight + b.halfHeight)
                    {
                        continue;
                    }
                    var pair = Pair(a.collider, b.collider);
                    if (!ignored.Contains(pair))
                    {
                        now.Add(pair);
                        if (!touching.Contains(pair))
                        {
                            entered.Add(pair);
                        }
                    }
                }
            }
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                Notify(a, b, trigger);
                Notify(b, a, trigger);
            }
        }

        static void Notify(Collider2D self, Collider2D other, bool trigger)
        {
            if (!self.destroyed && self.gameObject.activeInHierarchy)
            {
                string message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
                Engine.SendAll(self.gameObject, message, trigger ? other : new Collision2D(other));
            }
        }
    }
}
