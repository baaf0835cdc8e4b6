// Stand-in for Unity's physics, plain: gravity and impulses on rigidbodies, sphere and axis-aligned
// box colliders, trigger and collision enter messages, and solid contacts that stop a body.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic) velocity = velocity + force / mass;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    /// <summary>
    /// Axis-aligned: centred on its object, whose turn it does not take.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// Moves the bodies, then meets each body's sphere with the other colliders. A new overlap
        /// sends the enter message to the scripts on both objects; a pair stays in contact while it
        /// overlaps, so a body resting on a collider is entered once.
        /// </summary>
        internal static void Step(float dt)
        {
            var bodies = Object.FindObjectsOfType<Rigidbody>();
            foreach (var rb in bodies.Where(b => !b.isKinematic))
            {
                if (rb.useGravity) rb.velocity = rb.velocity + gravity * dt;
                rb.position = rb.position + rb.velocity * dt;
            }
            var colliders = Object.FindObjectsOfType<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var rb in bodies)
                foreach (var a in rb.GetComponents<SphereCollider>())
                    foreach (var b in colliders)
                    {
                        if (b.gameObject == a.gameObject || !a.enabled || !b.enabled || !a.gameObject.activeInHierarchy
                            || !b.gameObject.activeInHierarchy || !Overlap(a, b, out var push)) continue;
                        now.Add((a, b));
                        bool trigger = a.isTrigger || b.isTrigger;
                        if (!trigger && !rb.isKinematic)
                        {
                            rb.position = rb.position + push;
                            var n = push.normalized;
                            float into = Vector3.Dot(rb.velocity, n);
                            if (into < 0)
                            {
                                var along = rb.velocity - n * into;
                                // A flat side also takes as much speed along it as it stopped, so a
                                // ball comes to rest on a net; off a sphere it rolls away.
                                rb.velocity = b is BoxCollider ? along * System.Math.Max(0, 1 + into / System.Math.Max(along.magnitude, 1e-5f)) : along;
                            }
                        }
                        if (contacts.Contains((a, b))) continue;
                        if (trigger)
                        {
                            Send(a.gameObject, "OnTriggerEnter", b);
                            Send(b.gameObject, "OnTriggerEnter", a);
                        }
                        else if (!rb.isKinematic)
                        {
                            Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                            Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                        }
                    }
            contacts = now;
        }

        static void Send(GameObject g, string message, object arg)
        {
            foreach (var m in g.GetComponents<MonoBehaviour>()) Engine.Send(m, message, arg);
        }

        /// <summary>
        /// Whether the sphere a touches b, and the move that takes it out of b.
        /// </summary>
        static bool Overlap(SphereCollider a, Collider b, out Vector3 push)
        {
            const float touch = 0.001f;
            var d = a.transform.position - b.transform.position;
            float r = a.radius;
            if (b is SphereCollider s)
            {
                float gap = d.magnitude - r - s.radius;
                push = (d.magnitude > 1e-5f ? d.normalized : Vector3.up) * System.Math.Max(0, -gap);
                return gap < touch;
            }
            var half = ((BoxCollider)b).size / 2;
            var outside = new Vector3(System.Math.Max(0, System.Math.Abs(d.x) - half.x), System.Math.Max(0, System.Math.Abs(d.y) - half.y), System.Math.Max(0, System.Math.Abs(d.z) - half.z));
            if (outside.magnitude > 1e-5f)
            {
                // Back to the signed offset from the nearest point of the box.
                var n = new Vector3(System.Math.Sign(d.x) * outside.x, System.Math.Sign(d.y) * outside.y, System.Math.Sign(d.z) * outside.z);
                push = n.normalized * System.Math.Max(0, r - n.magnitude);
                return n.magnitude - r < touch;
            }
            // The centre is inside the box: out along the shallower of x and y.
            float px = half.x + r - System.Math.Abs(d.x), py = half.y + r - System.Math.Abs(d.y);
            push = px < py ? new Vector3(System.Math.Sign(d.x) * px, 0) : new Vector3(0, d.y < 0 ? -py : py);
            return true;
        }
    }
}
