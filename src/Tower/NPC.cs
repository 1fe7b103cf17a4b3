/*
 * NPC entity and its parameter types: an NPC reads its function ids, spawner id and extra data
 * from the binary stream and shows a name window over its head. Selecting it sets a flag; then
 * each player-position change compares the distance to a configured trigger range, and once the
 * player is in range and idle, Update schedules the visit. The visit plays the NPC's sound, opens
 * the dialogue through Lua with the NPC's data, and turns NPC and player to face each other.
 */
using UnityEngine;
using Data.Beans;

namespace Tower
{
    /// <summary>
    /// Plain data carrier for NPC ids and function ids.
    /// </summary>
    public class CNPCParam : IParam
    {
        public int npcId;
        public int entityId;
        public int spawerId;
        public int[] funId;
    }

    /// <summary>
    /// Reusable parameter object for the NPC head window; FakeCtr restores defaults on reuse.
    /// </summary>
    public class CNPCHangPointParam : IParam
    {
        public string scriptName;   // 脚本名字
        public string wndName;      // 窗口名字
        public string npcName;
        public string bangName;
        public bool flag;           // 是否只创建单个
        public object obj;          // 任务状态
        public int title;           // npc的称号
        public int vip;              // 是否显示vip（vip==1则显示）

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            scriptName = null;
            wndName = null;
            npcName = null;
            bangName = null;
            flag = false;
            obj = null;
            // -1 is the reset value for the title.
            title = -1;
            vip = 0;
        }
    }

    public class CNPC : CEntity
    {
        public enum FunctionType
        {
            Task = 1,
            Mount = 2,   // 坐骑
            Practice = 3 //升级点
        }

        private int m_npcId;
        private int m_spawerId;
        private int m_type;
        private int[] m_functionId;
        private bool m_select;
        private bool m_visitNpc;
        private float m_distance;
        private CNPCHangPointParam p;
        int m_audio = 0;
        string m_audioName;

        private string m_extraData;

        public CNPC()
            : base()
        {
            // Trigger distance comes from global config 10070 in hundredths, e.g. 150 gives 1.5;
            // without the entry it is 1.1.
            t_globalBean globalBean = ConfigBean.getBean<t_globalBean, int>(10070);
            if (globalBean != null)
            {
                // 主角与NPC触发距离
                m_distance = globalBean.t_int_param / 100.0f;
            }
            else
            {
                m_distance = 1.1f;
            }
        }
        public override CEntity.EEntityType GetEntityType()
        {
            return CEntity.EEntityType.Npc;
        }
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            m_select = false;
            m_npcId = 0;
            m_functionId = null;
            m_visitNpc = false;
            // Each NPC keeps one pooled window param for its lifetime, returned in FakeDtr.
            p = CClassCacheManager.New<CNPCHangPointParam>();
        }

        public override void FakeDtr()
        {
            base.FakeDtr();

            CClassCacheManager.Delete(p);
        }

        public int GetNPCID()
        {
            // 目前模板id与原来NPC的id一致
            if (0 == m_npcId)
            {
                // Lazily filled: while the id is still 0 it is taken from the template id and then
                // cached.
                m_npcId = (int)GetTemplateID();
            }

            return m_npcId;
        }
        public int GetSpawerId()
        {
            return m_spawerId;
        }
        public int[] GetFunctionID()
        {
            return m_functionId;
        }
        public bool GetAttackSign()
        {
            return false;
        }

        public string GetExtraData()
        {
            return m_extraData;
        }

        #region 初始化相关

        public override bool InitInstance(object data)
        {
            base.InitInstance(data);

            // Function ids arrive as one '+'-separated string, e.g. "1+3" gives [1, 3]. int.Parse
            // throws on any non-numeric part.
            string fun = BinaryStreamReader.Singleton.ReadString();
            if (fun == "7")
            {
                // 协议空白重影解决 
                m_direction.Set(0, 0, 0);
            }
            string[] funData = fun.Split('+');
            m_functionId = new int[funData.Length];
            for (int i = 0; i < funData.Length; i++)
            {
                m_functionId[i] = int.Parse(funData[i]);
            }

            // Read after the function string and before the extra-data string; this order must
            // match the stream.
            m_spawerId = BinaryStreamReader.Singleton.ReadInt32();

            m_extraData = BinaryStreamReader.Singleton.ReadString();

            return true;
        }
        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);

            if (null != data)
            {
                t_npcBean pData = (t_npcBean)data;

                SetResName(pData.t_model);
                SetName(pData.t_name);
                SetTempResName(pData.t_model_temp);
                SetEffectID(pData.t_effect);

                // Stored here as the NPC type; sound name kept for the visit.
                m_type = pData.t_npc_type;

                m_audioName = pData.t_npc_sound;
            }
            else
            {
                // A null template leaves model, name and sound unset.
                Debuger.Err("没有找到该NPC", m_npcId);
            }
        }
        public override void EnterMap()
        {
            base.EnterMap();
            _CreateHangPointWnd();
            // Selection arrives on the NPC's own dispatcher, but player movement comes from the
            // global one; both are removed in LeaveMap.
            GetEventDispatcher().AddEventListener(EEventID.EntitySelect_Event, _SelectNPC, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RolePosChange_Event, _RoleNPCDistance, this);
        }

        public override void LeaveMap()
        {
            GetEventDispatcher().RemoveEventListener(EEventID.EntitySelect_Event, _SelectNPC, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.RolePosChange_Event, _RoleNPCDistance, this);
            _RemoveHangPointWnd();
            base.LeaveMap();
        }
        #endregion

        public override void Update(float dt)
        {
            base.Update(dt);
            // The visit waits until the player's first activity is idle, i.e. has stopped walking.
            // Flags are cleared first so it fires once per selection.
            if (m_visitNpc == true)
            {
                var idle = CRole.GetInstance().GetActivityMgr().GetFirstActivity() as CRoleIdleActivity;
                if (idle != null)
                {
                    m_visitNpc = false;
                    m_select = false;
                    CTimerManager.GetInstance().AddDelay(0.1f, this, _VisitNPCDeal);
                }
            }
        }

        private void _VisitNPCDeal(IParam obj)
        {
            // Plays the NPC sound unless the previous instance is still playing; m_audio keeps the
            // returned handle for that check.
            if (m_audioName != string.Empty && !CAudioManager.GetInstance().IsPlaying(m_audio))
            {
                m_audio = CAudioManager.GetInstance().PlayEffect(m_audioName);
            }

            _VisitNPC();

            CRole role = CRole.GetInstance();
            // NPC and player turn to face each other.
            SetDirection(role.GetPosition() - GetPosition(), true);
            role.SetDirection(GetPosition() - role.GetPosition(), true);
        }

        // 人物跟NPC的距离
        private void _RoleNPCDistance(IParam obj = null)
        {
            // Distance only matters while this NPC is selected.
            if (!m_select)
            {
                return;
            }

            Vector3 npcpos = GetPosition();
            Vector3 rolepos = CRole.GetInstance().GetPosition();

            // 如果接近NPC到一定距离，标记为访问NPC
            float dis = Vector3.Distance(npcpos, rolepos);
            // With a range of 1.1, a player at 1.0 marks the visit, while a player at 1.2 clears
            // it again.
            if (dis <= m_distance && m_select)
            {
                // 走动后处理话NPC逻辑
                m_visitNpc = true;
            }
            else
            {
                m_visitNpc = false;
            }
        }

        // “点NPC”逻辑只客户端显示
        private void _VisitNPC()
        {
            // 这里理论上只需要处理与NPC对话！
            LuaBrigde.GetInstance().CallLua("OpenNpcDialogue", GetNPCID(), GetFunctionID(),GetEntityID(),GetSpawerId(), GetExtraData());
        }

        // 被选中后的处理操作
        private void _SelectNPC(IParam obj)
        {
            // Any selection event reaches here; selecting a different entity deselects this NPC.
            StaticParam.CEntitySelectParam p = (StaticParam.CEntitySelectParam)obj;
            int selectID = p.m_targetId;

            if (selectID == GetEntityID())
            {
                m_select = true;

                // Checked right away, so a player already in range does not need to move to
                // trigger the visit.
                _RoleNPCDistance();

            }
            else
            {
                m_select = false;
            }
        }

        #region 头顶名字控件生成

        private void _CreateHangPointWnd()
        {
            // The shared param is overwritten on each creation; the name comes from m_name as set
            // by the template.
            p.scriptName = "NPC/NPCNameWnd";
            p.wndName = "wnd_hangPoint_npc";
            p.flag = false;
            p.obj = this;
            p.npcName = m_name;
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Npc, p);
        }

        private void _RemoveHangPointWnd()
        {
            // The head window listens on this NPC's dispatcher for RemoveEntity.
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity, null);
        }

        #endregion
    }
}
