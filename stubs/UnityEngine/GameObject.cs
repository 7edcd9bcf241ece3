// Stand-in for the Unity engine: GameObject (components, activity, messages) and Transform (hierarchy, positions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool active = true, keep, asset;
        internal int serial;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            Attach(transform = new Transform());
            serial = ++EngineHost.serial;
            EngineHost.objects.Add(this);
        }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentRaw is null || transform.parentRaw.gameObject.activeInHierarchy);
        internal bool IsAsset
        {
            get
            {
                for (var t = transform; t is not null; t = t.parentRaw) if (t.gameObject.asset) return true;
                return false;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            EngineHost.RefreshTree(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (EngineHost.building) { c.held = true; EngineHost.pending.Add(c); }
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t == typeof(Collider) ? typeof(BoxCollider) : t);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            EngineHost.Refresh(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var c in transform.children.ToArray())
                foreach (var g in c.gameObject.Tree()) yield return g;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t is not null; t = t.parentRaw)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T c) return c;
            return default;
        }

        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

        public static GameObject Find(string name) =>
            EngineHost.Scene().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        // Calls the method of that name on every script of this object (private ones too); a missing one is ignored.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed) EngineHost.Message(m, methodName, value);
        }
        /// <summary>
        /// Neither overload reads options, so RequireReceiver logs no error when no script has the
        /// method, whereas Unity reports a missing receiver.
        /// </summary>
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
    }

    public class Transform : Component
    {
        internal Transform parentRaw;
        internal readonly List<Transform> children = new();
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 position
        {
            get => parentRaw is null ? lp : parentRaw.TransformPoint(lp);
            set => lp = parentRaw is null ? value : parentRaw.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentRaw is null ? lr : parentRaw.rotation * lr;
            set => lr = parentRaw is null ? value : Quaternion.Inverse(parentRaw.rotation) * value;
        }
        public Vector3 lossyScale => parentRaw is null ? ls : Vector3.Scale(parentRaw.lossyScale, ls);

        public Vector3 TransformPoint(Vector3 p)
        {
            var q = lp + lr * Vector3.Scale(ls, p);
            return parentRaw is null ? q : parentRaw.TransformPoint(q);
        }
        public Vector3 InverseTransformPoint(Vector3 w)
        {
            var q = parentRaw is null ? w : parentRaw.InverseTransformPoint(w);
            return Vector3.Div(Quaternion.Inverse(lr) * (q - lp), ls);
        }

        public Transform parent { get => parentRaw; set => SetParent(value); }
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position, sc = lossyScale;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            parentRaw?.children.Remove(this);
            parentRaw = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                ls = p is null ? sc : Vector3.Div(sc, p.lossyScale);
            }
            if (was != gameObject.activeInHierarchy) EngineHost.RefreshTree(gameObject);
        }
        public Transform root => parentRaw is null ? this : parentRaw.root;
        public int childCount => children.Count;
        /// <summary>
        /// An index outside 0 to childCount - 1 throws the list's ArgumentOutOfRangeException here,
        /// where Unity throws a UnityException for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index) => children[index];
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (var part in name.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == part)) is null) return null;
            return t;
        }
    }
}
