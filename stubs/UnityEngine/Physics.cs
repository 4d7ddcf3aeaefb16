// Stand-in for the Unity engine's 2D physics and cameras: colliders, point queries, trigger messages and screen conversions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal Vector2 Center { get { return transform.TransformPoint(offset); } }

        internal Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }

        internal virtual bool OverlapPoint(Vector2 point) { return false; }

        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return Vector3.Distance(ca.Center, cb.Center) <= ca.WorldRadius + cb.WorldRadius;
            // Boxes are compared as axis-aligned, so a rotated transform does not turn them,
            // unlike Unity's BoxCollider2D, which rotates with its transform.
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
                return Math.Abs(ba.Center.x - bb.Center.x) <= ba.HalfSize.x + bb.HalfSize.x && Math.Abs(ba.Center.y - bb.Center.y) <= ba.HalfSize.y + bb.HalfSize.y;
            var circle = (a as CircleCollider2D) ?? (CircleCollider2D)b;
            var box = (a as BoxCollider2D) ?? (BoxCollider2D)b;
            var nearest = new Vector2(Mathf.Clamp(circle.Center.x, box.Center.x - box.HalfSize.x, box.Center.x + box.HalfSize.x),
                                      Mathf.Clamp(circle.Center.y, box.Center.y - box.HalfSize.y, box.Center.y + box.HalfSize.y));
            return Vector3.Distance(nearest, circle.Center) <= circle.WorldRadius;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal Vector2 HalfSize { get { return new Vector2(size.x * Scale.x / 2, size.y * Scale.y / 2); } }

        internal override bool OverlapPoint(Vector2 point)
        {
            return Math.Abs(point.x - Center.x) <= HalfSize.x && Math.Abs(point.y - Center.y) <= HalfSize.y;
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal float WorldRadius { get { return radius * Math.Max(Scale.x, Scale.y); } }

        internal override bool OverlapPoint(Vector2 point) { return Vector3.Distance(point, Center) <= WorldRadius; }
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        /// <summary>
        /// The body moves at once, while Unity's MovePosition moves a body during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector2 position) { this.position = position; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public class Physics2D
    {
        static List<Collider2D> Colliders()
        {
            return Engine.LiveObjects().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        }

        /// <summary>With a zero direction, as the game calls it, a point query.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return new RaycastHit2D { collider = Colliders().LastOrDefault(c => c.OverlapPoint(origin)) };
        }

        public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance, int layerMask)
        {
            int count = 0;
            // Direction and distance are ignored, so only colliders containing the origin count.
            // Unity casts along the direction up to the distance.
            foreach (Collider2D c in Colliders())
                if (count < results.Length && (layerMask & (1 << c.gameObject.layer)) != 0 && c.OverlapPoint(origin))
                    results[count++] = new RaycastHit2D { collider = c };
            return count;
        }

        /// <summary>Sends OnTriggerEnter2D and OnTriggerExit2D to both objects as overlaps begin and end.</summary>
        internal static void Step(HashSet<(Collider2D, Collider2D)> touching)
        {
            List<Collider2D> colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
                        && (a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) && Collider2D.Overlap(a, b))
                        now.Add((a, b));
                }
            // No OnTriggerStay2D is sent for pairs still touching, which Unity sends on each
            // physics step.
            foreach ((Collider2D a, Collider2D b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                Engine.SendTrigger(a.gameObject, "OnTriggerEnter2D", b);
                Engine.SendTrigger(b.gameObject, "OnTriggerEnter2D", a);
            }
            foreach ((Collider2D a, Collider2D b) in touching.Where(pair => !now.Contains(pair) && pair.Item1 && pair.Item2).ToList())
            {
                Engine.SendTrigger(a.gameObject, "OnTriggerExit2D", b);
                Engine.SendTrigger(b.gameObject, "OnTriggerExit2D", a);
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }

    /// <summary>Orthographic, over a 1280×720 screen.</summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                // Whether the Camera component is enabled is not checked, while Unity's
                // Camera.main returns only an enabled camera tagged MainCamera.
                GameObject go = Engine.LiveObjects().FirstOrDefault(o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera>());
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x / Screen.width - 0.5f) * 2 * HalfWidth,
                               eye.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize, eye.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(((position.x - eye.x) / (2 * HalfWidth) + 0.5f) * Screen.width,
                               ((position.y - eye.y) / (2 * orthographicSize) + 0.5f) * Screen.height, position.z - eye.z);
        }

        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(ScreenToWorldPoint(pos), Vector3.forward); }
    }
}
