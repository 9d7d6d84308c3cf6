// Stand-in for the game engine (the host), not the engine: bodies that take gravity and forces
// into their velocity and their velocity into their position, axis-aligned box colliders, rays,
// and the trigger and collision messages. There is no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity, angularVelocity;
        public bool isKinematic;
        public float sleepVelocity = 0.14f, sleepAngularVelocity = 0.14f;
        Vector3 force, torque;
        bool sleeping;

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            sleeping = false;
            if (mode == ForceMode.Impulse)
                velocity += f / mass;
            else
                force += f;
        }

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        public void AddRelativeForce(Vector3 f) => AddForce(transform.rotation * f);
        public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * new Vector3(x, y, z), mode);

        public void AddTorque(float x, float y, float z)
        {
            sleeping = false;
            torque += new Vector3(x, y, z);
        }

        public void AddForceAtPosition(Vector3 f, Vector3 position)
        {
            AddForce(f);
            torque += Vector3.Cross(position - transform.position, f);
        }

        public bool IsSleeping() => sleeping;
        public void WakeUp() { sleeping = false; }

        internal void Step(float dt)
        {
            if (!isKinematic && !sleeping)
            {
                // Torque is divided by mass here, and angular velocity never turns the transform.
                // Unity instead uses the body's inertia tensor and rotates the body, whereas in
                // this stub only code that sets the rotation turns it.
                velocity += (Physics.gravity + force / mass) * dt;
                angularVelocity += torque / mass * dt;
                transform.position += velocity * dt;
                // A body sleeps after a single step below both thresholds, and only the Add
                // methods or WakeUp end that sleep. Assigning velocity does not wake the body
                // here, unlike Unity, where setting velocity wakes it.
                sleeping = velocity.magnitude < sleepVelocity && angularVelocity.magnitude < sleepAngularVelocity;
            }
            force = torque = Vector3.zero;
        }
    }

    /// <summary>An axis-aligned box at the transform's position, sized by its lossyScale.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t; t = t.parent)
                    if (t.rigidbody)
                        return t.rigidbody;
                return null;
            }
        }

        Vector3 half
        {
            get
            {
                var s = transform.lossyScale;
                return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
            }
        }

        internal Vector3 min => transform.position - half;
        internal Vector3 max => transform.position + half;
    }

    public class Collision
    {
        internal Collision(GameObject gameObject, Vector3 relativeVelocity)
        {
            this.gameObject = gameObject;
            this.relativeVelocity = relativeVelocity;
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Vector3 relativeVelocity { get; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            gravity = new Vector3(0, -9.81f, 0);
            touching.Clear();
        }

        static IEnumerable<Collider> Colliders() => Engine.Live<Collider>().Where(c => c.enabled);

        /// <summary>The nearest collider along the ray within distance, leaving out any that the ray
        /// starts inside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            hit = default;
            var d = direction.normalized;
            foreach (var c in Colliders())
            {
                Vector3 lo = c.min, hi = c.max;
                float near = 0, far = distance;
                bool inside = true;
                for (int k = 0; k < 3 && near <= far; k++)
                {
                    inside &= origin[k] > lo[k] && origin[k] < hi[k];
                    if (Math.Abs(d[k]) < 1e-9)
                    {
                        if (origin[k] < lo[k] || origin[k] > hi[k])
                            far = -1;
                        continue;
                    }
                    float t1 = (lo[k] - origin[k]) / d[k], t2 = (hi[k] - origin[k]) / d[k];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far)
                {
                    hit = new RaycastHit { collider = c };
                    distance = near;
                }
            }
            return hit.collider;
        }

        public static Collider[] OverlapSphere(Vector3 center, float radius) =>
            Colliders().Where(c =>
            {
                Vector3 lo = c.min, hi = c.max;
                var nearest = new Vector3(Mathf.Clamp(center.x, lo.x, hi.x), Mathf.Clamp(center.y, lo.y, hi.y), Mathf.Clamp(center.z, lo.z, hi.z));
                return (nearest - center).magnitude <= radius;
            }).ToArray();

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 alo = a.min, ahi = a.max, blo = b.min, bhi = b.max;
            for (int k = 0; k < 3; k++)
                if (ahi[k] <= blo[k] || bhi[k] <= alo[k])
                    return false;
            return true;
        }

        /// <summary>Moves the bodies, then sends Enter, Stay and Exit for each pair of overlapping
        /// colliders with a rigidbody on at least one side.</summary>
        internal static void Step(float dt)
        {
            foreach (var body in Engine.Live<Rigidbody>())
                body.Step(dt);
            var all = Colliders().ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if (all[i].attachedRigidbody != all[j].attachedRigidbody && Overlap(all[i], all[j]))
                        now.Add((all[i], all[j]));
            foreach (var pair in now)
                Contact(pair, touching.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in touching)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2)
                    Contact(pair, "Exit");
            touching = now;
        }

        static void Contact((Collider a, Collider b) pair, string phase)
        {
            if (pair.a.isTrigger || pair.b.isTrigger)
            {
                Tell(pair.a, "OnTrigger" + phase, pair.b);
                Tell(pair.b, "OnTrigger" + phase, pair.a);
                return;
            }
            var relative = Velocity(pair.a) - Velocity(pair.b);
            Tell(pair.a, "OnCollision" + phase, new Collision(pair.b.gameObject, relative));
            Tell(pair.b, "OnCollision" + phase, new Collision(pair.a.gameObject, -relative));
        }

        static Vector3 Velocity(Collider c) => c.attachedRigidbody ? c.attachedRigidbody.velocity : Vector3.zero;

        /// <summary>To the collider's object, and to its rigidbody's object where that is another.</summary>
        static void Tell(Collider c, string message, object arg)
        {
            var body = c.attachedRigidbody;
            c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            if (body && body.gameObject != c.gameObject)
                body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
