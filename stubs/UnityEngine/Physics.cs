// Stand-in for the engine's physics and camera: axis-aligned boxes, rays along the camera's
// view (+z), trigger entry between boxes, and gravity on rigidbodies. No collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public bool isTrigger;
        internal virtual Vector3 extents { get { return Vector3.zero; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 extents { get { return size / 2; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static IEnumerable<Collider> Colliders(List<GameObject> objects)
        {
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider && ((Collider)c).enabled) yield return (Collider)c;
        }

        /// <summary>The nearest box that a ray along +z from the origin enters within distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in Colliders(Engine.objects))
            {
                Vector3 p = c.transform.position, e = c.extents;
                // The ray's direction is never read, so every ray here goes along +z, while
                // Unity's Physics.Raycast follows ray.direction.
                if (Math.Abs(ray.origin.x - p.x) > e.x || Math.Abs(ray.origin.y - p.y) > e.y) continue;
                float d = p.z - e.z - ray.origin.z;
                if (d < 0 || d > distance || d >= best) continue;
                best = d;
                hit.collider = c;
            }
            return hit.collider != null;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 p = a.transform.position - b.transform.position, e = a.extents + b.extents;
            return Math.Abs(p.x) < e.x && Math.Abs(p.y) < e.y && Math.Abs(p.z) < e.z;
        }

        internal static void Step(float dt, List<GameObject> objects, HashSet<long> touching)
        {
            foreach (GameObject g in objects.ToArray())
            {
                Rigidbody r = g.rigidbody;
                if (r == null || !g.activeInHierarchy) continue;
                if (r.useGravity) r.velocity = r.velocity + gravity * dt;
                g.transform.position = g.transform.position + r.velocity * dt;
            }
            List<Collider> all = new List<Collider>(Colliders(objects));
            HashSet<long> now = new HashSet<long>();
            List<Collider[]> entered = new List<Collider[]>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // A pair here needs no Rigidbody on either object to count as entering, while
                    // Unity sends OnTriggerEnter only when one of the pair has one; only entry is
                    // sent, with no stay or exit messages.
                    if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    long key = ((long)a.GetHashCode() << 32) ^ (uint)b.GetHashCode();
                    now.Add(key);
                    if (!touching.Contains(key)) entered.Add(new Collider[] { a, b });
                }
            touching.Clear();
            touching.UnionWith(now);
            foreach (Collider[] p in entered)
            {
                if (p[0]) p[0].gameObject.SendMessage("OnTriggerEnter", p[1]);
                if (p[1]) p[1].gameObject.SendMessage("OnTriggerEnter", p[0]);
            }
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject[] cams = GameObject.FindGameObjectsWithTag("MainCamera");
                return cams.Length == 0 ? null : cams[0].GetComponent<Camera>();
            }
        }

        // Orthographic: one screen pixel is one world unit, the screen's centre at the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + p.x - Screen.width / 2f, c.y + p.y - Screen.height / 2f, c.z + p.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            // The direction is +z whatever the camera's rotation, while Unity builds the ray from
            // the camera's own view.
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(w.x - c.x + Screen.width / 2f, w.y - c.y + Screen.height / 2f, w.z - c.z);
        }
    }
}
