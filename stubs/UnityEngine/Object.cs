// Stand-in for the Unity engine: Object (null-equality once destroyed, Destroy, Find, Instantiate cloning trees with references remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        [NonSerialized] internal bool destroyed;
        public virtual string name { get => _name; set => _name = value; }
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) { bool x = !a, y = !b; return x || y ? x && y : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        internal Object Copy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj, float t = 0f) => EngineHost.QueueDestroy(obj, t);
        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (g is not null) g.transform.root.gameObject.keep = true;
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = EngineHost.Scene().Where(g => g.activeInHierarchy)
                .SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType).Cast<Object>()).ToList();
            var arr = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
            return (Object[])arr;
        }
        public static Object Instantiate(Object original) => Cloner.Clone(original, null, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, default);
    }

    // Copies a GameObject tree like Unity's serializer: public and [SerializeField] fields (all fields of engine
    // components), arrays, lists and [Serializable] classes deep; references into the tree point at the clone.
    static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> cache = new();

        internal static Object Clone(Object o, Vector3? pos, Quaternion rot)
        {
            var src = o as GameObject ?? (o as Component)?.gameObject;
            if (src is null)
            {
                // Anything that is neither a GameObject nor a Component becomes a shallow
                // memberwise copy, so its arrays, lists and class fields stay shared with the
                // original, unlike Unity's serialized copy. A null original throws
                // NullReferenceException at this call, where Unity throws ArgumentException.
                var a = o.Copy();
                a.name = o.name + "(Clone)";
                return a;
            }
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(src, map);
            foreach (var kv in map)
                if (kv.Key is Component c && c is not Transform) CopyFields(c, kv.Value, map, 0);
            root.name = src.name + "(Clone)";
            root.transform.localPosition = pos ?? src.transform.position;
            root.transform.localRotation = pos.HasValue ? rot : src.transform.rotation;
            if (!EngineHost.building) EngineHost.RefreshTree(root);
            return map[o];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name) { active = src.active };
            Transform s = src.transform, t = g.transform;
            map[src] = g;
            map[s] = t;
            t.localPosition = s.localPosition;
            t.localRotation = s.localRotation;
            t.localScale = s.localScale;
            foreach (var c in src.components)
                if (c is not Transform) g.Attach((Component)(map[c] = (Component)Activator.CreateInstance(c.GetType(), true)));
            foreach (var child in s.children)
            {
                var ct = CloneTree(child.gameObject, map).transform;
                ct.parentRaw = t;
                t.children.Add(ct);
            }
            return g;
        }

        static FieldInfo[] Fields(Type t)
        {
            if (cache.TryGetValue(t, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var x = t; x != null && x != typeof(Component) && x != typeof(object); x = x.BaseType)
                foreach (var f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && Serializable(f.FieldType)
                        && (f.IsPublic || x.Namespace == "UnityEngine" || f.IsDefined(typeof(SerializeField))))
                        list.Add(f);
            return cache[t] = list.ToArray();
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsAbstract || typeof(Delegate).IsAssignableFrom(t) || t.ContainsGenericParameters || (t.Namespace ?? "").StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (var f in Fields(src.GetType())) f.SetValue(dst, Copy(f.GetValue(src), f.FieldType, map, depth));
        }

        // Unity never keeps null for strings, arrays, lists and serializable classes: they come back empty.
        static object Copy(object v, Type ft, Dictionary<Object, Object> map, int depth)
        {
            if (v is Object o) return map.TryGetValue(o, out var c) ? c : o;
            if (ft.IsValueType || typeof(Object).IsAssignableFrom(ft) || depth > 7) return v;
            if (v == null)
                return ft == typeof(string) ? "" : ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : New(ft);
            if (v is string) return v;
            var vt = v.GetType();
            if (v is Array a)
            {
                var r = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), vt.GetElementType(), map, depth + 1), i);
                return r;
            }
            if (v is IList l && vt.IsGenericType)
            {
                var r = (IList)Activator.CreateInstance(vt);
                foreach (var x in l) r.Add(Copy(x, vt.GetGenericArguments()[0], map, depth + 1));
                return r;
            }
            var n = New(vt);
            CopyFields(v, n, map, depth + 1);
            return n;
        }

        static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
    }
}
