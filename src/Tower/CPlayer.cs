/*
 * Represents a player entity on the map: it reads the player's spawn data from the shared binary
 * stream and turns equipment, fashion and job defaults into a body model plus objects attached to
 * hang points. It also manages the pooled mount, wings and magic objects, and a timed fight mode
 * that switches idle and run animations and the hang points that dress objects use. EnterMap
 * registers the event handlers and builds the outfit, mount, wings and magic, and LeaveMap undoes
 * this before the base class drops the entity. Instances are pooled, so FakeCtr resets per-use
 * state and FakeDtr clears it for reuse. SetShowMode toggles between full visuals and the
 * temporary resource, then rebuilds every attached part.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Tower
{
    /// <summary>
    /// 玩家基类
    /// </summary>
    public class CPlayer : CAttacker
    {
        /// <summary>
        /// Pooled record of one object attached to a hang point, keyed in m_dressGos by the point
        /// name that is active for the current fight mode; ptPoint keeps the name at the same index
        /// in the non-fight list, and name is the resource compared on refresh to decide whether to
        /// reload.
        /// </summary>
        public class CDressInfo : IClassCache
        {
            public string ptPoint = null;
            public string name = null;
            public CEntityGo go = null;

            public CDressInfo()
            {
            }

            /// <summary>
            /// Unloads the attached object, returns it and then this record to the class cache;
            /// callers must also remove the dictionary entry, because the record must not be used
            /// after this.
            /// </summary>
            public void Delete()
            {
                if (go != null)
                {
                    go.Unload();
                    CClassCacheManager.Delete(go);
                    go = null;
                }

                CClassCacheManager.Delete(this);
            }
        }

        /// <summary>
        /// 玩家PK模式
        /// </summary>
        public enum EPKMode // !!! 同步逻辑代码 !!!
        {
            /// <summary>
            /// The numeric values are fixed per mode, so reordering or renumbering them changes the
            /// meaning of any mode value stored or passed as an int.
            /// </summary>
            PEACE   = 1, // 和平
            TEAM    = 2, // 队伍
            GOODEVIL = 3, // 善恶
            UNION    = 4,//联盟
            EVERYBODY = 5, // 全体
			CAMP    = 6, 
			SERVER = 7,
        }

        /// <summary>
        /// 善恶状态
        /// </summary>
        public enum EGoodEvilState
        {
            /// <summary>
            /// Values 0 to 4 are read straight from the spawn stream by an int cast in InitInstance
            /// and SetGoodEvilState, so the numbers must stay as they are.
            /// </summary>
            HERO = 0,        //地狱狂龙(英雄)  善恶 100
            PALADIN = 1,    //香豆跳跳(圣雄)  善恶 50
            CIVILIAN = 2,    //菜菜兔(平民)  善恶 0
            THUG = 3,        //黄斗斗(恶棍)     善恶-50
            BEELZEBUB = 4,    //灰街街(魔王)  善恶  -100
            /// <summary>
            /// An alias that shares the value 3 with THUG, so a cast from 3 and comparisons treat
            /// the two names as the same state.
            /// </summary>
            GOODEVIL_YELLOW = THUG,  //黄名档
        }

        protected EGoodEvilState m_goodEvilState = EGoodEvilState.CIVILIAN;      // 善恶状态
        protected EPKMode m_pkMode = EPKMode.PEACE;    // 玩家PK模式
        protected CEntityGo m_mount;                                    // 坐骑GameObject
        protected CEntityGo m_wings;                                    // 翅膀
        protected CEntityGo m_magic;                                    //法宝
        protected Dictionary<string, CDressInfo> m_dressGos;              // 装备GameObject字典

        /// <summary>
        /// One entry per equipment slot, holding an equip config id or 0 for empty; _RefreshOutline
        /// skips entries that are 0 or less.
        /// </summary>
        protected int[] m_showEquip = new int[12];
        /// <summary>
        /// Fashion slots, filled by InitInstance and by equip-change events whose position is 100
        /// plus the slot index.
        /// </summary>
        protected int[] m_fashions = new int[12];
        protected int m_profession = 0;                 // 职业
        protected string m_mountId;         // 坐骑ID
        protected bool m_mountShowing;       // 坐骑是否显示
        protected bool m_wingsShowing;       // 翅膀是否显示
        /// <summary>
        /// Ride level string, split on '_' in RideOn, where the part after the first '_' is parsed
        /// as the stage that gates ride effects.
        /// </summary>
        private string m_rideId;
        protected string m_wingsId;         // 翅膀ID
        protected int m_title;                  //称号
        protected int m_hangPointWndID;         // 挂点UI ID
        protected string m_roleId;        // 角色字符串id
        /// <summary>
        /// Nickname text after the first '.' segment, shown by GetNickname when merge state is not
        /// 1.
        /// </summary>
        protected string m_mergeName = string.Empty;
        /// <summary>
        /// Normal attacks ordered by their index in the job config, built lazily by
        /// GetNormalSkillList and cleared in FakeCtr.
        /// </summary>
        protected List<string> m_normalSkillList;   //根据技能列表获得  已经排序过
        protected int m_petId;
        protected bool m_fightMode = false;
        /// <summary>
        /// Timer id that ends fight mode; 0 means no timer is pending.
        /// </summary>
        protected ulong m_fightModeTimerId = 0;
        /// <summary>
        /// Timer id for a postponed RideOn; 0 means none, and it is reset in _DelayRideOn before
        /// re-mounting.
        /// </summary>
        ulong m_delayRideOnTimerId = 0;
        /// <summary>
        /// Level threshold from global config used by IsNewPlayer.
        /// </summary>
        protected int m_newPlayerLevel;
        protected bool m_HasOwnBoss = false;
        /// <summary>
        /// Guild id as a decimal string; InitInstance stores the Int64 it reads, and "-1" is the
        /// pooled default.
        /// </summary>
        protected string m_guildId = "-1";       // 公会Id
        protected string m_guildName = string.Empty;       // 公会名称
        /// <summary>
        /// Guild job value, defaulting to 4 until InitInstance or SetGuildJob sets it.
        /// </summary>
        protected int m_guildJob = 4;         //公会职位
        protected int m_vipLevel;       //VIP等级
        /// <summary>
        /// Config id of the displayed magic object, or -1 when there is none; EnterMap and
        /// SetShowMode call MagicOn only for a value other than -1.
        /// </summary>
        protected int m_magicShowId = -1; //法宝
        protected bool m_magicShowing = false;
        /// <summary>
        /// Read from the spawn stream as Int32 == 1 and copied into the hang-point UI when it is
        /// created.
        /// </summary>
        public bool m_attackSign { get; private set; } // 玩家pk红名状态

        /// <summary>
        /// Scratch list rebuilt by each _RefreshOutline with the hang point keys claimed during
        /// that pass; a default dress cannot take a point already in it, and any dress object whose
        /// key is missing afterwards is deleted.
        /// </summary>
        private List<string> m_hasEquipList = new List<string>();
        /// <summary>
        /// Scratch list of dress keys to delete, collected first so that m_dressGos is not changed
        /// while it is being enumerated.
        /// </summary>
        private List<string> m_equipRemoveList = new List<string>();
        /// <summary>
        /// Resource names currently marked constant by PreloadSkillEffect, kept so the next call
        /// can release them first.
        /// </summary>
        private List<string> m_skillEftList = new List<string>();

        /// <summary>
        /// The mount, wings and magic holders are taken from the class cache once per instance and
        /// reused across pooling cycles; FakeCtr does not replace them, and they are only loaded or
        /// unloaded.
        /// </summary>
        public CPlayer()
        {
            m_goodEvilState = EGoodEvilState.CIVILIAN;
            m_pkMode = EPKMode.PEACE;
            m_mount = CClassCacheManager.New<CEntityGo>();
            m_wings = CClassCacheManager.New<CEntityGo>();
            m_magic = CClassCacheManager.New<CEntityGo>();

			m_normalSkillList = new List<string>();
            m_dressGos = new Dictionary<string, CDressInfo>();
            m_HasOwnBoss = false;
            m_guildId = "-1";
            m_guildName = string.Empty;
            m_guildJob = 4;
            m_magicShowId = -1;
        }

        /// <summary>
        /// Resets per-spawn state when a pooled instance is reused, before InitInstance fills it
        /// from the stream; m_newPlayerLevel is read from global config each time.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            m_profession = 0;
            m_mountId = null;
            m_mountShowing = false;
            m_wingsShowing = false;
            m_magicShowing = false;
            m_wingsId = null;
            m_title = -1;
            m_hangPointWndID = -1;
            m_roleId = string.Empty;
            m_normalSkillList.Clear();
            m_pkMode = EPKMode.PEACE;
            m_petId = -1;
            m_fightMode = false;
            m_vipLevel = 0;
            m_newPlayerLevel = ConfigBean.getBean<t_globalBean, int>(10111).t_int_param;

            m_HasOwnBoss = false;
            m_fightModeTimerId = 0;
            m_delayRideOnTimerId = 0;
            m_magicShowId = -1;
        }

        /// <summary>
        /// Clears the slot arrays and dress dictionary for the next reuse, and removes every
        /// listener registered with this object as owner on its own dispatcher.
        /// </summary>
        public override void FakeDtr()
        {
            base.FakeDtr();

            // 清除数据
            m_dressGos.Clear();
            for (int i = 0; i < m_showEquip.Length; i++)
            {
                m_showEquip[i] = 0;
            }
            for (int i = 0; i < m_fashions.Length; i++)
            {
                m_fashions[i] = 0;
            }
            // The listeners added in EnterMap with this object as owner are removed here as well,
            // in case LeaveMap did not run.
            GetEventDispatcher().RemoveEventListenerOfObj(this);
        }

        /// <summary>
        /// Copies the player template stats into the BASE layer of each property; data that is not
        /// a t_playerBean is logged and leaves the stats unset.
        /// </summary>
        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);
            t_playerBean p = data as t_playerBean;
            if (p != null)
            {
                SetProperty(EPropertyType.HP, EPropertyFlag.BASE, p.t_maxhp);

                SetProperty(EPropertyType.UPPER_ATTACK_POWER, EPropertyFlag.BASE, p.t_attack_up);
                SetProperty(EPropertyType.LOWER_ATTACK_POWER, EPropertyFlag.BASE, p.t_attack_down);
                SetProperty(EPropertyType.UPPER_DEFENSE, EPropertyFlag.BASE, p.t_def_up);
                SetProperty(EPropertyType.LOWER_DEFENSE, EPropertyFlag.BASE, p.t_def_down);
                SetProperty(EPropertyType.CRITICAL_HIT, EPropertyFlag.BASE, p.t_crit);

                SetProperty(EPropertyType.TOUGHNESS, EPropertyFlag.BASE, p.t_crit_oppose);
                SetProperty(EPropertyType.HIT, EPropertyFlag.BASE, p.t_hit);
                SetProperty(EPropertyType.EVASION, EPropertyFlag.BASE, p.t_dodage);

                SetProperty(EPropertyType.ELEM_ATK, EPropertyFlag.BASE, p.t_att_sacred);
                SetProperty(EPropertyType.ELEM_ATK_DEFENSE, EPropertyFlag.BASE, p.t_def_sacred);

                SetProperty(EPropertyType.CRITICAL_HIT_RATE, EPropertyFlag.BASE, p.t_critical_rate);
                SetProperty(EPropertyType.TOUGHNESS_RATIO, EPropertyFlag.BASE, p.t_critical_oppose);
                SetProperty(EPropertyType.HIT_RATIO, EPropertyFlag.BASE, p.t_hit_rate);
                SetProperty(EPropertyType.EVASION_RATIO, EPropertyFlag.BASE, p.t_dodage_rate);

                SetProperty(EPropertyType.CRITICAL_STRIKE_DAMAGE, EPropertyFlag.BASE, p.t_Critdamage);
            }
            else
            {
                Debuger.Err("CPlayer.log 玩家模板数据初始化错误: ", data, p);
            }
        }

        /// <summary>
        /// Reads the player's spawn record from the shared stream singleton, so each field must be
        /// read in exactly this order and width for the following fields to line up.
        /// </summary>
        public override bool InitInstance(object data)
        {
            base.InitInstance(data);
            m_profession = (int)BinaryStreamReader.Singleton.ReadInt32();
            m_rideId = BinaryStreamReader.Singleton.ReadString();
            m_mountId = BinaryStreamReader.Singleton.ReadString();
            m_wingsId = BinaryStreamReader.Singleton.ReadString();
            m_name = BinaryStreamReader.Singleton.ReadString();
            // SetNickname depends on the merge state, so m_mergeName is derived here from the
            // freshly read name.
            SetNickname(m_name);
            m_goodEvilState = (CPlayer.EGoodEvilState)BinaryStreamReader.Singleton.ReadInt32();
            m_roleId = BinaryStreamReader.Singleton.ReadString();
            m_attackSign = BinaryStreamReader.Singleton.ReadInt32() == 1;
            m_transferLevel = BinaryStreamReader.Singleton.ReadInt16();
            m_HasOwnBoss = BinaryStreamReader.Singleton.ReadInt16() == 1;
            // Guild id arrives as a 64-bit number and is kept as its decimal string, which is how
            // GetPlayerGuildId returns it.
            m_guildId = BinaryStreamReader.Singleton.ReadInt64().ToString();
            m_guildName = BinaryStreamReader.Singleton.ReadString();
            m_title = BinaryStreamReader.Singleton.ReadInt32();
            m_petId = BinaryStreamReader.Singleton.ReadInt32();
            m_vipLevel = BinaryStreamReader.Singleton.ReadInt32();
            m_guildJob = BinaryStreamReader.Singleton.ReadInt32();
            m_fightPower = BinaryStreamReader.Singleton.ReadInt32();
            m_magicShowId = BinaryStreamReader.Singleton.ReadInt32();
            // Equipment arrives as an Int16 count followed by that many (Int32 slot, Int32 config
            // id) pairs; an out-of-range slot is logged but its pair is still consumed, so the
            // stream stays aligned for the fashion block.
            int equipLen = BinaryStreamReader.Singleton.ReadInt16();
            for (var i = 0; i < equipLen; ++i)
            {
                int index = BinaryStreamReader.Singleton.ReadInt32();
                int value = BinaryStreamReader.Singleton.ReadInt32();
                // With 12 slots, index 11 is stored and index 12 or -1 is rejected.
                if (index >= 0 && index < m_showEquip.Length)
                {
                    m_showEquip[index] = value;
                }
                else
                {
                    Debuger.Err("CPlayer.log 玩家装备数据异常:", index, value);
                }
            }
            int fashionLen = BinaryStreamReader.Singleton.ReadInt16();
            for (var i = 0; i < fashionLen; ++i)
            {
                int index = BinaryStreamReader.Singleton.ReadInt32();
                int val = BinaryStreamReader.Singleton.ReadInt32();
                if (index >= 0 && index < m_fashions.Length)
                {
                    m_fashions[index] = val;
                }
                else
                {
                    Debuger.Err("CPlayer.log 玩家时装数据异常:", index, val);
                }
            }

            // The job config supplies the effect and the base and temporary model names; with no
            // matching bean the names stay as they were.
            var bean = ConfigBean.getBean<t_jobBean, int>(GetProfession());
            if (bean != null)
            {
                SetEffectID(bean.t_effect);
                SetResName(bean.t_model);
                SetTempResName(bean.t_model_temp);
            }

            return true;
        }

        /// <summary>
        /// Global handler for mount or wings display changes, which can target any player by entity
        /// id.
        /// </summary>
        private void MountWingsUpDown(IParam Param)
        {
            StaticParam.CMountWingsUpDownEventParam wpar = (StaticParam.CMountWingsUpDownEventParam)Param;
            int eId = wpar.m_entityId;

            // An entity id of -1 means the local role, so the event is redirected to that role's
            // entity.
            if (eId == -1)
            {
                eId = CRole.GetInstance().GetEntityID();
            }

            int sys = wpar.m_system;
            string showId = wpar.m_showId;
            bool act = wpar.m_active;
            string curId = wpar.m_curId;

            // The event may name an entity that is not in the manager; a null lookup ends the
            // handler.
            CPlayer cpl = (CPlayer)CEntityManager.GetInstance().GetEntity(eId);

            if (cpl != null)
            {
                // System 1 updates the mount and 2 updates the wings; any other value is ignored.
                if (sys == 1)
                {
                    cpl.SetMountId(showId, curId);
                }
                else if (sys == 2)
                {
                    cpl.SetWingsId(showId);
                }
            }
        }

        public string GetRoleId()
        {
            return m_roleId;
        }

        /// <summary>
        /// 玩家装备发生改变
        /// </summary>
        void _ChangeShowequip(IParam par)
        {
            // Handles equipment changes for this player: positions 0 to 11 address equipment slots
            // and positions 100 to 111 address fashion slots, for example pos 103 writes
            // m_fashions[3]; every accepted change rebuilds the outfit at once.
            LuaParam.CPlayerChangeEquipParam clParam = (LuaParam.CPlayerChangeEquipParam)par;

            int pos = clParam.pos;
            int resId = clParam.modId;

            if (pos >= 0 && pos < m_showEquip.Length)
            {
                m_showEquip[pos] = resId;
                _RefreshOutline(null);
            }
            else if (pos >= 100 && pos - 100 < m_fashions.Length)
            {
                // pos - 100 maps the fashion range onto array indexes 0 to 11.
                m_fashions[pos - 100] = resId;
                _RefreshOutline(null);
            }
            else
            {
                Debuger.Err("CPlayer.log 同屏场景装备修改异常:", pos, resId);
            }
        }

        /// <summary>
        /// Dispatches the add or remove event on every call, even when the value has not changed.
        /// </summary>
        public void SetHasBoss(bool has)
        {
            m_HasOwnBoss = has;
            if (m_HasOwnBoss)
            {
                GetEventDispatcher().DispatchEvent(EEventID.AddBossOwner);
            }
            else
            {
                GetEventDispatcher().DispatchEvent(EEventID.RemoveBossOwner);
            }
        }

        /// <summary>
        /// Merge state 1 shows the full stored name; any other state shows the name with its first
        /// '.' segment dropped.
        /// </summary>
        public string GetNickname()
        {
            if (CRole.GetInstance().GetMergeState() == 1)
            {
                return m_name;
            }
            else
            {
                return m_mergeName;
            }
        }

        /// <summary>
        /// Only computes m_mergeName while merge state is 0, so a name set under another state
        /// leaves the previous merge name in place.
        /// </summary>
        public void SetNickname(string nickname)
        {
            m_name = nickname;
            if (CRole.GetInstance().GetMergeState() == 0)
            {
                // For "s1.Ann" the parts are ["s1","Ann"] and the merge name is "Ann"; for "a.b.c"
                // the remaining parts are joined without dots, giving "bc"; a name with no '.' is
                // used as it is.
                string[] spName = m_name.Split('.');
                if (spName.Length > 1)
                {
                    m_mergeName = string.Empty;
                    for (int i = 1; i < spName.Length; i++)
                    {
                        m_mergeName += spName[i];
                    }
                }
                else
                {
                    m_mergeName = m_name;
                }
            }
        }

        /// <summary>
        /// Rebuilds the visible outfit from three sources in order: equipment slots, fashion slots,
        /// then the job's default dress ids. Equipment and fashion ids are first mapped to dress
        /// ids through their config tables, while defaults are already dress ids. A dress either
        /// replaces the body model or attaches objects to hang points. Defaults yield to anything
        /// set earlier in the pass, leftover attachments are deleted, and with no body dress the
        /// job's base model is restored.
        /// </summary>
        protected virtual void _RefreshOutline(IParam param = null)
        {
            // Does nothing for an entity not registered in the manager, so outfit changes made
            // before EnterMap only take effect on its refresh.
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null) return;
            // When hidden, every attached dress object is deleted and the body model is left
            // untouched.
            if (!IsShowMode)
            {
                foreach (var item in m_dressGos)
                {
                    item.Value.Delete();
                }
                m_dressGos.Clear();
                return;
            }
            // The default dress list is '+' separated; for "5+9" defArray becomes [5,9], and an
            // entry that fails to parse becomes 0 and is skipped later by the dressId check.
            int[] defArray = new int[0];
            var jBean = ConfigBean.getBean<t_jobBean, int>(m_profession);

            if (jBean != null && !string.IsNullOrEmpty(jBean.t_default_dress))
            {
                string[] arr = jBean.t_default_dress.Split('+');
                if (arr != null)
                {
                    defArray = new int[arr.Length];

                    for (int i = 0; i < arr.Length; i++)
                    {
                        int.TryParse(arr[i], out defArray[i]);
                    }
                }
            }

            // Remembers the body model chosen by any dress in this pass; a later default body
            // dress is skipped when it is set, and if it stays empty the job model is restored
            // after the loop.
            string tempModel = null;
            m_hasEquipList.Clear();

            int pos;
            var equips = m_showEquip;
            var fashions = m_fashions;
            var des = defArray;
            // A single index walks all three arrays in turn: with 12 equipment, 12 fashion and 2
            // defaults, idx 0 to 11 are equipment, 12 to 23 fashion and 24 to 25 defaults.
            for (int idx = 0, cnt = equips.Length + fashions.Length + des.Length; idx < cnt; ++idx)
            {
                int id = 0;
                int dressId = 0;
                bool usedef = false;
                if (idx < equips.Length)
                {
                    id = equips[idx];
                    if (id <= 0) continue;

                    var bean = ConfigBean.getBean<t_equipBean, int>(id);
                    if (bean == null) continue;

                    dressId = bean.t_dress_id;
                }
                else if (idx < (equips.Length + fashions.Length))
                {
                    id = fashions[idx - equips.Length];

                    if (id <= 0) continue;

                    var bean = ConfigBean.getBean<t_facadeBean, int>(id);
                    if (bean == null) continue;

                    dressId = bean.t_facade_dress;
                }
                else
                {
                    // Defaults come last so that any equipment or fashion dress has already
                    // claimed the body model and hang points.
                    usedef = true;
                    dressId = des[idx - equips.Length - fashions.Length];
                }

                // Missing ids, missing dress configs and dresses without a model are skipped
                // without affecting what earlier entries set.
                if (dressId <= 0) continue;

                var dress = ConfigBean.getBean<t_dressBean, int>(dressId);
                if (dress == null) continue;

                if (!string.IsNullOrEmpty(dress.t_dress_model))
                {
                    string resName = GetProfessionStr(dress.t_dress_model, GetProfession());

                    // A dress with either point list empty replaces the body model; only a dress
                    // with both the normal and the fight point lists goes onto hang points.
                    if (string.IsNullOrEmpty(dress.t_dress_point) || string.IsNullOrEmpty(dress.t_dress_point_fight))
                    {   // 换到衣服身上
                        // The first body model set in the pass wins over defaults, but a later
                        // equipment or fashion body dress still overrides an earlier one.
                        if (usedef && !string.IsNullOrEmpty(tempModel)) continue;

                        tempModel = resName;

                        // Reloads the body only when the resource name changes, then re-applies
                        // direction and position to the new object and re-mounts so the body is
                        // re-parented to the mount.
                        if (GetResName() != resName)
                        {
                            SetResName(resName);
                            IntParam info = CClassCacheManager.New<IntParam>();
                            info.value = m_entityID;
                            m_showObject.Load(m_resName, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, info);
                            SetDirection(GetDirection(), false);
                            SetPosition(GetPosition());
                            if (MountShowing())
                            {
                                RideDown();
                                RideOn();
                            }
                        }
                        if (!string.IsNullOrEmpty(dress.t_dress_material))
                        {
                            m_showObject.SetMaterial(GetProfessionStr(dress.t_dress_material, GetProfession()),
                                 GetProfessionStr(dress.t_dress_mat_name, GetProfession()));
                        }
                    }
                    else
                    {// 换到挂点上
                        // Ends the whole refresh, skipping the cleanup and state reset after the
                        // loop.
                        if (m_dressGos == null) return;

                        string[] pointsList = GetProfessionList(dress.t_dress_point, GetProfession());
                        // In fight mode the fight point list is used as the keys, so a fight mode
                        // change produces new keys and the old attachments are removed by the
                        // cleanup below and loaded again at the new points.
                        string[] pointsFightList = GetProfessionList(!m_fightMode ? dress.t_dress_point : dress.t_dress_point_fight, GetProfession());
                        if (pointsList == null || pointsFightList == null)
                        {
                            Debuger.Err("挂点配置错误, 换装表", dress.t_dress_id);
                        }
                        else
                        {
                            int count = pointsFightList.Length;
                            string ptPoint = null;
                            for (pos = 0; pos < count; pos++)
                            {
                                ptPoint = pointsFightList[pos];
                                // A default dress cannot replace an attachment that equipment or
                                // fashion placed at the same point in this pass.
                                if (usedef && m_hasEquipList.Contains(ptPoint)) continue;

                                bool changeModel = true;
                                CEntityGo go = null;
                                // Recording the key keeps the attachment through the cleanup even
                                // when nothing is reloaded.
                                m_hasEquipList.Add(ptPoint);

                                if (m_dressGos.ContainsKey(ptPoint))
                                {
                                    CDressInfo info = m_dressGos[ptPoint];
                                    // An existing attachment is reused when it already shows the
                                    // same resource; otherwise it is deleted and a new one is
                                    // loaded and parented to the body at this point.
                                    changeModel = info.name != resName;
                                    go = info.go;
                                }

                                if (changeModel)
                                {
                                    if (m_dressGos.ContainsKey(ptPoint))
                                    {
                                        m_dressGos[ptPoint].Delete();
                                        m_dressGos.Remove(ptPoint);
                                    }
                                    go = CClassCacheManager.New<CEntityGo>();
                                    IntParam info = CClassCacheManager.New<IntParam>();
                                    info.value = m_entityID;
                                    go.Load(resName, null, CEntityManager.GetInstance().HasEntityChecker, info);
                                    go.SetParent(m_showObject, ptPoint);
                                    var cInfo = CClassCacheManager.New<CDressInfo>();
                                    cInfo.name = resName;
                                    cInfo.go = go;
                                    // The non-fight point at the same index is stored when the
                                    // normal list is at least as long as the fight list at this
                                    // position; otherwise ptPoint stays as the cached record left
                                    // it.
                                    if (pointsList.Length > pos)
                                    {
                                        cInfo.ptPoint = pointsList[pos];
                                    }
                                    m_dressGos.Add(ptPoint, cInfo);
                                }

                                if (!string.IsNullOrEmpty(dress.t_dress_material))
                                {
                                    go.SetMaterial(GetProfessionStr(dress.t_dress_material, GetProfession()),
                                    GetProfessionStr(dress.t_dress_mat_name, GetProfession()));
                                }
                            }
                        }
                    }
                }
            }

            // Keys not claimed in this pass belong to dresses that are no longer worn or to the
            // other fight mode's points, so their objects are deleted.
            m_equipRemoveList.Clear();
            foreach (var item in m_dressGos)
            {
                string key = item.Key;
                if (!m_hasEquipList.Contains(key))
                {
                    m_equipRemoveList.Add(key);
                }
            }
            for (int i = 0; i < m_equipRemoveList.Count; ++i)
            {
                var key = m_equipRemoveList[i];
                m_dressGos[key].Delete();
                m_dressGos.Remove(key);
            }

            // No dress set a body model, so the job's base model is reloaded if a dress model is
            // still showing.
            if (string.IsNullOrEmpty(tempModel))
            {
                var jobBean = ConfigBean.getBean<t_jobBean, int>(m_profession);
                if (jobBean != null && GetResName() != jobBean.t_model)
                {
                    IntParam info = CClassCacheManager.New<IntParam>();
                    info.value = m_entityID;
                    SetResName(jobBean.t_model);
                    m_showObject.Load(m_resName, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, info);
                    SetDirection(GetDirection(), false);
                    SetPosition(GetPosition());
                    if (MountShowing())
                    {
                        RideDown();
                        RideOn();
                    }
                }
            }
            // Re-applies the current action, translated for mount and fight mode, so the rebuilt
            // model plays the right animation.
            SetState(GetState(), TranslateAction(m_actionId), true);
        }

		/// <summary>
		/// Picks the value for one profession from a list formatted as "job+value;job+value"; for
		/// "1+m_a;2+m_b" and profession 2 it returns "m_b", and it returns an empty string when the
		/// text is empty or no entry matches.
		/// </summary>
		public static string GetProfessionStr(string str, int profession)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;

			string[] jobArr = str.Split(';');
            foreach (var item in jobArr)
            {
                string[] contents = item.Split('+');
                if (contents != null && contents.Length == 2 && contents[0] == profession.ToString())
                {
                    return contents[1];
                }
            }
            return string.Empty;
        }

		/// <summary>
		/// Returns the '+' separated values that follow the matching job id; for "1+p1+p2;2+p3" and
		/// profession 1 it returns ["p1","p2"].
		/// </summary>
		public static string[] GetProfessionList(string str, int profession)
		{
			if (string.IsNullOrEmpty(str)) return new string[0];

			var res = str.Split(';');
			for (int i = 0; i < res.Length; ++i)
            {
				var x = res[i].Split('+');
				if (x[0] == profession.ToString())
				{
					var datas = new List<string>(x);
					datas.RemoveAt(0);
					return datas.ToArray();
				}
			}
			// With no job match the raw ';' entries are returned as they are, so "pA;pB" gives
			// ["pA","pB"] for every profession.
			return res;
		}

        /// <summary>
        /// Deletes every attached dress object, as _RefreshOutline does when hidden; LeaveMap uses
        /// it before the entity is removed.
        /// </summary>
        protected void _ClearOutLine()
        {
            foreach (var item in m_dressGos)
            {
                item.Value.Delete();
            }

            m_dressGos.Clear();
        }

        /// <summary>
        /// Returns the live slot array, so writes through it change this player's equipment until
        /// the next refresh overwrites them.
        /// </summary>
        public int[] GetOutLineEquips()
        {
            return m_showEquip;
        }

        public int[] GetOutLineFashions()
        {
            return m_fashions;
        }

        public string GetMountId()
        {
            return m_mountId;
        }

        /// <summary>
        /// Needs a mount id already set; the new ride id takes effect by dismounting and mounting
        /// again when the player is riding.
        /// </summary>
        public void SetMountLevel(string id)
        {
            if (string.IsNullOrEmpty(m_mountId)) return;
            m_rideId = id;
            if (MountShowing())
            {
                RideDown();
                RideOn();
            }
        }

        /// <summary>
        /// 设置玩家坐骑ID
        /// </summary>
        /// <param name="id"></param>
        public void SetMountId(string id, string rideId)
        {
            // Setting the same id does nothing; otherwise both ids are stored even when the entity
            // is not in the manager, so EnterMap can mount later from the stored values.
            if (id == m_mountId) return;

            m_mountId = id;
            m_rideId = rideId;

            // The ride is only switched for a registered entity, and an empty or null id leaves
            // the player dismounted.
            if (CEntityManager.GetInstance().GetEntity(m_entityID) == null) return;

            if (MountShowing())
            {
                RideDown();
            }
            if (id != null && id.Length > 0)
            { // 有坐骑则切到坐骑上
                RideOn();
            }
        }

        /// <summary>
        /// 玩家坐骑是否显示中
        /// </summary>
        /// <returns></returns>
        public bool MountShowing()
        {
            return m_mountShowing;
        }

        /// <summary>
        /// 翅膀是否显示中
        /// </summary>
        /// <returns></returns>
        public bool WingShowing()
        {
            return m_wingsShowing;
        }

        public bool MagicShowing()
        {
            return m_magicShowing;
        }

        /// <summary>
        /// 获得翅膀Id
        /// </summary>
        /// <returns></returns>
        public string GetWingsId()
        {
            return m_wingsId;
        }

        /// <summary>
        /// 玩家翅膀Id设置
        /// </summary>
        /// <param name="id"></param>
        public void SetWingsId(string id)
        {
            if (m_wingsId == id) return;

            m_wingsId = id;
            if (CEntityManager.GetInstance().GetEntity(m_entityID) == null) return;
            if (m_wingsShowing)
            {
                WingsDown();
            }
            if (id != null && id.Length > 0)
            { // 有翅膀则显示翅膀
                WingsOn();
            }
        }

        /// <summary>
        /// Body and mount positions are kept together: when riding, the body is parented to the
        /// mount, so only the mount is moved.
        /// </summary>
        public override void SetPosition(Vector3 pos)
        {
            // 拷贝新的数据
            m_pos.Set(pos.x, pos.y, pos.z);

            // Tile coordinates are world x and z floored by the tile size; with a tile width of 2,
            // x = 7.5 gives tile column 3 and x = -0.5 gives -1.
            m_tilePos.x = (float)System.Math.Floor(m_pos.x / CMapSetting.MapTileSize.x);
            m_tilePos.y = (float)System.Math.Floor(m_pos.z / CMapSetting.MapTileSize.y);

            // 设置透明度
            SetTransparent(CMap.GetInstance().IsTileAlpha(CMapSetting.FixWorldPos(m_pos)));

            // 是否骑乘中
            if (MountShowing())
            {
                m_mount.SetPosition(pos, false);
            }
            else
            {
                m_showObject.SetPosition(pos, false);
            }

            // 抛出位置改变事件
            StaticParam._EntityChangePos_EventParam.pos.Set(m_pos.x, m_pos.y, m_pos.z);
            // The static event parameter is overwritten on each dispatch with the new position.
            m_eventDis.DispatchEvent(EEventID.EntityChangePos_Event, StaticParam._EntityChangePos_EventParam);
        }

        /// <summary>
        /// While riding, the mount follows the body's transparency, at half alpha when transparent
        /// and full alpha otherwise.
        /// </summary>
        public override void SetTransparent(bool value)
        {
            base.SetTransparent(value);

            if (MountShowing())
            {
                if (value)
                {
                    m_mount.SetTransparent(0.5f);
                }
                else
                {
                    m_mount.SetTransparent(1f);
                }
            }
        }

        public override void ToggleCollider(bool value)
        {
            base.ToggleCollider(value);

            if (MountShowing())
            {
                m_mount.ToggleCollider(value);
            }
        }

        /// <summary>
        /// While riding, only the stored direction and the mount's rotation change, because the
        /// body sits at the mount's hang point with zero local rotation.
        /// </summary>
        public override void SetDirection(Vector3 direction, bool tween = true)
        {
            if (MountShowing())
            {
                m_direction = direction;
                m_mount.SetDirection(direction, tween);
            }
            else
            {
                base.SetDirection(direction, tween);
            }
        }

        /// <summary>
        /// Mirrors the body's action onto the mount while riding; when not riding the event is
        /// ignored.
        /// </summary>
        void _OnActionChange(IParam param)
        {
            if (MountShowing())
            {
                StaticParam.ChangeAction_EventParam apar = param as StaticParam.ChangeAction_EventParam;

                string action = apar.actionId;

                m_mount.PlayAnimation(action, 0);
            }
        }

        /// <summary>
        /// Timer callback for postponed or automatic re-mounting; it clears the timer id first and
        /// mounts only when the player is not riding and still has a mount id.
        /// </summary>
        void _DelayRideOn(IParam param)
        {
            m_delayRideOnTimerId = 0;
            if (!MountShowing() && !string.IsNullOrEmpty(m_mountId))
            {
                RideOn();
            }
        }

        /// <summary>
        /// Puts the player on the mount after checking registration, mount id, ride id and that the
        /// player is not already riding.
        /// </summary>
        public virtual void RideOn()
        {
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null) return;

            if (string.IsNullOrEmpty(m_mountId))
            {
                Debuger.Wrn("CPlayer.RideOn >> 玩家没有坐骑", m_entityID);
                return;
            }
            if (string.IsNullOrEmpty(m_rideId))
            {
                Debuger.Wrn("CPlayer.RideOn >> 玩家坐骑Id是空值", m_entityID);
                return;
            }
            if (m_mountShowing)
            {
                Debuger.Wrn("玩家在坐骑上，请先调用RideDown", m_entityID);
                return;
            }

            // Mounting is postponed by one second while the first activity is flying or using a
            // skill, replacing any pending postponed mount; the retry runs the same checks again.
            var oriActi = GetActivityMgr().GetFirstActivity();
            if (oriActi is CFlyActivity || oriActi is CUseSkillActivity)
            {
                if (m_delayRideOnTimerId > 0)
                {
                    CTimerManager.GetInstance().RemoveId(m_delayRideOnTimerId);
                }
                m_delayRideOnTimerId = CTimerManager.GetInstance().AddDelay(1, this, _DelayRideOn);
                return;
            }

            // The riding flag is set before the show mode check, so a hidden player still counts
            // as riding and SetShowMode can rebuild the mount later.
            m_mountShowing = true;

            // Past this point, SetPosition and SetDirection target the mount because the flag is
            // already set, and the body is zeroed locally before it is parented.
            if (!IsShowMode) return;

            // 角色特效中绑定角色的
            GetEffectMgr().Refresh();

            // 刷新位置信息
            SetPosition(GetPosition());
            SetDirection(GetDirection(), false);

            GetShowObj().SetPosition(Vector3.zero, true);
            // 新增：骑乘的时候不再继续计算挂点的旋转
            GetShowObj().SetRotation(Vector3.zero, true);

            // 刷新动作状态（这里必须先刷动作）
            SetState(GetState(), TranslateAction(m_actionId), false);

            // Removing before adding keeps a single load callback when RideOn runs repeatedly on
            // the same mount holder.
            m_mount.RemoveLoadedCallBack(_OnModelLoaded);
            m_mount.AddLoadedCallBack(_OnModelLoaded);
            var rideCfg = ConfigBean.getBean<t_rideBean, string>(m_mountId);
            if (rideCfg != null)
            {
                GetShowObj().SetParent(m_mount, rideCfg.t_point);

                IntParam info = CClassCacheManager.New<IntParam>();
                info.value = m_entityID;
                m_mount.Load(rideCfg.t_model, rideCfg.t_model_temp, CEntityManager.GetInstance().HasEntityChecker, info);
            }

            //骑乘特效显示
            if (!string.IsNullOrEmpty(m_rideId))
            {
                // Ride and mount ids carry a number after the first '_': with ride id "r_7" and
                // mount id "m_2", stage is 7 and level is 2, so effects show because 7 >= 5 and 7
                // - 2 >= 5; with stage 5 and level 1 they are hidden because 5 - 1 is only 4.
                string[] rideIds = m_rideId.Split('_');
                int stage = 0;//阶数
                int level = 1;//等级
                if (rideIds != null && rideIds.Length >= 2)
                {
                    stage = int.Parse(rideIds[1]);
                }
                bool effectShow = stage >= 5;//阶数大于等于5才播放
                string[] mountIds = m_mountId.Split('_');
                if (mountIds != null && mountIds.Length >= 2)
                {
                    level = int.Parse(mountIds[1]);
                }
                if (rideCfg != null && !string.IsNullOrEmpty(rideCfg.t_ride_effect))
                {
                    string[] effect = rideCfg.t_ride_effect.Split('+');
                    for (int i = 0; i < effect.Length; i++)
                    {
                        // Each '+' separated ride effect name is switched on or off as a child of
                        // the mount.
                        m_mount.SetActive(effectShow && stage - level >= 5, effect[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Any skill use enters fight mode; the outfit is rebuilt only on entry, since hang point
        /// keys depend on the mode.
        /// </summary>
        protected void _ChangeFightMode(IParam ip)
        {
            BoolParam bp = (BoolParam)ip;
            bool isFightMode = m_fightMode;
            m_fightMode = true;
            if (!isFightMode)
            {
                // 切换战斗动作
                _RefreshOutline();
            }

            // Each skill use cancels the previous exit timer, so fight mode lasts from the last
            // use.
            if (m_fightModeTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_fightModeTimerId);
                m_fightModeTimerId = 0;
            }

            // A false value starts an exit timer; a true value leaves fight mode on with no timer
            // until a later false value starts one.
            if (!bp.value)
            {
                float time = 5;
                var bean = ConfigBean.getBean<t_globalBean, int>(10083);
                if (bean != null)
                {
                    // The config value is divided as a float, so 3000 gives a 3.0-second delay,
                    // and with no config bean the delay is 5 seconds.
                    time = bean.t_int_param / 1000.0f;
                }
                m_fightModeTimerId = CTimerManager.GetInstance().AddDelay(time, this, _OnFightModeDelay);
            }
        }

        /// <summary>
        /// Leaves fight mode when the timer fires and rebuilds the outfit so attachments move back
        /// to the normal points.
        /// </summary>
        void _OnFightModeDelay(IParam param)
        {
            m_fightModeTimerId = 0;
            m_fightMode = false;
            // 切换战斗动作
            _RefreshOutline();
        }

        /// <summary>
        /// Maps idle and run actions onto the variant for the current mode, with riding taking
        /// priority over fight mode: riding turns DaiJi1, DaiJi2 or HunMi into QiChengDaiJi, fight
        /// mode turns QiChengRun into PaoBu2, and normal mode turns DaiJi2 into DaiJi1; any other
        /// action is returned unchanged.
        /// </summary>
        public override string TranslateAction(string action)
        {
            // 进入骑乘状态
            if (MountShowing())
            {
                if (action == "DaiJi1" || action == "DaiJi2")
                {
                    return "QiChengDaiJi";
                }
                else if (action == "PaoBu1" || action == "PaoBu2")
                {
                    return "QiChengRun";
                }
                else if (action == "HunMi")
                {
                    return "QiChengDaiJi";
                }
            }
            //进入战斗状态
            else if (m_fightMode)
            {
                if (action == "DaiJi1" || action == "QiChengDaiJi")
                {
                    return "DaiJi2";
                }
                else if (action == "PaoBu1" || action == "QiChengRun")
                {
                    return "PaoBu2";
                }
            }
            //普通状态
            else
            {
                if (action == "DaiJi2" || action == "QiChengDaiJi")
                {
                    return "DaiJi1";
                }
                else if (action == "PaoBu2" || action == "QiChengRun")
                {
                    return "PaoBu1";
                }
            }
            return action;
        }

        /// <summary>
        /// Loads the magic object onto the body for a registered, visible entity with a magic id;
        /// it returns early when hidden or when the id is -1, leaving the showing flag as it was.
        /// </summary>
        public virtual void MagicOn()
        {
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null) return;

            if (IsShowMode == false || m_magicShowId == -1)
            {
                return;
            }

            var mBean = ConfigBean.getBean<t_talismanBean, int>(m_magicShowId);
            if(mBean == null)
            {
                UnityEngine.Debug.LogError("法宝不存在"+ m_magicShowId);
                return;
            }
            else
            {
                // The showing flag is set only once the config exists, so a missing config leaves
                // the magic marked as not shown.
                m_magicShowing = true;

                IntParam info = CClassCacheManager.New<IntParam>();
                info.value = m_entityID;
                m_magic.Load(mBean.t_low_res, string.Empty, CEntityManager.GetInstance().HasEntityChecker, info);
                m_magic.SetParent(GetShowObj(), mBean.t_player_pos);

                m_magic.SetPosition(Vector3.zero, true);
            }
        }

        public virtual void MagicDown()
        {
            m_magicShowing = false;
            m_magic.Unload();
        }

        /// <summary>
        /// Shows the wings on the body unless the entity is unregistered, hidden, or the display
        /// settings hide this player's wings.
        /// </summary>
        public virtual void WingsOn()
        {
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null) return;

            // 标记显示述为true
            m_wingsShowing = true;

            if (IsShowMode == false || CEntityDisplaySetting.GetInstance().ShowPlayerWing(this) == false)
            {
                return;
            }

            t_wingsBean wBean = ConfigBean.getBean<t_wingsBean, string>(m_wingsId);
            IntParam info = CClassCacheManager.New<IntParam>();
            info.value = m_entityID;
            m_wings.Load(wBean.t_model, wBean.t_model_temp, CEntityManager.GetInstance().HasEntityChecker, info);
            m_wings.SetParent(GetShowObj(), wBean.t_point);

            m_wings.SetPosition(Vector3.zero, true);
            // A numeric wings id is offset by 1000 before the effect setting check, so "1003" is
            // checked as 3; a non-numeric id fails TryParse and is checked as 0.
            int id = 1;
            if (int.TryParse(m_wingsId, out id))
            {
                id -= 1000;
            }
            bool showEffect = CEntityDisplaySetting.GetInstance().ShowPlayerWingEffect(this, id);

            // Particle systems on the loaded wings are switched to the effect setting computed
            // here, so the setting is applied when the model has finished loading.
            m_wings.AddLoadedCallBack((CGo go) =>
            {
                Component[] pEffects = go.GetRealObj().GetComponentsInChildren(typeof(ParticleSystem));
                if (pEffects != null)
                {
                    int i = 0;
                    for (int count = pEffects.Length; i < count; ++i)
                    {
                        Component pEffect = pEffects[i];
                        pEffect.gameObject.SetActive(showEffect);
                    }
                }
            }
        );
        }

        /// <summary>
        /// Takes the player off the mount; if the dismount is not manual, an automatic re-mount is
        /// scheduled after the configured delay.
        /// </summary>
        public void RideDown()
        {
            if (!m_mountShowing) return;

            if (LuaBrigde.GetInstance().IsManualMountDown() == false)
            {
                if (m_delayRideOnTimerId > 0)
                {
                    CTimerManager.GetInstance().RemoveId(m_delayRideOnTimerId);
                }
                var bean = ConfigBean.getBean<t_globalBean, int>(10083);
                if (bean != null)
                {
                    // The config value is divided as integers before the conversion to float, so
                    // 2500 gives a 2-second delay.
                    float time = (bean.t_int_param / 1000);
                    m_delayRideOnTimerId = CTimerManager.GetInstance().AddDelay(time, this, _DelayRideOn);
                }
                else
                {
                    Debuger.Err("10083 global bean nil");
                }
            }

            // The flag is cleared before the refresh calls below, so position, direction and
            // action go to the body instead of the mount.
            m_mountShowing = false;

            GetEffectMgr().Refresh();

            // 断开坐骑的绑定
            GetShowObj().SetParent(null, null);
            // 刷新位置信息
            SetPosition(GetPosition());
            // The body gets the opposite direction and then the real one, both without tween,
            // after being detached from the mount.
            GetShowObj().SetDirection(-GetDirection(), false);
            GetShowObj().SetDirection(GetDirection(), false);

            // 刷新动作状态
            SetState(GetState(), TranslateAction(m_actionId), true);

            // 当前坐骑作卸载处理
            m_mount.Unload();

            GetEventDispatcher().DispatchEvent(EEventID.EntityModelChange);
        }

        /// <summary>
        /// !!!玩家的特效，要么绑定到身体上，要么是绑定到坐骑上!!!
        /// </summary>
        public override CEntityGo GetEffectObj(int eType)
        {
            // Effect type 1 follows the mount while riding and visible; every other case uses the
            // body.
            if (eType == 1 && MountShowing() && IsShowMode)
                return m_mount;
            return m_showObject;
        }

        /// <summary>
        /// Clears the flag and unloads the wings whether or not they were loaded.
        /// </summary>
        public void WingsDown()
        {
            m_wingsShowing = false;
            m_wings.Unload();
        }

        public int GetProfession()
        {
            return m_profession;
        }

        public void SetProfession(int profession)
        {
            m_profession = profession;
        }

        public override EEntityType GetEntityType()
        {
            return EEntityType.Player;
        }

        /// <summary>
        /// 获得善恶状态
        /// </summary>
        public EGoodEvilState GetGoodEvilState()
        {
            return m_goodEvilState;
        }

        /// <summary>
        /// 设置善恶状态
        /// </summary>
        /// <param name="goodEvilState"></param>
        public void SetGoodEvilState(int goodEvilState)
        {
            // The int is cast straight to the enum, so values outside 0 to 4 are stored without a
            // named state.
            m_goodEvilState = (EGoodEvilState)goodEvilState;
        }

        /// <summary>
        /// 创建挂点UI
        /// </summary>
        public virtual void _CreateHangPointWnd()
        {
            // The hang-point UI receives the nickname, good/evil state, guild and boss-owner
            // values as they are when this runs.
            StaticParam.CCreateHangingPointEventParam ev = new StaticParam.CCreateHangingPointEventParam();
            ev.m_role = this;
            ev.m_name = GetNickname();
            ev.m_goodEvilState = m_goodEvilState;
            ev.m_attackSign = m_attackSign;
            ev.m_isShowHp = CMap.GetInstance().GetIsShowHP();
            ev.m_HasOwnBoss = m_HasOwnBoss;
            ev.m_GuildName = m_guildName;
            ev.m_GuildJob = m_guildJob;
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Playe, ev);
        }

        /// <summary>
        /// 移除挂点UI
        /// </summary>
        public virtual void _RemoveHangPointWnd()
        {
            // Removal is requested through the entity's own RemoveEntity event rather than a
            // direct call to the hang point manager.
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity);
        }

        // 进入地图
        public override void EnterMap()
        {
            base.EnterMap();

            // Mount and wings changes come through the global dispatcher, while action, equipment
            // and skill events come through the entity's own dispatcher; LeaveMap removes all
            // four.
            Global.g_eventDispatcher.AddEventListener(EEventID.MountWingsUpDown, MountWingsUpDown, this);
            GetEventDispatcher().AddEventListener(EEventID.ChangeAction_Event, _OnActionChange, this);
            GetEventDispatcher().AddEventListener(EEventID.PlayerEquipChangeEvent, _ChangeShowequip, this);
            GetEventDispatcher().AddEventListener(EEventID.PlayerUseSkill, _ChangeFightMode, this);
            // The name and HP UI is created on entry only on maps that show HP.
            if (CMap.GetInstance().GetIsShowHP())
            {
                _CreateHangPointWnd();
            }
            // The outfit is built before mounting, so RideOn parents the final body model to the
            // mount.
            _RefreshOutline();

            if (!string.IsNullOrEmpty(m_mountId))
            {
                RideOn();
            }

            if (!string.IsNullOrEmpty(m_wingsId))
            {
                WingsOn();
            }

            if(m_magicShowId != -1)
            {
                MagicOn();
            }
        }

        /// <summary>
        /// Switches between full visuals and the temporary resource, then rebuilds every part in a
        /// fixed order: wings, body model, outfit, mount, magic, then direction, position and
        /// action.
        /// </summary>
        public override void SetShowMode(bool value)
        {
            IsShowMode = value;

            if (value)
            {
                GetBuffMgr().RefreshEffect();
            }
            GetEventDispatcher().DispatchEvent(EEventID.OnEntityShowModeChanged);

            // 如果是非法的实体id则返回
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null) return;

            // Wings are reloaded only when they were showing, so WingsOn can apply the new show
            // mode and display settings.
            if (WingShowing())
            {
                WingsDown();
                WingsOn();
            }
            IntParam info = CClassCacheManager.New<IntParam>();
            info.value = m_entityID;
            // When hidden, the body loads the temporary resource, or keeps its current model if
            // the player has no temporary resource.
            if (IsShowMode)
            {
                m_showObject.Load(m_resName, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, info);
            }
            else
            {
                if (!string.IsNullOrEmpty(m_tempRes))
                    m_showObject.Load(m_tempRes, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, info);
            }

            // Rebuilds the outfit after the body reload, so attachments are parented to the
            // current body object, or deleted when hidden.
            _RefreshOutline();

            if (MountShowing())
            {
                RideDown();
                RideOn();
            }
            // Magic is reloaded whenever an id is set even if it was not showing, so a magic
            // object skipped while hidden appears once the player is shown.
            if (MagicShowing() || m_magicShowId != -1)
            {
                MagicDown();
                MagicOn();
            }

            SetDirection(GetDirection(), false);
            SetPosition(GetPosition());
            SetState(GetState(), TranslateAction(m_actionId), false);

            // A pet entity is always hidden along with its owner, but is shown again only when the
            // display settings allow this player's pet.
            if (GetPetId() > 0)
            {
                var entity = CEntityManager.GetInstance().GetEntity(GetPetId());
                if (entity != null)
                {
                    if (value == false || CEntityDisplaySetting.GetInstance().ShowPlayerPet(this))
                    {
                        entity.SetShowMode(value);
                    }
                }
            }
        }

        // 发生在退出地图之前
        public override void LeaveMap()
        {
            // Listeners are removed and every attachment is torn down here, since base.LeaveMap
            // removes the entity id.
            Global.g_eventDispatcher.RemoveEventListener(EEventID.MountWingsUpDown, MountWingsUpDown, this);
            GetEventDispatcher().RemoveEventListener(EEventID.ChangeAction_Event, _OnActionChange, this);
            GetEventDispatcher().RemoveEventListener(EEventID.PlayerEquipChangeEvent, _ChangeShowequip, this);
            GetEventDispatcher().RemoveEventListener(EEventID.PlayerUseSkill, _ChangeFightMode, this);
            // 下坐骑
            RideDown();
            // Wings and magic are unloaded whether or not they were showing.
            WingsDown();
            MagicDown();
            // 移除头顶上的东西
            _RemoveHangPointWnd();

            _ClearOutLine();
            // 在基类移除实体ID
            base.LeaveMap();
        }

        public EPKMode GetPKMode()
        {
            return m_pkMode;
        }

        public bool GetAttackSign()
        {
            return m_attackSign;
        }

        public void SetAttackSign(bool value)
        {
            m_attackSign = value;
        }

        /// <summary>
        /// 设置跟随宠物配置id
        /// </summary>
        /// <param name="id"></param>
        public void SetPetId(int id)
        {
            m_petId = id;
        }

        /// <summary>
        /// 获得跟随宠物id
        /// </summary>
        /// <returns></returns>
        public int GetPetId()
        {
            return m_petId;
        }

        /// <summary>
        /// 获取当前称号
        /// </summary>
        /// <returns></returns>
        public int GetCurrentTitiel()
        {
            return m_title;
        }

        /// <summary>
        /// 设置当前称号
        /// </summary>
        /// <returns></returns>
        public void SetCurrentTitiel(int value)
        {
            m_title = value;
        }

        /// <summary>
        /// Releases the previously pinned effect resources, then requests each skill effect listed
        /// for the job and marks it constant so it stays loaded until the next call.
        /// </summary>
        public void PreloadSkillEffect()
        {
            //先释放老的
            for (var i = 0; i < m_skillEftList.Count; ++i)
            {
                ResManager.Singleton.RemoveConstRes(m_skillEftList[i]);
            }
            m_skillEftList.Clear();

            // The job's skill effect list is '+' separated effect config ids; ids with no config
            // are skipped.
            var jobConf = ConfigBean.getBean<t_jobBean, int>(m_profession);
            if (jobConf != null)
            {
                string[] skillEft = jobConf.t_job_skilleff.Split('+');
                int effectId = 0;
                t_effectBean effect = null;
                for (var i = 0; i < skillEft.Length; ++i)
                {
                    effectId = int.Parse(skillEft[i]);
                    effect = ConfigBean.getBean<t_effectBean, int>(effectId);
                    if (effect != null)
                    {
                        m_skillEftList.Add(effect.t_resource);
                        // Once loaded, each resource is marked constant and its object is returned
                        // and recycled, so the load keeps it cached without leaving an instance
                        // out.
                        ResManager.Singleton.Request(effect.t_resource, (string res) =>
                        {
                            var obj = SingletonTemplate<Resource>.Singleton.GetLoadedObj(res, res) as UnityEngine.Object;
                            ResManager.Singleton.AddConstRes(res);//加上常驻表示，释放的由这个类来释放
                            ResManager.Singleton.ReturnObj(res);
                            ResManager.Singleton.RecycleObj(obj);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Builds the normal attack list at most once while it is non-empty; if nothing matched, it
        /// stays empty and is rebuilt on the next call.
        /// </summary>
        public List<string> GetNormalSkillList()
        {
            // The cached list is returned itself, so callers share and can change it.
            if (m_normalSkillList.Count > 0) return m_normalSkillList;

            m_normalSkillList = new List<string>();

            t_jobBean jBean = ConfigBean.getBean<t_jobBean, int>(GetProfession());
            if (jBean != null)
            {
                string[] normalAttackSkills = jBean.t_normal_attack_list.Split('+');
                List<string> nowUsedSkill = GetSkillMgr().GetAllSkills();
                if (normalAttackSkills != null && nowUsedSkill != null)
                {
                    var num = normalAttackSkills.Length;
                    for (int count = nowUsedSkill.Count, pos = 0; pos < count; ++pos)
                    {
                        // Skill entries are "id+..." and only the id is compared; with normal
                        // attacks "101+102+103" and skills ["103+2","101+1"] the result is
                        // ["101+1", null, "103+2"].
                        var skillId = nowUsedSkill[pos].Split('+')[0];
                        for (var idx = 0; idx < num; ++idx)
                        {
                            if (skillId == normalAttackSkills[idx])
                            {
                                // Pads with nulls so that each skill lands at its config index,
                                // leaving gaps for normal attacks the player does not have.
                                while (m_normalSkillList.Count <= idx)
                                {
                                    m_normalSkillList.Add(null);
                                }
                                m_normalSkillList[idx] = nowUsedSkill[pos];
                            }
                        }
                    }
                }
            }

            return m_normalSkillList;
        }

        public void LevelUpEffect()
        {
            // Fills the shared static effect parameter in place and hands it to the effect
            // manager.
            CAddViewEffectParam effectParam = StaticParam.AddEffectParam;
            effectParam.type = EViewEffectEType.Normal;
            effectParam.effectId = 10056;
            effectParam.forward = Vector3.zero;
            effectParam.hasPos = false;
            GetEffectMgr().AddEffect(effectParam);

        }

        /// <summary>
        /// Returns the decimal string form set by InitInstance or SetPlayerGuildId, or "-1" by
        /// default.
        /// </summary>
        public string GetPlayerGuildId()
        {
            return m_guildId;
        }

        public void SetPlayerGuildId(string guildId)
        {
            m_guildId = guildId;
        }

        public string GetGuildName()
        {
            return m_guildName;
        }

        public void SetGuildName(string name)
        {
            m_guildName = name;
        }

        /// <summary>
        /// Shows or hides the mount object only while riding; when not riding the call has no
        /// effect.
        /// </summary>
        public void MountTransfor(bool show)
        {
            if (m_mountShowing)
            {
                m_mount.SetActive(show);
            }
        }

        public int GetVipLevel()
        {
            return m_vipLevel;
        }

        public void SetVipLevel(int level)
        {
            m_vipLevel = level;
            GetEventDispatcher().DispatchEvent(EEventID.VipChange_Event);
        }

        /// <summary>
        /// A player counts as new up to and including the threshold level: with threshold 30, level
        /// 30 is new and level 31 is not.
        /// </summary>
        public bool IsNewPlayer()
        {
            return m_newPlayerLevel >= m_level;
        }

        public int GetNewPlayerLevel()
        {
            return m_newPlayerLevel;
        }

        /// <summary>
        /// Passes the flag to the wings object's PauseAnimation unchanged.
        /// </summary>
        public void PlayWings(bool play)
        {
            if (m_wings != null)
                m_wings.PauseAnimation(play);
        }

        public void SetGuildJob(int job)
        {
            m_guildJob = job;
        }

        public int GetGuildJob()
        {
            return m_guildJob;
        }

        public int GetMagicId()
        {
            return m_magicShowId;
        }

        /// <summary>
        /// Unloads the magic object if showing and tries to show the new id; setting -1 leaves it
        /// unloaded because MagicOn returns early.
        /// </summary>
        public void SetMagicId(int id)
        {
            m_magicShowId = id;
            //刷新
            if (m_magicShowing)
                MagicDown();
            // MagicOn runs even if nothing was showing, so the new id appears right away on a
            // registered, visible entity.
            MagicOn();
        }
    }
}
