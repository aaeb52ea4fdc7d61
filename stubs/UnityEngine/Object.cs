// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
// Plain C# objects; the frame loop that drives them lives in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model with plain C# objects. A GameObject is created with its
    /// Transform and keeps a list of components, and components find their object and each other
    /// through that list. Transforms form a parent/child tree, and world position, rotation and
    /// scale are worked out from local values each time they are read. A destroyed object compares
    /// equal to null, and creation, activation, added components, destruction, coroutines and
    /// invokes are passed on to Engine.
    /// </summary>
    public enum HideFlags { HideInHierarchy = 1 }

    public class Object
    {
        [SerializeField] string m_name = "";
        [NonSerialized] internal bool destroyed;
        public HideFlags hideFlags;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Returns the name alone, while Unity's ToString also adds the type in parentheses after
        /// the name.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original, null, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Instantiate(original, position, rotation, null); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.LiveObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is T t) return t;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal Transform m_transform;
        [NonSerialized] internal bool m_active = true;
        [NonSerialized] internal SceneData scene;   // only set on roots; null for prefabs and children
        [NonSerialized] internal bool prefab;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            components.Add(m_transform);
            Engine.Created(this);
        }
        internal GameObject(string name, bool bare) { this.name = name; }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed) return false;
                for (Transform t = m_transform; t != null; t = t.parent) if (!t.gameObject.m_active) return false;
                return Engine.InScene(this);
            }
        }
        public void SetActive(bool value)
        {
            if (m_active == value) return;
            m_active = value;
            if (value) Engine.Activated(this); else Engine.Deactivated(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            components.Add(c);
            c.OnAdded();
            Engine.ComponentAdded(c);
            return c;
        }
        public T GetComponent<T>() { return m_transform.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_transform.GetComponentsInChildren<T>(includeInactive); }
        public T[] GetComponents<T>() { return m_transform.GetComponents<T>(); }

        public static GameObject Find(string name) { return Engine.Find(name); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Tags are compared as plain strings, so a tag that is not defined gives an empty
            // array here, unlike Unity, which throws a UnityException.
            return Engine.LiveObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_gameObject;
        /// <summary>
        /// Neither this nor tag or name checks Alive, so a destroyed component still reaches its
        /// object and name here, where Unity throws MissingReferenceException.
        /// </summary>
        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform
        {
            get
            {
                Alive();
                return m_gameObject.m_transform;
            }
        }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
        internal virtual void OnAdded() { }
        // Unity throws on a destroyed object's engine-side members.
        internal void Alive()
        {
            if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_gameObject.components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public T[] GetComponents<T>()
        {
            return m_gameObject.components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(transform, list, includeInactive, true);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, List<T> list, bool includeInactive, bool self)
        {
            if (!self && !includeInactive && !t.gameObject.m_active) return;
            foreach (Component c in t.gameObject.components) if (c is T x && !c.destroyed) list.Add(x);
            foreach (Transform ch in t.children.ToArray()) Collect(ch, list, includeInactive, false);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.GetComponent<T>();
                if (c != null && !(c is Object o && o == null)) return c;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_enabled = true;
        /// <summary>
        /// Setting enabled only stores the flag, while Unity also calls OnEnable or OnDisable on a
        /// MonoBehaviour whose object is active when the value changes.
        /// </summary>
        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal int yieldFrame;
        internal bool done;
    }

    public class YieldInstruction { }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
        }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
    }


    public sealed class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        [SerializeField] internal Vector3 m_localPosition;
        [SerializeField] internal Quaternion m_localRotation = Quaternion.identity;
        [SerializeField] internal Vector3 m_localScale = Vector3.one;

        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index)
        {
            Alive();
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            bool wasIn = gameObject.activeInHierarchy;
            SceneData sc = Engine.SceneOf(gameObject);
            if (m_parent != null) m_parent.children.Remove(this); else Engine.RemoveRoot(gameObject);
            m_parent = p;
            if (p != null) { p.children.Add(this); gameObject.scene = null; }
            else { gameObject.scene = sc; Engine.AddRoot(gameObject); }
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (!wasIn && gameObject.activeInHierarchy) Engine.Activated(gameObject);
            else if (wasIn && !gameObject.activeInHierarchy) Engine.Deactivated(gameObject);
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public int GetSiblingIndex() { return m_parent != null ? m_parent.children.IndexOf(this) : Engine.RootIndex(gameObject); }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, p);
            return m_parent == null ? local : m_parent.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = m_parent == null ? p : m_parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(m_localRotation) * (q - m_localPosition);
            return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
        }
        public void Rotate(Vector3 euler) { m_localRotation = m_localRotation * Quaternion.Euler(euler); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 axis, float angle) { m_localRotation = m_localRotation * Quaternion.AngleAxis(angle, axis); }
    }

    public class UnityException : Exception { public UnityException(string m) : base(m) { } }
    public class MissingReferenceException : Exception { public MissingReferenceException(string m) : base(m) { } }
}
