// Stand-in for Unity 4's engine API: rigidbodies, box-based colliders, collision messages and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Rigidbody : Component
    {
        [NonSerialized] internal Vector3 m_Force;
        [NonSerialized] internal Vector3 m_Impulse;
        [NonSerialized] internal Vector3 m_Torque;
        [NonSerialized] internal Vector3 m_AngularImpulse;

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; }
        public Vector3 centerOfMass { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        public Rigidbody()
        {
            mass = 1f;
            angularDrag = 0.05f;
            useGravity = true;
        }

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            float m = mass > 0f ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Force: m_Force += force / m; break;
                case ForceMode.Acceleration: m_Force += force; break;
                case ForceMode.Impulse: m_Impulse += force / m; break;
                case ForceMode.VelocityChange: m_Impulse += force; break;
            }
        }

        /// <summary>
        /// Torque in Force and Impulse modes is divided by mass here, whereas Unity scales it by
        /// the body's inertia tensor.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            float m = mass > 0f ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Force: m_Torque += torque / m; break;
                case ForceMode.Acceleration: m_Torque += torque; break;
                case ForceMode.Impulse: m_AngularImpulse += torque / m; break;
                case ForceMode.VelocityChange: m_AngularImpulse += torque; break;
            }
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForceAtPosition(force, position, ForceMode.Force); }
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - worldCenterOfMass, force), mode);
        }
    }

    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
    }

    public partial class Collider : Component
    {
        bool m_ColliderEnabled = true;

        public bool enabled { get { return m_ColliderEnabled; } set { m_ColliderEnabled = value; } }
        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; (object)t != null; t = t.m_Parent)
                {
                    Rigidbody rb = t.m_GameObject.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        // The collider's box in its own space.
        internal virtual void LocalBox(out Vector3 center, out Vector3 size)
        {
            center = Vector3.zero;
            size = Vector3.zero;
        }

        internal virtual bool HasShape { get { return true; } }

        public Bounds bounds
        {
            get
            {
                Vector3 c, s;
                LocalBox(out c, out s);
                Transform t = transform;
                Vector3 half = Vector3.Scale(s * 0.5f, t.lossyScale);
                Quaternion r = t.rotation;
                Vector3 ax = r * new Vector3(half.x, 0f, 0f), ay = r * new Vector3(0f, half.y, 0f), az = r * new Vector3(0f, 0f, half.z);
                Vector3 ext = new Vector3(
                    Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x),
                    Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y),
                    Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
                return new Bounds(t.TransformPoint(c), ext * 2f);
            }
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            Bounds b = bounds;
            return Vector3.Max(b.min, Vector3.Min(b.max, position));
        }

        /// <summary>
        /// Every collider is tested as the box given by LocalBox, unlike Unity, where each collider
        /// type is hit against its own shape.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            if (!HasShape) return false;
            Vector3 c, s;
            LocalBox(out c, out s);
            Transform t = transform;
            Vector3 o = t.InverseTransformPoint(ray.origin);
            Vector3 far = t.InverseTransformPoint(ray.origin + ray.direction);
            float d;
            int axis;
            bool negative;
            if (!Physics.Slab(o, far - o, c - s * 0.5f, c + s * 0.5f, out d, out axis, out negative)) return false;
            Vector3 point = t.TransformPoint(o + (far - o) * d);
            float dist = (point - ray.origin).magnitude;
            if (dist > distance) return false;
            Vector3 n = Vector3.zero;
            n[axis] = negative ? -1f : 1f;
            hitInfo.m_Point = point;
            hitInfo.m_Normal = t.TransformDirection(n).normalized;
            hitInfo.m_Collider = this;
            return true;
        }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }

        public BoxCollider() { size = Vector3.one; }

        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; }
    }

    public partial class PhysicMaterial : Object
    {
        public PhysicMaterial() { }
    }

    public partial class Collision
    {
        internal Collider m_Collider;
        internal Vector3 m_RelativeVelocity;

        public Collider collider { get { return m_Collider; } }
        public GameObject gameObject { get { return m_Collider.gameObject; } }
        public Vector3 relativeVelocity { get { return m_RelativeVelocity; } }
    }

    public partial struct RaycastHit
    {
        internal Vector3 m_Point;
        internal Vector3 m_Normal;
        internal Collider m_Collider;

        public Vector3 point { get { return m_Point; } set { m_Point = value; } }
        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
        public Collider collider { get { return m_Collider; } }
    }

    public partial struct LayerMask
    {
        int m_Mask;

        // Unity's built-in layers, then the project's own layers from 8 up.
        static readonly string[] s_Names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Scene", "DeadCar", "Car", "Wall", "Rocket", "FinishLine"
        };

        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            return Array.IndexOf(s_Names, layerName);
        }
    }

    public sealed partial class Physics
    {
        public static Vector3 gravity { get; set; }

        static Physics() { gravity = new Vector3(0f, -9.81f, 0f); }

        internal static void Reset()
        {
            s_Touching.Clear();
            gravity = new Vector3(0f, -9.81f, 0f);
        }

        static long PairKey(Collider a, Collider b)
        {
            long x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? (x << 32) ^ (y & 0xffffffffL) : (y << 32) ^ (x & 0xffffffffL);
        }

        class Contact
        {
            public Collider a, b;
            public Rigidbody ra, rb;
            public bool trigger;
        }

        static Dictionary<long, Contact> s_Touching = new Dictionary<long, Contact>();

        // One fixed step: move the bodies, then send Enter/Exit for pairs of boxes that began or stopped touching.
        internal static void Step(float dt)
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components)
                {
                    Rigidbody rb = c as Rigidbody;
                    if (rb != null && !rb.m_Destroyed) Move(rb, dt);
                    Collider col = c as Collider;
                    if (col != null && !col.m_Destroyed && col.enabled && col.HasShape) colliders.Add(col);
                }
            }

            int n = colliders.Count;
            Bounds[] boxes = new Bounds[n];
            Rigidbody[] bodies = new Rigidbody[n];
            for (int i = 0; i < n; i++)
            {
                boxes[i] = colliders[i].bounds;
                bodies[i] = colliders[i].attachedRigidbody;
            }
            Dictionary<long, Contact> touching = new Dictionary<long, Contact>();
            List<Action> messages = new List<Action>();
            for (int i = 0; i < n; i++)
            {
                for (int j = i + 1; j < n; j++)
                {
                    Contact c = new Contact { a = colliders[i], b = colliders[j], ra = bodies[i], rb = bodies[j] };
                    if ((object)c.ra == null && (object)c.rb == null) continue;
                    if (ReferenceEquals(c.ra, c.rb)) continue;
                    // Overlap of the world bounding boxes counts as contact, and nothing pushes
                    // the bodies apart, unlike Unity, which tests the exact shapes and resolves
                    // contacts.
                    if (!boxes[i].Intersects(boxes[j])) continue;
                    long key = PairKey(c.a, c.b);
                    c.trigger = c.a.isTrigger || c.b.isTrigger;
                    if (!c.trigger && !(((object)c.ra != null && !c.ra.isKinematic) || ((object)c.rb != null && !c.rb.isKinematic))) continue;
                    touching[key] = c;
                    // Only Enter messages here and Exit messages below are sent, unlike Unity,
                    // which also sends OnCollisionStay and OnTriggerStay on each step while a pair
                    // keeps touching.
                    if (!s_Touching.ContainsKey(key)) messages.Add(Message(c, true));
                }
            }
            foreach (KeyValuePair<long, Contact> p in s_Touching)
            {
                Contact c = p.Value;
                if (touching.ContainsKey(p.Key) || c.a == null || c.b == null) continue;
                if (!c.a.enabled || !c.b.enabled || !c.a.gameObject.activeInHierarchy || !c.b.gameObject.activeInHierarchy) continue;
                messages.Add(Message(c, false));
            }
            s_Touching = touching;
            foreach (Action m in messages) m();
        }

        static Action Message(Contact c, bool enter)
        {
            Collider a = c.a, b = c.b;
            Rigidbody ra = c.ra, rb = c.rb;
            if (c.trigger)
            {
                string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
                return () =>
                {
                    SendTo(a, ra, message, b);
                    SendTo(b, rb, message, a);
                };
            }
            string name = enter ? "OnCollisionEnter" : "OnCollisionExit";
            Vector3 va = (object)ra != null ? ra.velocity : Vector3.zero, vb = (object)rb != null ? rb.velocity : Vector3.zero;
            Collision forA = MakeCollision(b, vb - va);
            Collision forB = MakeCollision(a, va - vb);
            return () =>
            {
                SendTo(a, ra, name, forA);
                SendTo(b, rb, name, forB);
            };
        }

        static Collision MakeCollision(Collider other, Vector3 relative)
        {
            Collision c = new Collision();
            c.m_Collider = other;
            c.m_RelativeVelocity = relative;
            return c;
        }

        static void SendTo(Collider self, Rigidbody body, string message, object arg)
        {
            if (self.m_Destroyed) return;
            Engine.Send(self.gameObject, message, arg);
            if (body != null && !ReferenceEquals(body.gameObject, self.gameObject)) Engine.Send(body.gameObject, message, arg);
        }

        static void Move(Rigidbody rb, float dt)
        {
            if (rb.isKinematic)
            {
                rb.m_Force = rb.m_Impulse = rb.m_Torque = rb.m_AngularImpulse = Vector3.zero;
                return;
            }
            Vector3 v = rb.velocity + rb.m_Force * dt + rb.m_Impulse;
            if (rb.useGravity) v += gravity * dt;
            v *= Mathf.Max(0f, 1f - rb.drag * dt);
            Vector3 w = rb.angularVelocity + rb.m_Torque * dt + rb.m_AngularImpulse;
            w *= Mathf.Max(0f, 1f - rb.angularDrag * dt);
            rb.m_Force = rb.m_Impulse = rb.m_Torque = rb.m_AngularImpulse = Vector3.zero;
            RigidbodyConstraints k = rb.constraints;
            if ((k & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
            if ((k & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
            if ((k & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
            if ((k & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0f;
            if ((k & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
            if ((k & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0f;
            Transform t = rb.transform;
            Vector3 p = t.position + v * dt;
            // A floor at y = 0 stops every non-kinematic body from falling lower and cancels its
            // downward speed; Unity has no such built-in ground.
            if (p.y < 0f)
            {
                p.y = 0f;
                if (v.y < 0f) v.y = 0f;
            }
            t.position = p;
            if (w.sqrMagnitude > 0f) t.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * t.rotation;
            rb.velocity = v;
            rb.angularVelocity = w;
        }

        // Ray against an axis-aligned box; distance in units of dir.
        internal static bool Slab(Vector3 origin, Vector3 dir, Vector3 min, Vector3 max, out float distance, out int axis, out bool negative)
        {
            float tmin = 0f, tmax = float.MaxValue;
            distance = 0f;
            axis = 0;
            negative = false;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(dir[i]) < 1e-9f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                bool neg = true;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; neg = false; }
                if (t1 > tmin) { tmin = t1; axis = i; negative = neg; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            distance = tmin;
            return true;
        }
    }
}
