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
            float r = WorldRadius;
            Vector3 oc = ray.origin - transform.TransformPoint(center);
            float b = Vector3.Dot(oc, ray.direction);
            float disc = b * b - (Vector3.Dot(oc, oc) - r * r);
            if (disc < 0f) return false;
            distance = -b - (float)Math.Sqrt(disc);
            return distance >= 0f;
        }

        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); }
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

        // World distance from a point to the box (0 inside).
        internal float DistanceTo(Vector3 point)
        {
            Vector3 s = transform.lossyScale;
            Vector3 o = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            return new Vector3(Outside(o.x / s.x - center.x, size.x) * s.x, Outside(o.y / s.y - center.y, size.y) * s.y,
                Outside(o.z / s.z - center.z, size.z) * s.z).magnitude;
        }

        static float Outside(float v, float size) { return Math.Max(Math.Abs(v) - size * 0.5f, 0f); }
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

        // Pairs of colliders that touched at the last fixed step.
        static HashSet<KeyValuePair<Collider, Collider>> s_Touching = new HashSet<KeyValuePair<Collider, Collider>>();

        // After each fixed step: when a trigger starts touching another collider (a sphere against a
        // sphere or a box; one of the two objects has a Rigidbody), each object's behaviours get
        // OnTriggerEnter with the other collider.
        internal static void DetectTriggers()
        {
            Object[] colliders = Object.FindObjectsOfType(typeof(Collider));
            HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = (Collider)colliders[i], b = (Collider)colliders[j];
                    if (!a.enabled || !b.enabled || !a.isTrigger && !b.isTrigger || !Touch(a, b)
                        || a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                    touching.Add(pair);
                    if (s_Touching.Contains(pair)) continue;
                    foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>()) EngineHost.Send(m, "OnTriggerEnter", b);
                    foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>()) EngineHost.Send(m, "OnTriggerEnter", a);
                }
            s_Touching = touching;
        }

        static bool Touch(Collider a, Collider b)
        {
            SphereCollider sphere = a as SphereCollider ?? b as SphereCollider;
            Collider other = sphere == a ? b : a;
            if (sphere == null) return false;
            Vector3 centre = sphere.transform.TransformPoint(sphere.center);
            SphereCollider otherSphere = other as SphereCollider;
            if (otherSphere != null)
                return Vector3.Distance(centre, otherSphere.transform.TransformPoint(otherSphere.center)) <= sphere.WorldRadius + otherSphere.WorldRadius;
            BoxCollider box = other as BoxCollider;
            return box != null && box.DistanceTo(centre) <= sphere.WorldRadius;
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
