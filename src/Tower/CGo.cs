/*
 * Wraps a pooled Unity GameObject whose prefab arrives asynchronously, so its transform, parent,
 * activity and children can be set at any time. Load requests the resource and can load a named
 * placeholder synchronously for the meantime. Each position, scale, rotation, direction, parent
 * and active setter either applies to the final object at once or queues a CViewCmd. A queued
 * command runs on the placeholder and runs again once _OnResCallBack installs the final object. A
 * child records its parent, and the parent attaches the child's transform and lists it in
 * m_children so a reload can restore it. Unload must precede FakeDtr.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Tower
{
    /// <summary>
    /// Holds at most two objects: m_temObj, a placeholder shown while loading, and m_viewObj, the
    /// final object. The private _SetX helpers act on the final object when present and otherwise
    /// on the placeholder.
    /// </summary>
    public class CGo : CResourceAsker
    {
        /// <summary>
        /// Each successful Load sets this to 1 and Unload sets it to 0. Load treats a value above 0
        /// as a reload of an object that already holds resources and children.
        /// </summary>
        protected int m_refNum = 0;
        /// <summary>
        /// True from Load until _OnResCallBack accepts the resource. _ResAskChecker reports it, so
        /// clearing it in Unload makes a pending asynchronous answer be ignored.
        /// </summary>
        protected bool m_needRes = false;
        /// <summary>
        /// Commands for the final object. This list owns the pooled CViewCmd instances and returns
        /// each to the cache after it runs on m_viewObj.
        /// </summary>
        protected List<CViewCmd> m_commands = new List<CViewCmd>();
        /// <summary>
        /// Holds the same instances as m_commands, added only while m_viewObj is null so they can
        /// also run on the placeholder. Clearing this list never deletes them.
        /// </summary>
        protected List<CViewCmd> m_temCommands = new List<CViewCmd>();
        /// <summary>
        /// Local position and rotation commands issued while the parent was not loaded.
        /// _OnParentSet replays them right after this object is attached under that parent.
        /// </summary>
        protected List<CViewCmd> m_parentChangeCommands = new List<CViewCmd>();
        protected System.Action<CGo> m_callBack = null;
        protected GameObject m_viewObj = null;
        protected GameObject m_temObj = null;
        protected bool m_isPosLocal = false;
        protected Vector3 m_position = Vector3.zero;
        protected Vector3 m_localPos = Vector3.zero;
        protected Vector3 m_scale = Vector3.one;
        /// <summary>
        /// Scale the placeholder or final prefab had when it arrived. _RevertSetting restores it
        /// before the object goes back to the pool.
        /// </summary>
        protected Vector3 m_orgScale = Vector3.one;
        protected Vector3 m_rotation = Vector3.zero;
        protected Vector3 m_direction = Vector3.forward;
        protected CGo m_parentGo = null;
        protected string m_goResName = null;
        protected string m_temResName = null;
        /// <summary>
        /// These four fields hold the state of a running direction tween: its start direction, its
        /// progress from 0 upward, its step per tick and its timer id. An id of 0 means no tween
        /// runs.
        /// </summary>
        protected Vector3 m_lastDirection = Vector3.forward;
        protected float m_dirTimerLerpTime = 0;
        protected float m_dirTimerLerpScale;
        protected ulong m_dirTimerId = 0;
        /// <summary>
        /// Children attached under this object, each mapped to the sub-path it hangs from. Load
        /// uses this to detach and re-attach them across a reload.
        /// </summary>
        protected Dictionary<CGo, string> m_children = new Dictionary<CGo, string>();
        /// <summary>
        /// Cache of transforms that GetPosition found for a point path. It is cleared whenever a
        /// new final object arrives.
        /// </summary>
        protected Dictionary<string, Transform> m_points = new Dictionary<string, Transform>();

        public CGo(){}

        /// <summary>
        /// Resets queues, names, flags and the callback so a reused instance starts empty.
        /// Transform values and object references are reset by Unload, not here.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_isPosLocal = false;
            m_parentGo = null;
            m_goResName = null;
            m_temResName = null;
            m_dirTimerLerpTime = 0;
            m_dirTimerId = 0;
            m_commands.Clear();
            m_temCommands.Clear();
            m_parentChangeCommands.Clear();
            m_children.Clear();
            m_points.Clear();
            m_refNum = 0;
            m_needRes = false;
            m_callBack = null;
        }

        /// <summary>
        /// Logs an error while a resource name is still held, meaning Unload was not called first.
        /// Only Unload hands the objects and resources back.
        /// </summary>
        public override void FakeDtr()
        {
            base.FakeDtr();
            if (m_goResName != null)
            {
                Debuger.Err("CGo:FakeDtr >> DeleteCGo前需要先Unload", m_goResName, m_temResName, m_viewObj, m_temObj);
            }
        }

        /// <summary>
        /// Returns false for an empty name or for the name already loaded. Returns true once the
        /// new request has been started.
        /// </summary>
        public virtual bool  Load(string resName, string temResName = null, Resource.ResourceChecker checkFunc = null, IParam checkArg = null)
        {
            if (string.IsNullOrEmpty(resName))
            {
                Debuger.Err("CGo:Load>>resName为空");
                return false;
            }
            // Names are compared after lowercasing and removing spaces, so "Tower A" and "towera"
            // count as the same resource.
            resName = resName.ToLower();
            resName = resName.Replace(" ", string.Empty);
            if (m_goResName ==resName)return false;
            // Reload path: children still parented here are hidden and detached, and stale entries
            // are dropped. The old resources are then returned and both objects recycled before
            // the new name is stored.
            if (m_refNum > 0)
            {
                if (m_children.Count > 0)
                {
                    List<CGo> removeItems = new List<CGo>();
                    foreach (CGo child in m_children.Keys)
                    {
                        // A child whose m_parentGo points elsewhere has been given another parent,
                        // so only its entry is removed. SetParent(null) also clears the child's
                        // own m_parentGo until the re-attachment below sets it again.
                        if ((child.m_parentGo == this))
                        {
                            child.SetActive(false);
                            child.SetParent(null);
                            continue;
                        }
                        removeItems.Add(child);
                    }
                    for (int ndx = 0; ndx < removeItems.Count; ++ndx)
                    {
                        m_children.Remove(removeItems[ndx]);
                    }
                }
                if (!string.IsNullOrEmpty(m_goResName))
                {
                    _ReturnRes(m_goResName);
                }
                if (!string.IsNullOrEmpty(m_temResName))
                {
                    _ReturnRes(m_temResName);
                }
                _RecycleGO(m_temObj);
                _RecycleGO(m_viewObj);
                m_temObj = null;
                m_viewObj = null;
                // Queues the current direction and position so the next object takes them over.
                // Because m_viewObj is null here, these commands also reach the placeholder.
                _BeforeReload();
            }
            m_goResName = resName;
            m_temResName = temResName;
            // Must be set before asking, because both _ResAskChecker and _OnResCallBack require
            // it.
            m_needRes = true;

            // A cached resource is installed synchronously. If checkFunc rejects it, nothing is
            // installed and m_needRes stays true, so IsLoaded remains false.
            if (SingletonTemplate<Resource>.Singleton.IsLoaded(resName))
            {
                if ((checkFunc == null) || checkFunc(checkArg))
                {
                    _OnResCallBack(resName);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(temResName))
                {
                    // The placeholder is loaded synchronously and receives every command queued so
                    // far, so earlier setters show before the real prefab arrives.
                    m_temObj = _LoadObjSync(temResName) as GameObject;
                    if (m_temObj != null)
                    {
                        m_orgScale = m_temObj.transform.localScale;
                    }
                    _DoAllCommands();
                }
                // Without a custom checker, the asynchronous answer is accepted only while
                // m_needRes is still set.
                _AskRes(resName, _OnResCallBack, (checkFunc == null) ? _ResAskChecker : checkFunc, checkArg);
            }
            // After a reload, each remembered child is re-parented under its old path and shown
            // again. If this object is not loaded yet, AddChild queues the attachment.
            if ((m_refNum > 0) && (m_children.Count > 0))
            {
                List<CGo> child = new List<CGo>(m_children.Keys);
                for (int ndx = 0; ndx < child.Count; ++ndx)
                {
                    child[ndx].SetParent(this, m_children[child[ndx]]);
                    child[ndx].SetActive(true);
                }
            }
            m_refNum = 1;
            return true;
        }

        /// <summary>
        /// Hands back everything this object holds. Children should be detached first; otherwise an
        /// error is logged and their entries are dropped anyway.
        /// </summary>
        public virtual bool Unload(bool cache = true)
        {
            m_refNum = 0;
            // Stops a running direction tween so its timer cannot touch a recycled object.
            if (m_dirTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_dirTimerId);
                m_dirTimerId = 0;
            }
            m_needRes = false;
            m_callBack = null;

            // Only m_commands owns the pooled commands; m_temCommands holds the same instances and
            // is just cleared.
            for (int i = 0; i < m_commands.Count; i++)
            {
                CClassCacheManager.Delete(m_commands[i]);
            }
            m_commands.Clear();
            m_temCommands.Clear();
            m_parentChangeCommands.Clear();
            foreach (CGo child in m_children.Keys)
            {
                if (child.m_parentGo == this)
                {
                    Debuger.Err("CGo.Unload  请先清除子节点再销毁显示对象", m_goResName, child.m_goResName, child.m_temResName);
                }
            }
            m_children.Clear();
            m_points.Clear();

            m_goResName = null;
            m_temResName = null;
            m_parentGo = null;
            // Stored transform values return to defaults, so an unloaded instance reports the
            // origin, zero rotation, unit scale and a forward direction.
            m_position.Set(0, 0, 0);
            m_localPos.Set(0, 0, 0);
            m_scale.Set(1, 1, 1);
            m_rotation.Set(0, 0, 0);
            m_direction.Set(0, 0, 1);
            m_lastDirection.Set(0, 0, 1);
            _RecycleGO(m_temObj);
            // With cache true the final object goes to the pool; with false it is destroyed with
            // Object.Destroy.
            if (cache)
            {
                _RecycleGO(m_viewObj);
            }
            else
            {
                UnityEngine.Object.Destroy(m_viewObj);
            }
            m_viewObj = null;
            m_temObj = null;
            _ReturnAllRes();
            return true;
        }

        /// <summary>
        /// Recycles either object. The object briefly stands in as m_viewObj with no placeholder,
        /// so _RevertSetting resets exactly that object, and then both fields are restored.
        /// Example: recycling m_temObj while m_viewObj is set reverts the placeholder, not the
        /// final object.
        /// </summary>
        void _RecycleGO(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject temObj = m_temObj, viewObj = m_viewObj;
            m_viewObj = obj;
            m_temObj = null;
            _RevertSetting();
            m_temObj = temObj;
            m_viewObj = viewObj;
            _RecycleObj(obj);
        }

        /// <summary>
        /// Undoes what setters may have changed on a pooled object: it detaches it from any parent
        /// and restores the original scale, a forward direction and the world origin. Subclasses
        /// add their own resets.
        /// </summary>
        protected virtual void _RevertSetting()
        {
            _SetParent(null, null);
            _SetScale(m_orgScale);
            _SetDirection(Vector3.forward);
            _SetPosition(Vector3.zero, false);
        }

        /// <summary>
        /// Checker for resource requests: an answer is accepted only while this object still wants
        /// a resource.
        /// </summary>
        protected bool _ResAskChecker(object o)
        {
            return m_needRes;
        }

        /// <summary>
        /// Installs the resource named res as the final object, flushes the command queues, and
        /// then invokes the loaded callback.
        /// </summary>
        protected void _OnResCallBack(string res)
        {

            // A stale answer is ignored. After Load("a") then Load("b"), the answer for "a"
            // returns here.
            if (res != m_goResName)
            {
                return;
            }
            if (!m_needRes)
            {
                return;
            }
            // Cleared before anything else, so IsLoaded turns true even when _GetObj yields
            // nothing.
            m_needRes = false;
            m_points.Clear();
            m_viewObj = _GetObj(res) as GameObject;
            _RecordFormalInfo();
            if (m_viewObj != null)
            {
                // The placeholder is reverted and recycled first. All commands queued since Load
                // then run once more on the final object, which deletes them afterwards.
                _RecycleGO(m_temObj);
                m_temObj = null;
                _DoAllCommands();
                if (!string.IsNullOrEmpty(m_temResName))
                {
                    _ReturnRes(m_temResName);
                }
            }
            else
            {
                // With no final object, the placeholder serves as a fallback. It is loaded here
                // when Load skipped it because the resource was already cached.
                if (m_temObj == null)
                {
                    if (!string.IsNullOrEmpty(m_temResName))
                    {
                        m_temObj = _LoadObjSync(m_temResName) as GameObject;
                        if(m_temObj != null)
                        {
                            m_orgScale = m_temObj.transform.localScale;
                        }
                        _DoAllCommands();
                    }
                }
            }
            // Runs whether or not a final object was obtained; GetRealObj then yields the final
            // object, the placeholder or null.
            if (m_callBack != null)
            {
                m_callBack(this);
            }
        }

        /// <summary>
        /// Without an object, the original scale falls back to unit scale.
        /// </summary>
        protected virtual void _RecordFormalInfo()//加载对象成功后 可根据加载对象修正信息
        {
            if (m_viewObj != null)
            {
                m_orgScale = m_viewObj.transform.localScale;
            }
            else
            {
                m_orgScale = Vector3.one;
            }
        }

        /// <summary>
        /// Overridable reload step that carries over only direction and position. Scale, rotation
        /// and active state set earlier are not re-queued.
        /// </summary>
        protected virtual void _BeforeReload()
        {
            CViewCmd<Vector3> direction = CClassCacheManager.New<CViewCmd<Vector3>>();
            direction.Init(m_direction, _SetDirection);
            _AddCommand(direction);
            CViewCmd<Vector3, bool> position = CClassCacheManager.New<CViewCmd<Vector3, bool>>();
            position.Init(m_position, m_isPosLocal, _SetPosition);
            _AddCommand(position);
        }

        /// <summary>
        /// Returns the final object when present, otherwise the placeholder, otherwise null.
        /// </summary>
        public GameObject GetRealObj()
        {
            if(m_viewObj!=null)
            {
                return m_viewObj;
            }
            return m_temObj;
        }

        /// <summary>
        /// Every command is kept for the final object, and while none exists it is also listed for
        /// the placeholder. The flush that follows applies it at once when a placeholder is shown.
        /// </summary>
        protected void _AddCommand(CViewCmd com)
        {
            m_commands.Add(com);
            if (m_viewObj == null)
            {
                m_temCommands.Add(com);
            }
            _DoAllCommands();
        }

        /// <summary>
        /// The placeholder pass runs commands without deleting them, because m_commands still owns
        /// them. The final pass runs each command and returns it to the cache. With neither object
        /// present, nothing runs and both lists keep their entries.
        /// </summary>
        protected void _DoAllCommands()
        {
            if (m_temObj != null)
            {
                for (int i = 0; i < m_temCommands.Count; i++)
                {
                    m_temCommands[i].Execute();
                }
                m_temCommands.Clear();
            }
            if (m_viewObj != null)
            {
                for (int i = 0; i < m_commands.Count; i++)
                {
                    CViewCmd viewCom = m_commands[i];
                    viewCom.Execute();
                    CClassCacheManager.Delete(viewCom);
                }
                m_commands.Clear();
            }
        }

        /// <summary>
        /// Stores the requested position as the GetPosition fallback, then applies it now or queues
        /// it.
        /// </summary>
        public void SetPosition(Vector3 pos, bool localP = false)
        {
            m_position.Set(pos.x, pos.y, pos.z);
            m_isPosLocal = localP;
            if (m_viewObj != null)
            {
                _SetPosition(pos, localP);
            }
            else
            {
                CViewCmd<Vector3, bool> com = CClassCacheManager.New<CViewCmd<Vector3, bool>>();
                com.Init(pos, localP, _SetPosition);
                _AddCommand(com);
            }

            // The copy runs in _OnParentSet after the parent has attached this transform, so a
            // local position is applied again relative to its real parent.
            if (localP && m_parentGo != null && !m_parentGo.IsLoaded())
            {   //父节点未完成加载   额外记录 保证设置位置生效
                CViewCmd<Vector3, bool> com = CClassCacheManager.New<CViewCmd<Vector3, bool>>();
                com.Init(pos, localP, _SetPosition);
                m_parentChangeCommands.Add(com);
            }
        }

        /// <summary>
        /// Sets the world or local position on the shown object; does nothing when neither object
        /// exists.
        /// </summary>
        void _SetPosition(Vector3 pos, bool localP)
        {
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null)
            {
                if (localP)
                {
                    obj.transform.localPosition = pos;
                }
                else
                {
                    obj.transform.position = pos;
                }
            }
        }

        /// <summary>
        /// m_scale is what GetScale reports, whether or not the transform has been updated yet.
        /// </summary>
        public void SetScale(Vector3 scale)
        {
            m_scale.Set(scale.x, scale.y, scale.z);
            if (m_viewObj != null)
            {
                _SetScale(scale);
            }
            else
            {
                CViewCmd<Vector3> com = CClassCacheManager.New<CViewCmd<Vector3>>();
                com.Init(scale, _SetScale);
                _AddCommand(com);
            }
        }

        void _SetScale(Vector3 scale)
        {
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null)
            {
                obj.transform.localScale = scale;
            }
        }

        public void SetRotation(Vector3 rotation, bool localR = false)
        {
            // A running direction tween would overwrite the rotation on its next tick, so it is
            // stopped first.
            if (m_dirTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_dirTimerId, true);
                m_dirTimerId = 0;
            }
            m_rotation.Set(rotation.x, rotation.y, rotation.z);
            if (m_viewObj != null)
            {
                _SetRotation(rotation, localR);
            }
            else
            {
                CViewCmd<Vector3, bool> com = CClassCacheManager.New<CViewCmd<Vector3, bool>>();
                com.Init(rotation, localR, _SetRotation);
                _AddCommand(com);
            }

            if (localR && m_parentGo != null && !m_parentGo.IsLoaded())
            {   //父节点未完成加载   额外记录 保证设置朝向生效
                CViewCmd<Vector3, bool> parentCom = CClassCacheManager.New<CViewCmd<Vector3, bool>>();
                parentCom.Init(rotation, localR, _SetRotation);
                m_parentChangeCommands.Add(parentCom);
            }
        }

        void _SetRotation(Vector3 rotation, bool localR)
        {
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null)
            {
                if (localR)
                {
                    // Angles are Euler degrees, converted by Quaternion.Euler.
                    obj.transform.localRotation = Quaternion.Euler(rotation);
                }
                else
                {
                    obj.transform.rotation = Quaternion.Euler(rotation);
                }
            }
        }

        /// <summary>
        /// m_parentGo is recorded at once, because the parent's _AddChild only attaches a child
        /// whose m_parentGo still points to it. Passing null detaches.
        /// </summary>
        public void SetParent(CGo parentGo = null, string path = null)
        {
            m_parentGo = parentGo;
            if (m_viewObj != null)
            {
                _SetParent(parentGo, path);
            }
            else
            {
                CViewCmd<CGo, string> com = CClassCacheManager.New<CViewCmd<CGo, string>>();
                com.Init(parentGo, path, _SetParent);
                _AddCommand(com);
            }
        }

        /// <summary>
        /// The transform first moves to the scene root, keeping its local values, and then the
        /// parent attaches it. If the parent is not loaded, the child stays at the root until the
        /// queued attach runs.
        /// </summary>
        void _SetParent(CGo parentGo, string path)
        {
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null)
            {
                if (parentGo != null)
                {
                    obj.transform.SetParent(null, false);
                    parentGo.AddChild(this, path);
                }
                else
                {
                    obj.transform.SetParent(null, false);
                }
            }
        }

        /// <summary>
        /// Called by the parent right after attaching; replays and deletes the extra local position
        /// and rotation commands.
        /// </summary>
        void _OnParentSet()
        {
            for (int i = 0; i < m_parentChangeCommands.Count; i++)
            {
                CViewCmd viewCom = m_parentChangeCommands[i];         //针对子节点 在设置朝向及位置（不能继承）会出问题
                viewCom.Execute();
                CClassCacheManager.Delete(viewCom);
            }

            m_parentChangeCommands.Clear();
        }

        /// <summary>
        /// Attaches now when this object is loaded; otherwise the attach is queued as a command.
        /// </summary>
        protected void AddChild(CGo childGo, string path)
        {

            if (IsLoaded())
            {
                _AddChild(childGo, path);
            }
            else
            {
                CViewCmd<CGo, string> com = CClassCacheManager.New<CViewCmd<CGo, string>>();
                com.Init(childGo, path, _AddChild);
                _AddCommand(com);
            }
        }

        /// <summary>
        /// Skips stale requests: if the child was given another parent while this attach waited in
        /// the queue, its m_parentGo no longer matches.
        /// </summary>
        protected virtual void _AddChild(CGo childGo, string path) //以区化各个 GO类型
        {
            if (childGo.m_parentGo != this)
            {
                return;
            }
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null)
            {
                GameObject childObj = childGo.GetRealObj();
                if (childObj == null)
                {
                    Debuger.Err("CGo._AddChild 子节点显示对象已被销毁 >> ", path, childGo.m_goResName);
                    return;
                }
                Transform parent;
                // An empty path attaches to the root. Otherwise Transform.Find looks the path up
                // below it, and a missing node falls back to the root with an error.
                if (string.IsNullOrEmpty(path))
                {
                    parent = obj.transform;
                }
                else
                {
                    parent = obj.transform.Find(path);
                }
                if (parent == null)
                {
                    Debuger.Err("CGo._AddChild 找不到子节点 >> path:", path, "obj:", obj.name, "resName:", m_goResName);
                    parent = obj.transform;
                }
                // worldPositionStays false keeps the child's local position, rotation and scale
                // under the new parent.
                childObj.transform.SetParent(parent, false);
                childGo._OnParentSet();
                // Records or updates the path so a reload of this object can restore the
                // attachment.
                if (m_children.ContainsKey(childGo))
                {
                    m_children[childGo] = path;
                }
                else
                {
                    m_children.Add(childGo, path);
                }
            }
        }

        /// <summary>
        /// path names a descendant to toggle; an empty or null path toggles the object itself.
        /// </summary>
        public void SetActive(bool value, string path = null)
        {
            if (m_viewObj != null)
            {
                _SetActive(value, path);
            }
            else
            {
                CViewCmd<bool, string> com = CClassCacheManager.New<CViewCmd<bool, string>>();
                com.Init(value, path, _SetActive);
                _AddCommand(com);
            }
        }

        void _SetActive(bool value, string path = null)
        {
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null)
            {
                Transform trans = obj.transform;
                if (!string.IsNullOrEmpty(path))
                {
                    trans = obj.transform.Find(path);
                    if (trans == null)
                    {
                        Debuger.Err(obj.name, "找不到节点", path);
                    }
                }
                if (trans != null)
                {
                    trans.gameObject.SetActive(value);
                }
            }
        }

        /// <summary>
        /// Equal directions and near-zero vectors are ignored. Tweened turns run only on a final
        /// object; while loading, the direction is queued as a direct set.
        /// </summary>
        public void SetDirection(Vector3 direction, bool tween = false)
        {
            float dirAngle = Vector3.Angle(direction, m_direction);
            if (dirAngle == 0)
            {
                return;
            }
            if (direction.magnitude < 0.00001f)
            {
                return;
            }
            // A tween in progress is cut short, and its current interpolated direction becomes the
            // new start, so the turn continues without a jump.
            if (m_dirTimerId > 0)
            {
                Vector3 nowDir = Vector3.Slerp(m_lastDirection, m_direction, m_dirTimerLerpTime);
                CTimerManager.GetInstance().RemoveId(m_dirTimerId, false);
                m_dirTimerId = 0;
                m_lastDirection.Set(nowDir.x, nowDir.y, nowDir.z);
            }
            else
            {
                m_lastDirection.Set(m_direction.x, m_direction.y, m_direction.z);
            }
            m_direction.Set(direction.x, direction.y, direction.z);
            // Both are normalized so Slerp works between unit vectors and GetDirection returns a
            // unit vector.
            m_lastDirection.Normalize();
            m_direction.Normalize();
            if (m_viewObj != null)
            {
                if (!tween)
                {
                    _SetDirection(direction);
                }
                else
                {
                    m_dirTimerLerpTime = 0;
                    // With a step of 0.15 per tick, progress reaches 1.05 on the seventh tick.
                    // Slerp clamps that to the target, and the timer is removed.
                    m_dirTimerLerpScale = 0.15f;
                    m_dirTimerId = CTimerManager.GetInstance().AddTimer(0f, 0.016f, 100, this, _OnDirectionTime);
                }
            }
            else
            {
                CViewCmd<Vector3> com = CClassCacheManager.New<CViewCmd<Vector3>>();
                com.Init(direction, _SetDirection);
                _AddCommand(com);
            }
        }

        void _SetDirection(Vector3 direction)
        {
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null)
            {
                obj.transform.forward = direction;
            }
        }

        /// <summary>
        /// Timer tick: advances progress, applies the interpolated direction, and stops the timer
        /// once progress reaches 1.
        /// </summary>
        void _OnDirectionTime(IParam p)
        {
            m_dirTimerLerpTime += m_dirTimerLerpScale;
            Vector3 nowDir = Vector3.Slerp(m_lastDirection, m_direction, m_dirTimerLerpTime);
            _SetDirection(nowDir);
            if (m_dirTimerLerpTime >= 1 && m_dirTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_dirTimerId, false);
                m_dirTimerId = 0;
            }
        }

        /// <summary>
        /// Reads from the shown transform, or from a descendant found by pointPath. Found
        /// descendants are cached in m_points, while missing ones are searched again on each call.
        /// Without an object, or with a missing point, the stored m_position is returned in
        /// whichever space it was set.
        /// </summary>
        public Vector3 GetPosition(string pointPath=null, bool localP=false)
        {
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null)
            {
                Transform trans = obj.transform;
                if (!string.IsNullOrEmpty(pointPath))
                {
                    if (!m_points.ContainsKey(pointPath))
                    {
                        trans = trans.Find(pointPath);
                        if (trans != null)
                        {
                            m_points.Add(pointPath, trans);
                        }
                    }
                    else
                    {
                        trans = m_points[pointPath];
                    }
                }
                if(trans!=null)
                {
                    if (localP)
                    {
                        return trans.localPosition;
                    }
                    else
                    {
                        return trans.position;
                    }
                }
            }
            return m_position;
        }

        public Vector3 GetScale()
        {
            return m_scale;
        }

        /// <summary>
        /// Falls back to the stored Euler angles when nothing is shown.
        /// </summary>
        public Vector3 GetRotation(bool localR = false)
        {
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null)
            {
                if (localR)
                {
                    Quaternion q = obj.transform.localRotation;
                    return q.eulerAngles;
                }
                else
                {
                    return obj.transform.rotation.eulerAngles;
                }
            }
            return m_rotation;
        }

        public CGo GetParent()
        {
            return m_parentGo;
        }

        /// <summary>
        /// Returns the normalized target of the last SetDirection, not the angle a running tween
        /// has reached.
        /// </summary>
        public Vector3 GetDirection()
        {
            return m_direction;
        }

        /// <summary>
        /// True when go is the currently shown object, whether final or placeholder.
        /// </summary>
        public bool IsGameObject(GameObject go)
        {
            if (go == null)
            {
                return false;
            }
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null && obj.Equals(go))
            {
                return true;
            }
            return false;
        }

        public string GetResName()
        {
            return m_goResName;
        }

        /// <summary>
        /// True once a requested resource was accepted, even if no final object came out of it.
        /// False before Load and after Unload.
        /// </summary>
        public bool IsLoaded()
        {
            return (!m_needRes && !string.IsNullOrEmpty(m_goResName));
        }

        /// <summary>
        /// Replaces any earlier callbacks, whereas Add and Remove combine delegates. Unload clears
        /// them, and each accepted resource answer invokes them.
        /// </summary>
        public void SetLoadedCallBack(System.Action<CGo> cb)
        {
            m_callBack = cb;
        }

        public void AddLoadedCallBack(System.Action<CGo> cb)
        {
            m_callBack += cb;
        }

        public void RemoveLoadedCallBack(System.Action<CGo> cb)
        {
            m_callBack -= cb;
        }
    }

    /// <summary>
    /// Pooled deferred call. Init captures the arguments when the command is queued, and Execute
    /// later passes them to the stored delegate.
    /// </summary>
    public abstract class CViewCmd : IClassCache
    {
        protected CViewCmd() { }
        public virtual void Execute() { }
    }

    public sealed class CViewCmd<T> : CViewCmd
    {
        T m_param;
        public System.Action<T> m_func;
        public CViewCmd() { }
        public void Init(T t, System.Action<T> func)
        {
            m_param = t;
            m_func = func;
        }
        public override void Execute()
        {
            m_func(m_param);
        }
    }
    public sealed class CViewCmd<T, U> : CViewCmd
    {
        T m_param1;
        U m_param2;
        public System.Action<T, U> m_func;
        public CViewCmd() { }
        public void Init(T t, U u, System.Action<T, U> func)
        {
            m_param1 = t;
            m_param2 = u;
            m_func = func;
        }

        public override void Execute()
        {
            m_func(m_param1, m_param2);
        }
    }
    public sealed class CViewCmd<T, U, V> : CViewCmd
    {
        T m_param1;
        U m_param2;
        V m_param3;
        public System.Action<T, U, V> m_func;
        public CViewCmd() { }
        public void Init(T t, U u, V v, System.Action<T, U, V> func)
        {
            m_param1 = t;
            m_param2 = u;
            m_param3 = v;
            m_func = func;
        }
        public override void Execute()
        {
            m_func(m_param1, m_param2, m_param3);
        }
    }
}
