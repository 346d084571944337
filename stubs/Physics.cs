// Stand-in for the Unity engine (UnityEngine): plain physics for the game's scripts. Bodies take
// gravity and forces, a solid ball is pushed out of solid boxes, and trigger messages go to both
// objects. Boxes are axis-aligned; no friction, spin or bounce.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;

        internal Vector3 Min { get { return Middle - Half; } }
        internal Vector3 Max { get { return Middle + Half; } }
        Vector3 Middle { get { return transform.position + Scaled(center); } }
        Vector3 Half { get { Vector3 s = Scaled(size); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; } }

        Vector3 Scaled(Vector3 v)
        {
            Vector3 scale = transform.localScale;
            return new Vector3(v.x * scale.x, v.y * scale.y, v.z * scale.z);
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal Vector3 Center { get { return transform.position; } }

        internal float Radius
        {
            get
            {
                Vector3 s = transform.localScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        internal Vector3 force;

        public void AddForce(Vector3 f) { force += f; }
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Clear() { touching.Clear(); }

        internal static void Step(float dt)
        {
            List<GameObject> active = Engine.objects.Where(o => o.activeInHierarchy).ToList();
            List<Collider> colliders = active.SelectMany(o => o.components.OfType<Collider>()).ToList();
            foreach (Rigidbody body in active.Select(o => o.GetComponent<Rigidbody>()).Where(b => !(b is null)))
            {
                Move(body, dt, colliders);
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
                        && (!(a.GetComponent<Rigidbody>() is null) || !(b.GetComponent<Rigidbody>() is null)) && Overlap(a, b))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider, Collider) pair in now)
            {
                Message(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach ((Collider, Collider) pair in touching.Where(p => !now.Contains(p)).ToList())
            {
                Message(pair, "OnTriggerExit");
            }
            touching = now;
        }

        static void Move(Rigidbody body, float dt, List<Collider> colliders)
        {
            if (body.constraints == RigidbodyConstraints.FreezeAll)
            {
                body.velocity = Vector3.zero;
                body.force = Vector3.zero;
                return;
            }
            body.velocity += (body.force / body.mass + (body.useGravity ? gravity : Vector3.zero)) * dt;
            body.force = Vector3.zero;
            body.transform.position += body.velocity * dt;
            SphereCollider ball = body.GetComponent<SphereCollider>();
            // Only a body with a solid sphere collider is kept out of boxes, and a body of any
            // other shape moves through everything, where Unity's physics would stop it.
            if (ball is null || ball.isTrigger)
            {
                return;
            }
            foreach (BoxCollider box in colliders.OfType<BoxCollider>())
            {
                if (!box.isTrigger && box.gameObject != body.gameObject)
                {
                    // Solid contacts send no OnCollisionEnter, OnCollisionStay or OnCollisionExit
                    // messages, which Unity sends for them.
                    PushOut(body, ball, box);
                }
            }
        }

        static void PushOut(Rigidbody body, SphereCollider ball, BoxCollider box)
        {
            Vector3 c = ball.Center, min = box.Min, max = box.Max;
            float r = ball.Radius;
            Vector3 away = c - Closest(c, box);
            float distance = away.magnitude;
            if (distance >= r)
            {
                return;
            }
            Vector3 normal;
            float push;
            if (distance > 1e-6f)
            {
                normal = away / distance;
                push = r - distance;
            }
            else
            {
                // The centre is inside the box: leave by the nearest face.
                float[] depths = { c.x - min.x, max.x - c.x, c.y - min.y, max.y - c.y, c.z - min.z, max.z - c.z };
                int face = Array.IndexOf(depths, depths.Min());
                Vector3[] normals = { Vector3.left, Vector3.right, -Vector3.up, Vector3.up, Vector3.back, Vector3.forward };
                normal = normals[face];
                push = depths[face] + r;
            }
            body.transform.position += normal * push;
            float into = Vector3.Dot(body.velocity, normal);
            if (into < 0)
            {
                body.velocity -= normal * into;
            }
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
            {
                return (sa.Center - sb.Center).magnitude < sa.Radius + sb.Radius;
            }
            if (a is BoxCollider ba && b is BoxCollider bb)
            {
                return ba.Min.x < bb.Max.x && bb.Min.x < ba.Max.x && ba.Min.y < bb.Max.y && bb.Min.y < ba.Max.y
                    && ba.Min.z < bb.Max.z && bb.Min.z < ba.Max.z;
            }
            SphereCollider s = a as SphereCollider ?? (SphereCollider)b;
            BoxCollider box = a as BoxCollider ?? (BoxCollider)b;
            return (s.Center - Closest(s.Center, box)).magnitude < s.Radius;
        }

        static Vector3 Closest(Vector3 c, BoxCollider box)
        {
            Vector3 min = box.Min, max = box.Max;
            return new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
        }

        static void Message((Collider, Collider) pair, string message)
        {
            Send(pair.Item1, pair.Item2, message);
            Send(pair.Item2, pair.Item1, message);
        }

        static void Send(Collider to, Collider other, string message)
        {
            if (to.destroyed || !to.gameObject.activeInHierarchy || other.destroyed || !other.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Send(b, message, other);
            }
        }
    }
}
