// Stand-in for the Unity engine: Ray, raycasts against sphere and box colliders, Rigidbody (no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Origin;
        Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    // A plain Collider has no shape and is never hit; SphereCollider and BoxCollider are.
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // Distance along the (normalized) ray to where it enters the shape; a ray starting inside does not hit.
        internal virtual bool Intersect(Ray ray, out float distance) { distance = 0f; return false; }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal override bool Intersect(Ray ray, out float distance)
        {
            distance = 0f;
            Vector3 s = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            Vector3 oc = ray.origin - transform.TransformPoint(center);
            float b = Vector3.Dot(oc, ray.direction);
            float disc = b * b - (Vector3.Dot(oc, oc) - r * r);
            if (disc < 0f) return false;
            distance = -b - (float)Math.Sqrt(disc);
            return distance >= 0f;
        }
    }

    // A box in the object's own space (rotated and scaled with the transform).
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override bool Intersect(Ray ray, out float distance)
        {
            distance = 0f;
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 s = transform.lossyScale;
            Vector3 o = inv * (ray.origin - transform.position);
            Vector3 d = inv * ray.direction;
            float[] os = { o.x / s.x - center.x, o.y / s.y - center.y, o.z / s.z - center.z };
            float[] ds = { d.x / s.x, d.y / s.y, d.z / s.z };
            float[] half = { size.x * 0.5f, size.y * 0.5f, size.z * 0.5f };
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-12f)
                {
                    if (Math.Abs(os[i]) > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - os[i]) / ds[i], t2 = (half[i] - os[i]) / ds[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
            }
            distance = tMin;
            return tMax >= tMin && tMin >= 0f;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        // Nearest hit among enabled colliders of active objects whose layer is in layerMask.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            foreach (RaycastHit hit in RaycastAll(ray, maxDistance, layerMask))
                if (!found || hit.distance < hitInfo.distance) { hitInfo = hit; found = true; }
            return found;
        }

        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, Mathf.Infinity, DefaultRaycastLayers); }

        // Hits in scene order, not sorted by distance (Unity gives no order either).
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                float distance;
                if (!c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
                if (c.Intersect(ray, out distance) && distance <= maxDistance)
                    hits.Add(new RaycastHit { collider = c, point = ray.GetPoint(distance), distance = distance });
            }
            return hits.ToArray();
        }
    }

    public class Rigidbody : Component
    {
        public float drag { get; set; }
        public bool isKinematic { get; set; }
        public void AddForce(float x, float y, float z) { }
        public void AddTorque(float x, float y, float z) { }
    }
}
