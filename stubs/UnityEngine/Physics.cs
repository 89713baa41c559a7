// Stand-in for the Unity engine's physics: axis-aligned box, sphere and capsule colliders for ray,
// sphere cast and overlap queries, bodies moved by their velocity, and a character controller that
// stops at colliders. Contacts are not detected: the host delivers OnTriggerEnter/OnCollisionEnter
// with GameObject.SendMessage.
using System;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public Vector3 center;

        /// <summary>
        /// The centre is rotated but never scaled, and box shapes stay aligned to the world axes
        /// whatever the object's rotation or scale, unlike Unity, where a collider follows its
        /// transform's scale and a box turns with the object.
        /// </summary>
        internal Vector3 worldCenter => transform.position + transform.rotation * center;

        /// <summary>Half extents of the box that stands for the shape, or zero for a sphere.</summary>
        internal abstract Vector3 halfExtents { get; }
        internal abstract float sphereRadius { get; }

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
                return null;
            }
        }

        /// <summary>Distance along the ray to the shape grown by r, and the normal there.</summary>
        internal bool Cast(Vector3 origin, Vector3 dir, float r, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            Vector3 c = worldCenter;
            if (sphereRadius > 0f)
            {
                float rad = sphereRadius + r;
                Vector3 oc = origin - c;
                float b = Vector3.Dot(oc, dir), q = oc.sqrMagnitude - rad * rad;
                if (q <= 0f || b > 0f) return false;
                float disc = b * b - q;
                if (disc < 0f) return false;
                distance = -b - (float)Math.Sqrt(disc);
                normal = (origin + dir * distance - c).normalized;
                return true;
            }
            Vector3 h = halfExtents + new Vector3(r, r, r);
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, d = { dir.x, dir.y, dir.z }, e = { h.x, h.y, h.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (Math.Abs(o[i]) > e[i]) return false;
                    continue;
                }
                float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tmin) { tmin = t1; axis = i; }
                tmax = Math.Min(tmax, t2);
            }
            if (tmin > tmax || tmin < 0f || axis < 0) return false;
            distance = tmin;
            float s = -Math.Sign(d[axis]);
            normal = axis == 0 ? new Vector3(s, 0f, 0f) : axis == 1 ? new Vector3(0f, s, 0f) : new Vector3(0f, 0f, s);
            return true;
        }

        internal bool Overlaps(Vector3 p, float r)
        {
            Vector3 c = worldCenter;
            if (sphereRadius > 0f) return (p - c).magnitude <= sphereRadius + r;
            Vector3 h = halfExtents, d = p - c;
            var nearest = new Vector3(Math.Clamp(d.x, -h.x, h.x), Math.Clamp(d.y, -h.y, h.y), Math.Clamp(d.z, -h.z, h.z));
            return (d - nearest).magnitude <= r;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
        internal override Vector3 halfExtents => size * 0.5f;
        internal override float sphereRadius => 0f;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 halfExtents => Vector3.zero;
        internal override float sphereRadius => radius;
    }

    /// <summary>Upright; queries treat it as its bounding box.</summary>
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 halfExtents => new Vector3(radius, Math.Max(height * 0.5f, radius), radius);
        internal override float sphereRadius => 0f;
    }

    public enum ForceMode { Force, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>A force acts for one physics step on a body of mass 1.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += mode == ForceMode.VelocityChange ? force : force * Time.fixedDeltaTime;
    }

    /// <summary>An upright capsule of radius 0.5 and height 2 around the object's position.</summary>
    public class CharacterController : Component
    {
        private const float SkinWidth = 0.01f;

        /// <summary>Moves by motion, stopping just short of where the capsule, swept as three spheres along
        /// its axis, first meets a collider that is not on this object or its children.</summary>
        public void Move(Vector3 motion)
        {
            float length = motion.magnitude;
            if (length < 1e-6f) return;
            Vector3 dir = motion / length;
            float allowed = length;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || IsOwn(c.transform)) continue;
                for (float y = -0.5f; y <= 0.5f; y += 0.5f)
                    if (c.Cast(transform.position + new Vector3(0f, y, 0f), dir, 0.5f, out float d, out _))
                        allowed = Math.Min(allowed, Math.Max(0f, d - SkinWidth));
            }
            // The whole remaining motion is simply cut short at the first contact, unlike Unity,
            // where the controller slides along the surface it meets and Move reports the contact
            // through the CollisionFlags it returns.
            transform.position += dir * allowed;
        }

        private bool IsOwn(Transform t)
        {
            for (; t != null; t = t.parent)
                if (t == transform) return true;
            return false;
        }
    }

    /// <summary>What OnCollisionEnter receives; the host makes it.</summary>
    public class Collision
    {
        public Collision(GameObject gameObject, Vector3 relativeVelocity)
        {
            this.gameObject = gameObject;
            this.relativeVelocity = relativeVelocity;
        }

        public GameObject gameObject { get; }
        public Vector3 relativeVelocity { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody => collider.attachedRigidbody;
        public Transform transform => rigidbody != null ? rigidbody.transform : collider.transform;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        private static Collider[] Colliders(int layerMask) => Object.FindObjectsOfType<Collider>()
            .Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0).ToArray();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
            float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            SphereCast(origin, 0f, direction, out hitInfo, maxDistance, layerMask);

        /// <summary>The nearest collider that a sphere of that radius swept along the ray touches.</summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo,
            float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Colliders(layerMask))
            {
                if (!c.Cast(origin, dir, radius, out float d, out Vector3 n) || d > best) continue;
                best = d;
                found = true;
                hitInfo = new RaycastHit { point = origin + dir * d - n * radius, normal = n, collider = c };
            }
            return found;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers) =>
            Colliders(layerMask).Any(c => c.Overlaps(position, radius));

        internal static void Step(float dt)
        {
            // Bodies only drift by their velocity: no gravity pulls them and they pass through
            // colliders, unlike Unity, where a Rigidbody uses gravity by default and is stopped by
            // other colliders.
            foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
                rb.transform.position += rb.velocity * dt;
            foreach (NavMeshAgent agent in Object.FindObjectsOfType<NavMeshAgent>())
                if (agent.enabled) agent.Step(dt);
        }
    }
}
