// Stand-in for the Unity engine's physics (UnityEngine): colliders made of spheres, raycasts against
// them, and OnTriggerEnter when a collider first overlaps a trigger. No rigid bodies or gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;

        // The shape as world-space spheres.
        internal abstract IEnumerable<KeyValuePair<Vector3, float>> Spheres();
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override IEnumerable<KeyValuePair<Vector3, float>> Spheres()
        {
            yield return new KeyValuePair<Vector3, float>(transform.position + center, radius);
        }
    }

    // An upright capsule, covered by overlapping spheres along its axis.
    public class CapsuleCollider : Collider
    {
        /// <summary>
        /// Defaults to one unit up, while a CapsuleCollider added through AddComponent in Unity
        /// starts centred at zero.
        /// </summary>
        public Vector3 center = new Vector3(0, 1, 0);
        public float radius = 0.5f;
        public float height = 2;

        internal override IEnumerable<KeyValuePair<Vector3, float>> Spheres()
        {
            float half = Mathf.Max(0, height / 2 - radius);
            int steps = (int)Math.Ceiling(2 * half / radius);
            for (int i = 0; i <= steps; i++)
                yield return new KeyValuePair<Vector3, float>(transform.position + center + Vector3.up * (steps == 0 ? 0 : -half + 2 * half * i / steps), radius);
        }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static int RaycastNonAlloc(Vector3 origin, Vector3 direction, RaycastHit[] results, float maxDistance)
        {
            direction.Normalize();
            int count = 0;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                RaycastHit best = new RaycastHit { distance = float.MaxValue };
                foreach (KeyValuePair<Vector3, float> s in c.Spheres())
                {
                    // The ray enters the sphere where |origin + t·direction - centre| = radius.
                    Vector3 toOrigin = origin - s.Key;
                    float b = Vector3.Dot(toOrigin, direction);
                    float disc = b * b - (Vector3.Dot(toOrigin, toOrigin) - s.Value * s.Value);
                    if (disc < 0) continue;
                    float t = -b - (float)Math.Sqrt(disc);
                    if (t < 0 || t > maxDistance || t >= best.distance) continue;
                    Vector3 point = origin + direction * t;
                    best = new RaycastHit { collider = c, point = point, normal = (point - s.Key).normalized, distance = t };
                }
                if (best.collider != null && count < results.Length) results[count++] = best;
            }
            return count;
        }

        // Sends OnTriggerEnter to both objects on the frame a collider first overlaps a trigger.
        internal static void UpdateTriggers()
        {
            Collider[] all = Object.FindObjectsOfType<Collider>();
            foreach (Collider trigger in all)
            {
                if (!trigger.isTrigger) continue;
                foreach (Collider other in all)
                {
                    // Messages are sent with no Rigidbody on either object, unlike Unity, which
                    // needs a Rigidbody or CharacterController on one of them.
                    if (other.isTrigger || other.gameObject == trigger.gameObject) continue;
                    if (!Overlap(trigger, other))
                        touching.Remove((trigger, other));
                    else if (touching.Add((trigger, other)))
                    {
                        trigger.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
                        other.gameObject.SendMessage("OnTriggerEnter", trigger, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }

        static bool Overlap(Collider a, Collider b)
        {
            foreach (KeyValuePair<Vector3, float> sa in a.Spheres())
                foreach (KeyValuePair<Vector3, float> sb in b.Spheres())
                    if (Vector3.Distance(sa.Key, sb.Key) < sa.Value + sb.Value) return true;
            return false;
        }
    }
}
