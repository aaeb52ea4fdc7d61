// Stand-in for the Unity engine's 2D and 3D physics: colliders (circle, box, polygon as its box, 3D box),
// rigidbodies (2D and 3D) with gravity, overlap events by Unity's 2D rule (OnTriggerEnter2D where one collider has a
// body, OnCollisionEnter2D where one body is dynamic), resting contacts, 2D hinges that hold their connected body,
// 3D joints whose body hangs where it is, and the pointer hit test behind OnMouseDown/OnMouseUp.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
        // The shape in the object's local space, before its transform.
        internal virtual Vector2 LocalSize { get { return Vector2.zero; } }
        internal virtual bool Round { get { return false; } }
        internal Vector2 WorldCenter { get { return transform.TransformPoint(offset); } }
        internal Vector2 WorldHalf
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 l = LocalSize;
                if (Round) { float r = l.x * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); return new Vector2(r, r); }
                return new Vector2(Math.Abs(l.x * s.x) / 2f, Math.Abs(l.y * s.y) / 2f);
            }
        }
        internal bool Contains(Vector2 p)
        {
            if (WorldHalf.x == 0 || WorldHalf.y == 0) return false;   // shrunk to nothing: never under the pointer
            if (Round) return (p - WorldCenter).magnitude <= WorldHalf.x;
            Vector3 local = transform.InverseTransformPoint(p);
            Vector2 l = LocalSize;
            return Math.Abs(local.x - offset.x) <= l.x / 2f && Math.Abs(local.y - offset.y) <= l.y / 2f;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 LocalSize { get { return new Vector2(radius, radius); } }
        internal override bool Round { get { return true; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 LocalSize { get { return size; } }
        internal override void OnAdded()
        {
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            if (sr != null && sr.sprite != null) size = SpriteSize(sr.sprite);
        }
        static Vector2 SpriteSize(Sprite s) { return new Vector2(s.rect.width / s.pixelsPerUnit, s.rect.height / s.pixelsPerUnit); }
    }

    /// <summary>Treated as its bounding box, of the given size.</summary>
    public class PolygonCollider2D : BoxCollider2D { }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
        internal bool Overlaps(BoxCollider o)
        {
            Vector3 a = transform.TransformPoint(center), b = o.transform.TransformPoint(o.center);
            Vector3 sa = Vector3.Scale(size, transform.lossyScale), sb = Vector3.Scale(o.size, o.transform.lossyScale);
            return Math.Abs(a.x - b.x) < (Math.Abs(sa.x) + Math.Abs(sb.x)) / 2 && Math.Abs(a.y - b.y) < (Math.Abs(sa.y) + Math.Abs(sb.y)) / 2;
        }
        internal bool Contains(Vector2 p)
        {
            Vector3 local = transform.InverseTransformPoint(p);
            return Math.Abs(local.x - center.x) <= size.x / 2f && Math.Abs(local.y - center.y) <= size.y / 2f;
        }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1f;
        public float mass = 1f;
        public bool isKinematic;
        public bool freezeRotation;
        public Vector2 velocity;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public bool freezeRotation;
        public Vector3 velocity;
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }
    }

    /// <summary>Abstract, as in Unity; scenes add a concrete joint (HingeJoint).</summary>
    public abstract class Joint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 connectedAnchor;
    }
    public class HingeJoint : Joint { }

    /// <summary>
    /// Holds its connected body so that the body's connected anchor lies on the joint's anchor (the object's
    /// pivot). The connected anchor is configured when the body is connected, to the point of the body under the
    /// anchor (Unity's autoConfigureConnectedAnchor). Like every Joint2D it requires a Rigidbody2D.
    /// </summary>
    public class HingeJoint2D : Behaviour
    {
        [SerializeField] Rigidbody2D m_ConnectedRigidBody;
        public Vector2 connectedAnchor;
        public Rigidbody2D connectedBody
        {
            get { return m_ConnectedRigidBody; }
            set { m_ConnectedRigidBody = value; if (value != null) connectedAnchor = value.transform.InverseTransformPoint(transform.position); }
        }
        internal override void OnAdded() { if (GetComponent<Rigidbody2D>() == null) gameObject.AddComponent<Rigidbody2D>(); }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics2D
    {
        public const float Gravity = 9.81f;
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Live()
        {
            List<Collider2D> list = new List<Collider2D>();
            foreach (GameObject go in Engine.LiveObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is Collider2D col && col.enabled && !col.destroyed) list.Add(col);
            return list;
        }
        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 ca = a.WorldCenter, cb = b.WorldCenter, ha = a.WorldHalf, hb = b.WorldHalf;
            if (a.Round && b.Round) return (ca - cb).magnitude < ha.x + hb.x;
            return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y;
        }

        internal static void Step(float dt)
        {
            List<Collider2D> cols = Live();
            List<GameObject> live = Engine.LiveObjects().Where(g => g.activeInHierarchy).ToList();
            List<Rigidbody2D> bodies = live.SelectMany(g => g.components.OfType<Rigidbody2D>()).Where(b => !b.destroyed).ToList();
            foreach (Rigidbody2D b in bodies)
            {
                if (b.isKinematic) continue;
                b.velocity = new Vector2(b.velocity.x, b.velocity.y - Gravity * b.gravityScale * dt);
                Vector3 before = b.transform.position;
                b.transform.position = before + (Vector3)(b.velocity * dt);
                // A solid contact stops the body where it was.
                foreach (Collider2D mine in cols.Where(c => !c.isTrigger && c.attachedRigidbody == b))
                    if (cols.Any(o => o.attachedRigidbody != b && !o.isTrigger && Overlap(mine, o)))
                    {
                        b.transform.position = before;
                        b.velocity = Vector2.zero;
                        break;
                    }
            }
            // An enabled hinge puts its connected (dynamic) body back where the joint holds it.
            foreach (HingeJoint2D j in live.SelectMany(g => g.components.OfType<HingeJoint2D>()))
            {
                Rigidbody2D cb = j.connectedBody;
                if (!j.enabled || j.destroyed || cb == null || cb.isKinematic) continue;
                Vector2 shift = (Vector2)j.transform.position - (Vector2)cb.transform.TransformPoint(j.connectedAnchor);
                cb.transform.position += (Vector3)shift;
                cb.velocity = Vector2.zero;
            }
            Step3D(live, dt);
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> began = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra == rb) continue;
                    // Unity's 2D rule: solid colliders meet only where a body is dynamic (no scene sets useFullKinematicContacts).
                    if (!a.isTrigger && !b.isTrigger && !(ra != null && !ra.isKinematic || rb != null && !rb.isKinematic)) continue;
                    bool touching = Overlap(a, b) || (!a.isTrigger && !b.isTrigger && Touching(a, b));
                    if (!touching) continue;
                    now.Add((a, b));
                    if (!contacts.Contains((a, b))) began.Add((a, b));
                }
            contacts = now;
            foreach (var (a, b) in began)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendToObject(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.SendToObject(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Engine.SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
                    Engine.SendToObject(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
                }
            }
        }
        // 3D bodies fall the same way and stop on a solid 3D box (seen in x and y only); a body on a joint hangs
        // where it is.
        static void Step3D(List<GameObject> live, float dt)
        {
            List<BoxCollider> boxes = live.SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled && !c.destroyed && !c.isTrigger).ToList();
            foreach (Rigidbody b in live.SelectMany(g => g.components.OfType<Rigidbody>()).Where(b => !b.destroyed).ToList())
            {
                if (b.isKinematic || !b.useGravity || b.GetComponent<Joint>() != null) continue;
                b.velocity = new Vector3(b.velocity.x, b.velocity.y - Gravity * dt, b.velocity.z);
                Vector3 before = b.transform.position;
                b.transform.position = before + b.velocity * dt;
                foreach (BoxCollider mine in boxes.Where(c => c.GetComponentInParent<Rigidbody>() == b))
                    if (boxes.Any(o => o.GetComponentInParent<Rigidbody>() != b && mine.Overlaps(o)))
                    {
                        b.transform.position = before;
                        b.velocity = Vector3.zero;
                        break;
                    }
            }
        }

        // Solid colliders within a hair of each other count as in contact (a body resting on another).
        static bool Touching(Collider2D a, Collider2D b)
        {
            Vector2 ca = a.WorldCenter, cb = b.WorldCenter, ha = a.WorldHalf, hb = b.WorldHalf;
            const float gap = 0.1f;
            return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y + gap;
        }

        /// <summary>The object whose enabled collider lies under the screen point, nearest the camera.</summary>
        internal static GameObject HitTest(Vector3 screen)
        {
            Camera cam = Camera.main;
            if (cam == null) return null;
            Vector2 p = cam.ScreenToWorldPoint(screen);
            GameObject best = null;
            float bestZ = float.MaxValue;
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                bool hit = go.components.Any(c => !c.destroyed && (c is Collider2D c2 && c2.enabled && c2.Contains(p) || c is BoxCollider c3 && c3.enabled && c3.Contains(p)));
                if (hit && go.transform.position.z <= bestZ) { best = go; bestZ = go.transform.position.z; }
            }
            return best;
        }
    }
}
