// Stand-in for the Unity 5 engine's player loop: keeps the scene (live GameObjects and MonoBehaviours),
// sends the Unity messages found by reflection (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate,
// OnDisable, OnDestroy, OnApplicationPause, OnApplicationQuit, OnLevelWasLoaded...), resumes coroutines,
// runs Invoke calls and end-of-frame destroys. Driven by UnityEngine.Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class EngineLoop
    {
        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> s_Invokes = new List<InvokeCall>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_MethodCache = new Dictionary<(Type, string, int), MethodInfo>();
        internal static readonly object s_Lock = new object();

        class InvokeCall
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
        }

        // ---- the scene ----
        internal static void AddGameObject(GameObject go) { s_GameObjects.Add(go); }
        internal static void AddBehaviour(MonoBehaviour mb) { s_Behaviours.Add(mb); }
        internal static GameObject[] LiveGameObjects() { return s_GameObjects.ToArray(); }
        internal static int RootIndex(Transform t)
        {
            int i = 0;
            foreach (GameObject go in s_GameObjects)
            {
                if (go.m_Transform == t) return i;
                if (go.m_Transform.m_Parent == null) i++;
            }
            return -1;
        }

        internal static List<Object> FindObjects(Type type, bool activeOnly)
        {
            var result = new List<Object>();
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (go.m_Destroyed || (activeOnly && !go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go)) result.Add(go);
                foreach (Component c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
            }
            return result;
        }

        // ---- messages ----
        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            MethodInfo found;
            lock (s_MethodCache)
            {
                if (s_MethodCache.TryGetValue(key, out found)) return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argCount || (argCount < 0 && n <= 1)) { found = m; break; }
                }
            }
            lock (s_MethodCache) s_MethodCache[key] = found;
            return found;
        }

        // Calls a message if the behaviour's class has it; exceptions are logged as Unity logs them.
        internal static bool Send(MonoBehaviour mb, string message, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, args.Length);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(mb, args);
                IEnumerator e = r as IEnumerator;
                if (e != null && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy) StartCoroutine(mb, e, null);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex, mb); }
            catch (ArgumentException ex) { Debug.LogException(ex, mb); }
            return true;
        }

        internal static void SendScriptable(ScriptableObject so, string message)
        {
            MethodInfo m = FindMethod(so.GetType(), message, 0);
            if (m == null) return;
            try { m.Invoke(so, new object[0]); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex, so); }
        }

        internal static bool SendMessageTo(GameObject go, string method, object value)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                MethodInfo m = FindMethod(mb.GetType(), method, -1);
                if (m == null) continue;
                received = true;
                object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { value };
                try { m.Invoke(mb, args); }
                catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex, mb); }
            }
            return received;
        }

        internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string method, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), method, value == null ? -1 : 1);
            if (m == null) { Debug.LogError("Coroutine '" + method + "' couldn't be started!"); return null; }
            object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { value };
            return m.Invoke(mb, args) as IEnumerator;
        }

        // ---- activation ----
        internal static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (mb.m_Destroyed) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Send(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_EnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
            {
                mb.m_EnableCalled = true;
                Send(mb, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_EnableCalled) return;
            mb.m_EnableCalled = false;
            Send(mb, "OnDisable");
        }

        // The object became active in the hierarchy: Awake and OnEnable for it and its active children.
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && go.activeInHierarchy) AwakeAndEnable(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) Activate(child.gameObject);
        }

        // The object became inactive: OnDisable for it and its children; their coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                Disable(mb);
                StopCoroutines(mb, co => true);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) Deactivate(child.gameObject);
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivate(go);
                DestroyTree(go);
                go.m_Transform.SetParentRaw(null);
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    Disable(mb);
                    if (mb.m_Awoken) Send(mb, "OnDestroy");
                    ForgetBehaviour(mb);
                }
                if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                if (mb.m_Awoken) Send(mb, "OnDestroy");
                ForgetBehaviour(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            go.m_Destroyed = true;
            s_GameObjects.Remove(go);
        }

        static void ForgetBehaviour(MonoBehaviour mb)
        {
            StopCoroutines(mb, co => true);
            CancelInvokes(mb, null);
            mb.m_Destroyed = true;
            s_Behaviours.Remove(mb);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine();
            co.m_Owner = owner;
            co.m_Routine = routine;
            co.m_MethodName = methodName;
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Owner == (object)owner && !co.m_Done && match(co)) Finish(co);
            }
        }

        // Runs the coroutine until its next yield; a yielded IEnumerator runs nested in it.
        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e, co.m_Owner);
                    Finish(co);
                    return;
                }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object cur = top.Current;
                IEnumerator nested = cur as IEnumerator;
                if (nested != null) { co.m_Stack.Push(nested); continue; }
                co.m_Wait = cur;
                co.m_WaitFrame = Time.frameCount;
                WaitForSeconds wfs = cur as WaitForSeconds;
                if (wfs != null) co.m_ResumeAt = Time.time + wfs.m_Seconds;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            s_Coroutines.Remove(co);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.m_Wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (co.m_WaitFrame >= Time.frameCount) return false;
            if (w is WaitForSeconds) return Time.time >= co.m_ResumeAt;
            Coroutine other = w as Coroutine;
            if (other != null) return other.m_Done;
            AsyncOperation op = w as AsyncOperation;
            if (op != null) return op.isDone;
            WWW www = w as WWW;
            if (www != null) return www.isDone;
            // Any yielded value not tested above resumes on the first frame after the yield, in
            // the pass after Update. Unity resumes a WaitForFixedUpdate after the FixedUpdate
            // calls instead.
            return true;
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done || co.m_Owner.m_Destroyed) continue;
                if (!Ready(co, endOfFrame)) continue;
                co.m_Wait = null;
                Step(co);
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            if (FindMethod(owner.GetType(), method, 0) == null)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            s_Invokes.Add(new InvokeCall { owner = owner, method = method, time = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Exists(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(call) || call.time > Time.time) continue;
                if (call.repeat > 0f) call.time += call.repeat; else s_Invokes.Remove(call);
                if (!call.owner.m_Destroyed) Send(call.owner, call.method);
            }
        }

        // ---- the frame ----
        static float s_FixedTime;

        static IEnumerable<MonoBehaviour> Running()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Awoken && mb.m_Enabled && mb.m_GameObject.activeInHierarchy) yield return mb;
        }

        static void StartIfNeeded(MonoBehaviour mb)
        {
            if (mb.m_Started) return;
            mb.m_Started = true;
            Send(mb, "Start");
        }

        // One frame: Start (once), FixedUpdate at Time.fixedDeltaTime steps, Update, coroutines and
        // Invoke calls, LateUpdate, end-of-frame coroutines, then the destroys that are due.
        internal static void RunFrame()
        {
            foreach (MonoBehaviour mb in Running()) StartIfNeeded(mb);

            int steps = 0;
            // FixedUpdate is capped at 50 steps per frame in this stub, while Unity limits the
            // catch-up through Time.maximumDeltaTime. When the cap is reached, the fixed clock
            // jumps to Time.time and the rest is dropped. For example, a 2 second frame with a
            // 0.02 step runs 50 FixedUpdates here instead of 100.
            while (s_FixedTime + Time.fixedDeltaTime <= Time.time && steps < 50)
            {
                s_FixedTime += Time.fixedDeltaTime;
                steps++;
                Time.s_InFixed = true;
                foreach (MonoBehaviour mb in Running()) if (mb.m_Started) Send(mb, "FixedUpdate");
                Time.s_InFixed = false;
            }
            if (steps == 50) s_FixedTime = Time.time;

            foreach (MonoBehaviour mb in Running())
            {
                StartIfNeeded(mb);
                if (!mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.activeInHierarchy) Send(mb, "Update");
            }
            ResumeCoroutines(false);
            RunInvokes();
            foreach (MonoBehaviour mb in Running()) if (mb.m_Started) Send(mb, "LateUpdate");
            ResumeCoroutines(true);

            foreach (var pair in s_DestroyQueue.ToArray())
            {
                if (pair.Value > Time.time) continue;
                s_DestroyQueue.Remove(pair);
                DestroyNow(pair.Key);
            }
        }

        // Sends a message with arguments to every behaviour on an active object (OnApplicationPause...).
        internal static void Broadcast(string message, object[] args)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) Send(mb, message, args);
        }

        // Application quit: OnApplicationQuit to every behaviour, then every object is destroyed.
        internal static void Shutdown()
        {
            Broadcast("OnApplicationQuit", new object[0]);
            foreach (GameObject go in s_GameObjects.ToArray())
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null) DestroyNow(go);
        }

        internal static void Clear()
        {
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
            }
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            s_FixedTime = 0f;
        }
    }
}
