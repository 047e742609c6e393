// Stand-in for the Unity engine (not the engine): plain physics. Bodies move by their velocity,
// slowed by drag; spheres are the one shape; triggers report, solid colliders bounce the body.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal float worldRadius => radius * transform.maxScale;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>The share of speed a body keeps when it bounces off a solid collider.</summary>
        const float Bounciness = 0.5f;
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, float.PositiveInfinity);
            hitInfo = hits.OrderBy(h => h.distance).FirstOrDefault();
            return hits.Length > 0;
        }

        /// <summary>A ray that starts inside a collider does not hit it.</summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            Vector3 d = direction.normalized;
            var hits = new List<RaycastHit>();
            foreach (SphereCollider c in Object.FindObjectsOfType<SphereCollider>())
            {
                Vector3 oc = origin - c.transform.position;
                float r = c.worldRadius, b = Vector3.Dot(oc, d), inside = oc.sqrMagnitude - r * r, disc = b * b - inside;
                float t = -b - MathF.Sqrt(Math.Max(disc, 0));
                if (inside >= 0 && disc >= 0 && t >= 0 && t <= maxDistance)
                    hits.Add(new RaycastHit { point = origin + d * t, distance = t, transform = c.transform });
            }
            return hits.ToArray();
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            SphereCollider[] colliders = Object.FindObjectsOfType<SphereCollider>();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                bool frozen = body.constraints == RigidbodyConstraints.FreezeAll;
                if (!frozen)
                {
                    // Bodies move only by their own velocity and drag. No gravity is added, unlike
                    // Unity, where a Rigidbody falls by default.
                    body.transform.position += body.velocity * dt;
                    body.velocity *= Math.Max(0, 1 - body.drag * dt);
                }
                SphereCollider own = body.GetComponent<SphereCollider>();
                if (own == null)
                    continue;
                foreach (SphereCollider other in colliders)
                {
                    if (other.gameObject == body.gameObject || !body.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy)
                        continue;
                    Vector3 n = body.transform.position - other.transform.position;
                    float reach = own.worldRadius + other.worldRadius;
                    if (n.magnitude >= reach)
                        continue;
                    bool enter = !contacts.Contains((own, other));
                    now.Add((own, other));
                    if (own.isTrigger || other.isTrigger)
                    {
                        if (enter)
                        {
                            Engine.SendAll(body.gameObject, "OnTriggerEnter", other);
                            Engine.SendAll(other.gameObject, "OnTriggerEnter", own);
                        }
                        Engine.SendAll(body.gameObject, "OnTriggerStay", other);
                        Engine.SendAll(other.gameObject, "OnTriggerStay", own);
                        continue;
                    }
                    if (!frozen)
                    {
                        n = n.normalized;
                        float into = Vector3.Dot(body.velocity, n);
                        if (into < 0)
                            body.velocity = (body.velocity - n * (2 * into)) * Bounciness;
                        body.transform.position = other.transform.position + n * reach;
                    }
                    if (enter)
                    {
                        Engine.SendAll(body.gameObject, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
                        Engine.SendAll(other.gameObject, "OnCollisionEnter", new Collision { gameObject = body.gameObject });
                    }
                }
            }
            // Pairs that stop touching are simply dropped, so OnTriggerExit, OnCollisionExit and
            // OnCollisionStay are never sent, unlike Unity.
            contacts = now;
        }
    }
}
