// Stand-in for UnityEngine.GameObject (Unity 5 engine): a named object in the scene with a Transform,
// an active flag and a list of components; AddComponent runs Awake/OnEnable, SendMessage goes by reflection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        internal bool m_IsAsset;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        // An asset GameObject (a prefab read from a bundle) is not in the scene: it gets no messages.
        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            m_IsAsset = isAsset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!isAsset) EngineLoop.AddGameObject(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is stored; Unity accepts only layers 0 to 31 and reports an error for others.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is stored, and null becomes "Untagged"; Unity reports an error when the tag
        /// is not defined in the tag manager.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
        public bool isStatic { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_IsAsset || m_Destroyed || !m_ActiveSelf) return false;
                Transform p = m_Transform.m_Parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }
        [Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (was == now) return;
            if (now) EngineLoop.Activate(this); else EngineLoop.Deactivate(this);
        }

        /// <summary>
        /// Only compares the strings; Unity's CompareTag also reports an error for a tag that is
        /// not defined.
        /// </summary>
        public bool CompareTag(string tag) { return m_Tag == tag; }

        public Component AddComponent(Type componentType) { return AddComponentInternal(componentType, true); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponentInternal(Type componentType, bool runMessages)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + componentType);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform)) m_Transform.ReplaceWith(new RectTransform());
                return m_Transform;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && (typeof(Transform).IsAssignableFrom(t) || GetComponent(t) == null)) AddComponentInternal(t, runMessages);
            // No DisallowMultipleComponent check is made, so a second instance is always added;
            // Unity refuses it and logs an error.
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !m_IsAsset)
            {
                EngineLoop.AddBehaviour(mb);
                if (runMessages && activeInHierarchy) EngineLoop.AwakeAndEnable(mb);
            }
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components) if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public Component[] GetComponents(Type type) { return Collect<Component>(type, false, false, false).ToArray(); }
        public T[] GetComponents<T>() { return Collect<T>(typeof(T), false, false, false).ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(Collect<T>(typeof(T), false, false, false)); }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> l = Collect<Component>(type, true, false, includeInactive);
            return l.Count > 0 ? l[0] : null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return Collect<Component>(type, true, false, includeInactive).ToArray(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(typeof(T), true, false, includeInactive).ToArray(); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(Collect<T>(typeof(T), true, false, includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }

        public Component GetComponentInParent(Type type)
        {
            List<Component> l = Collect<Component>(type, false, true, false);
            return l.Count > 0 ? l[0] : null;
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component[] GetComponentsInParent(Type type) { return GetComponentsInParent(type, false); }
        public Component[] GetComponentsInParent(Type type, bool includeInactive) { return Collect<Component>(type, false, true, includeInactive).ToArray(); }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return Collect<T>(typeof(T), false, true, includeInactive).ToArray(); }

        // Components of this object, then (depth first) of its children, or of its parents.
        // As in Unity, the InChildren/InParent searches skip inactive objects unless asked.
        internal List<T> Collect<T>(Type type, bool children, bool parents, bool includeInactive)
        {
            var result = new List<T>();
            if (children) CollectDown(this, type, includeInactive, result, true);
            else if (parents)
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (includeInactive || t.gameObject.activeInHierarchy || t.gameObject.m_IsAsset) AddOwn(t.gameObject, type, result);
            }
            else AddOwn(this, type, result);
            return result;
        }

        // The components of type T (a class or an interface) that are not disabled Behaviours.
        internal List<T> EnabledComponents<T>()
        {
            List<T> result = Collect<T>(typeof(T), false, false, false);
            result.RemoveAll(c => c is Behaviour b && !b.enabled);
            return result;
        }

        static void CollectDown<T>(GameObject go, Type type, bool includeInactive, List<T> result, bool first)
        {
            if (!first && !includeInactive && !go.m_ActiveSelf) return;
            if (first && !includeInactive && !go.activeInHierarchy && !go.m_IsAsset) return;
            AddOwn(go, type, result);
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) CollectDown(child.gameObject, type, includeInactive, result, false);
        }

        static void AddOwn<T>(GameObject go, Type type, List<T> result)
        {
            foreach (Component c in go.m_Components.ToArray()) if (!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add((T)(object)c);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = EngineLoop.SendMessageTo(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = false;
            foreach (Transform t in Collect<Transform>(typeof(Transform), true, false, false)) received |= EngineLoop.SendMessageTo(t.gameObject, methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = m_Transform; t != null; t = t.m_Parent) received |= EngineLoop.SendMessageTo(t.gameObject, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }

        // GameObject.Find: "a/b/c" is a path from a root object; a plain name is any active object with it.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in EngineLoop.LiveGameObjects())
                {
                    if (root.m_Transform.m_Parent != null || root.name != first || !root.activeInHierarchy) continue;
                    if (slash < 0) return root;
                    Transform t = root.m_Transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in EngineLoop.LiveGameObjects()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// A tag that is not defined just finds nothing in this stub, while Unity throws a
        /// UnityException.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineLoop.LiveGameObjects()) if (go.m_Tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (GameObject go in EngineLoop.LiveGameObjects()) if (go.m_Tag == tag && go.activeInHierarchy) l.Add(go);
            return l.ToArray();
        }
    }
}
