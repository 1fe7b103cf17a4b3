// Stand-in for UnityEngine.Object (Unity 5 engine): names, instance ids, "destroyed equals null",
// Instantiate (copy of the object tree), Destroy, DontDestroyOnLoad and FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextInstanceID;
        readonly int m_InstanceID;
        string m_Name = "";
        internal bool m_Destroyed;

        public Object() { m_InstanceID = Interlocked.Increment(ref s_NextInstanceID); }

        public string name { get { return GetName(); } set { SetName(value); } }

        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value ?? ""; }

        public int GetInstanceID() { return m_InstanceID; }
        public override int GetHashCode() { return m_InstanceID; }
        public override bool Equals(object other) { Object o = other as Object; if (o == null && other != null && !(other is Object)) return false; return this == o; }
        public override string ToString() { return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            // allowDestroyingAssets is ignored here, so any object is destroyed at once; Unity
            // refuses to destroy an asset unless that flag is true and logs an error instead.
            EngineLoop.DestroyNow(obj);
        }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineLoop.FindObjects(type, true)) return o;
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type type) { return EngineLoop.FindObjects(type, true).ToArray(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<Object> found = EngineLoop.FindObjects(typeof(T), true);
            T[] result = new T[found.Count];
            for (int i = 0; i < found.Count; i++) result[i] = (T)found[i];
            return result;
        }

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return Instantiate(original, parent, false); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.Clone(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.Clone(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }
    }

    // Instantiate: copies a GameObject tree (or one asset object) with every component's fields;
    // references to objects inside the copied tree are pointed at their copies.
    static class Cloner
    {
        static readonly HashSet<Type> s_EngineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(GameObject), typeof(Transform) };

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject;
            if (srcRoot == null && original is Component) srcRoot = ((Component)original).gameObject;
            if (srcRoot == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(srcRoot, map);
            root.name = srcRoot.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            Transform rt = root.transform;
            Transform st = srcRoot.transform;
            if (parent != null) rt.SetParent(parent, false);
            if (position.HasValue)
            {
                rt.position = position.Value;
                rt.rotation = rotation.Value;
            }
            else if (parent != null && worldSpace)
            {
                // Only the world position and rotation are restored after parenting; Unity's
                // instantiateInWorldSpace also keeps the world scale, while here the copied local
                // scale stays as it is.
                rt.position = st.position;
                rt.rotation = st.rotation;
            }
            if (root.activeInHierarchy) EngineLoop.Activate(root);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            Transform st = src.transform;
            if (st is RectTransform) go.AddComponent<RectTransform>();
            Transform t = go.transform;
            map[st] = t;
            t.m_LocalPosition = st.m_LocalPosition;
            t.m_LocalRotation = st.m_LocalRotation;
            t.m_LocalScale = st.m_LocalScale;
            if (st is RectTransform) CopyFields(st, t, map);
            foreach (Component c in src.m_Components)
            {
                if (c is Transform) continue;
                Component nc = go.AddComponentInternal(c.GetType(), false);
                if (c is Behaviour) ((Behaviour)nc).m_Enabled = ((Behaviour)c).m_Enabled;
                map[c] = nc;
            }
            foreach (Transform child in st.m_Children)
            {
                GameObject cgo = CopyTree(child.gameObject, map);
                cgo.transform.SetParentRaw(t);
            }
            return go;
        }

        // Copies every instance field below the engine's own base classes. Engine objects are remapped
        // into the copy; arrays and lists are copied one level; a delegate stays as the new object has it;
        // another reference object stays the new object's own if its constructor made one, else is shared.
        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            // Every instance field is copied here, private ones included, and plain class objects
            // are shared or left as the new object made them; Unity's Instantiate copies only
            // serialized fields (public or marked SerializeField, of serializable types) and makes
            // deep copies of nested serializable classes.
            for (Type t = src.GetType(); t != null && !s_EngineBases.Contains(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly && f.FieldType.IsValueType == false && f.GetValue(dst) != null) continue;
                    object v = f.GetValue(src);
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(dst, CopyValue(v, f.GetValue(dst), map));
                }
            }
        }

        static object CopyValue(object v, object fresh, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            Object uo = v as Object;
            if (!ReferenceEquals(uo, null))
            {
                Object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : v;
            }
            Array arr = v as Array;
            if (arr != null)
            {
                Array copy = (Array)arr.Clone();
                if (arr.Rank == 1) for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), null, map), i);
                return copy;
            }
            if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in (IList)v) list.Add(CopyValue(item, null, map));
                return list;
            }
            return fresh ?? v;
        }
    }
}
