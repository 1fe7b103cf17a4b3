/*
 * Exposes static entry points for Lua scripts (callbacks arrive as LuaInterface LuaFunction
 * objects). Through them, scripts read and change the local role singleton, other entities looked
 * up by entity id in CEntityManager, chat, friend and guild requests, and SDK values, and they
 * format millisecond timestamps into display text. Most methods forward to a singleton. Those
 * taking an entity id look the entity up first and, in most cases, return a fallback such as 0,
 * -1, an empty string, null or Vector3.zero when it is absent. Login-history download keeps shared
 * static state: the current user and channel, a pool of candidate login entries, and the entry
 * chosen per user. WWWDownload fills that state, and its completion callback draws from it on
 * retry.
 */
using UnityEngine;
using Tower;
using LuaInterface;
using System;
using System.Collections.Generic;
using DG.Tweening;
using System.Text;
using SimpleJSON;
using Data.Beans;
using System.Globalization;

public class EntityToLuaTools
{
    /// <summary>
    /// Stored by WWWDownload the first time a user id is seen, and read back by
    /// _OnLoginHistoryFinish to rebuild the URL when it retries with another entry.
    /// </summary>
    protected static string userId;
    protected static string channelId;
    /// <summary>
    /// Entity visitor built lazily by GetEntityNpcOrMonster on its first call and reused on every
    /// later call, so the lambda is allocated once.
    /// </summary>
    private static CEntityManager.SelectFun qi;

    /// <summary>
    /// Counter for the low 32 bits of CreateItemInstanceID; it starts at 1 and rises by one per id,
    /// so two ids made in the same second still differ.
    /// </summary>
    private static uint increment = 1;

    /// <summary>
    /// Candidate login entries still untried, parsed from VersionConfig's login JSON; each random
    /// pick removes its entry, so a retry never picks the same one again.
    /// </summary>
    protected static List<JSONNode> loginMsgList = new List<JSONNode>();
    /// <summary>
    /// Login entry chosen for each user id; once a key is present, WWWDownload reuses that entry
    /// instead of reparsing and picking again.
    /// </summary>
    protected static Dictionary<string, JSONNode> loginMsg = new Dictionary<string, JSONNode>();

    public static void SetServerID(int serverId)
    {
        CRole.GetInstance().SetServerID(serverId);
    }
    #region --- get role property ---
    // 玩家属性
    public static int GetPropertyWithType(CDefender.EPropertyType propertyType)
    {
        return (int)CRole.GetInstance().GetPropertyWithType(propertyType);
    }

    /// <summary>
    /// Only when merge state is 0 is the name rewritten: the part before the first '.' is dropped
    /// and the remaining pieces are joined without dots, e.g. "a.bc.d" gives "bcd". A name with no
    /// '.' is logged and returned unchanged, and any other merge state also returns the name as is.
    /// </summary>
    public static string GetMergeName(string name)
    {
        string result = string.Empty;
        if (CRole.GetInstance().GetMergeState() == 0)
        {
            var strs = name.Split('.');
            if (strs.Length > 1)
            {
                for (int i = 1; i < strs.Length; i++)
                {
                    result += strs[i];
                }
            }
            else
            {
                Debug.Log("合服名字错误" + name);
                return name;
            }
        }
        else
        {
            return name;
        }
        return result;
    }

    public static void SetMergeState(int merge)
    {
        CRole.GetInstance().SetMergeState(merge);
    }

    public static int GetMergeState()
    {
        return CRole.GetInstance().GetMergeState();
    }

    /// <summary>
    /// Takes the property type as an int for Lua and casts it to the enum; the float property value
    /// is truncated toward zero by the int cast, e.g. 12.9 becomes 12.
    /// </summary>
    public static int GetPropertyWithType1(int type)
    {
        return (int)CRole.GetInstance().GetPropertyWithType((CDefender.EPropertyType)type);
    }

    //获取玩家属性 ，float类型的属性
    public static float GetFPropertyWithType(int type)
    {
        return CRole.GetInstance().GetPropertyWithType((CDefender.EPropertyType)type);
    }
    // 获取玩家军团名字
    public static string GetRoleGuildName()
    {
        return CRole.GetInstance().GetGuildName();
    }
    #endregion

    #region --- get clone role property ---
    /// <summary>
    /// Works for any entity that is a CDefender; a missing id or an entity of another type logs an
    /// error and yields 0.
    /// </summary>
    public static float GetPlayerPropertyWithType(int entityId, CDefender.EPropertyType propertyType)
    {
        CDefender defender = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
        if (defender != null)
        {
            return defender.GetPropertyWithType(propertyType);
        }
        else
        {
            Debuger.Err(string.Format("获取同屏玩家属性失败,玩家不存在, 实例ID：{0}", entityId));
            return 0;
        }
    }
    #endregion

    #region --- cultivate & vip ---

    public static int GetExpToCultivationTimes()
    {
        return CRole.GetInstance().GetExpToCultivationTimes();
    }
    #endregion

    #region --- vip ---
    public static int GetVipLevel()
    {
        return CRole.GetInstance().GetVipLevel();
    }

    public static void SetVipLevel(int level)
    {
        CRole.GetInstance().SetVipLevel(level);
    }

    public static int GetVipExp()
    {
        return CRole.GetInstance().GetVipExp();
    }

    public static void SetVipExp(int exp)
    {
        CRole.GetInstance().SetVipExp(exp);
    }

    public static int GetVipRewardFlag()
    {
        return CRole.GetInstance().GetVipRewardFlag();
    }

    public static void SetVipRewardFlag(int level)
    {
        CRole.GetInstance().SetVipRewardFlag(level);
    }

    /// <summary>
    /// Copies the role's black market list into a new array, the form handed back to Lua.
    /// </summary>
    public static BlackMarketData[] GetBlackMarketDatas()
    {
        return CRole.GetInstance().GetBlackMarketDatas().ToArray();
    }
    public static void SetBlackMarketData(int id, bool isBuy)
    {
        CRole.GetInstance().SetBlackMarketData(id, isBuy);
    }
    public static void RefreshBlackMarketData(int[] ids)
    {
        CRole.GetInstance().RefreshBlackMarketData(ids);
    }
    #endregion
    #region ---- MonthCard ----

    public static MonthCardData GetMonthCard(int id)
    {
        return CRole.GetInstance().GetMonthCard(id);
    }

    public static void SetMonthCard(int id, string timer, bool isReceive, bool isAdd)
    {
        CRole.GetInstance().SetMonthCard(id, timer, isReceive, isAdd);
    }

    public static void SetMonthCardReceiveState(int id, bool isReceive)
    {
        CRole.GetInstance().SetMonthCardReceiveState(id, isReceive);
    }
    #endregion

    #region ---- Active ----

    /// <summary>
    /// Gives the stored state for the activity id, or -1 when the role holds no record for it; the
    /// record is looked up once for the test and again for the read.
    /// </summary>
    public static int GetActiveReceiveStata(int id)
    {
        if (CRole.GetInstance().GetActiveReceiveStata(id) != null)
        {
            return CRole.GetInstance().GetActiveReceiveStata(id).state;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Same record lookup as GetActiveReceiveStata, returning its key, or an empty string when no
    /// record exists.
    /// </summary>
    public static string GetRewardKeyByActivityID(int id)
    {
        if (CRole.GetInstance().GetActiveReceiveStata(id) != null)
        {
            return CRole.GetInstance().GetActiveReceiveStata(id).key;
        }
        else
        {
            return string.Empty;
        }
    }

    public static void SetActiveReceiveStata(int id, int state)
    {
        CRole.GetInstance().SetActiveReceiveStata(id, state);
    }

    public static void RemoveActiveReceive(int id)
    {
        CRole.GetInstance().RemoveActiveReceive(id);
    }

    /// <summary>
    /// The key arrives as a string and is parsed as a long; a non-numeric or out-of-range key is
    /// logged and nothing is added.
    /// </summary>
    public static void AddActiveReceive(string key, int state)
    {
        long k = 0;
        if (!long.TryParse(key, out k))
        {
            Debuger.Err("添加活动领奖数据失败：" + key);
            return;
        }
        CRole.GetInstance().AddActiveReceive(k, state);
    }

    #endregion

    public static string GetRoleWingsId()
    {
        return CRole.GetInstance().GetWingsId();
    }

    public static void SetRoleMountLevel(string id)
    {
        CRole.GetInstance().SetMountLevel(id);
    }

    #region --- clone player ---
    // 创建同服玩家的outline
    public static int ClonePlayerOutLine(int entityId, bool showWing, bool showMount, LuaFunction func)
    {
        // The `as` cast lets a missing entity and a non-player entity share the -1 path below.
        CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
        if (player != null)
        {
            // The callback pushes g.GetRealObj() as the single argument, calls func in protected
            // mode, then disposes func, so each LuaFunction serves one callback only; a null
            // result skips both the call and the dispose.
            return CPlayerOutLineCopyer.GetPlayer(entityId, showWing, showMount, true, (g) =>
            {
                if (g != null && func != null)
                {
                    func.BeginPCall();
                    func.Push(g.GetRealObj());
                    func.PCall();
                    func.EndPCall();
                    func.Dispose();
                }
            });
        }
        else
        {
            Debuger.Err("找不到实体或者不是player", entityId);
            return -1;
        }
    }

    /// <summary>
    /// Builds a display clone from explicit profession, equipment, fashion, wing and mount data
    /// rather than from a live entity, passing an empty string, magic id -1 and true as the
    /// trailing arguments; the Lua callback is handled as in ClonePlayerOutLine.
    /// </summary>
    public static int GetPlayerShowByData(int profession, int[] equips, int[] fashions, string wing, string mount, LuaFunction func, bool fightMode)
    {
        return CPlayerOutLineCopyer.CreatePlayer(profession, equips, fashions, wing, mount, true, (g) =>
        {
            if (g != null && func != null)
            {
                func.BeginPCall();
                func.Push(g.GetRealObj());
                func.PCall();
                func.EndPCall();
                func.Dispose();
            }
        }, string.Empty, fightMode, -1, true);
    }

    /// <summary>
    /// Same as GetPlayerShowByData except that the magic id and its flag come from the caller; with
    /// the default parameters it passes identical arguments.
    /// </summary>
    public static int GetPlayerShowByDataMagic(int profession, int[] equips, int[] fashions, string wing, string mount, LuaFunction func, bool fightMode,int magicId=-1,bool magicIsHigh = true)
    {
        return CPlayerOutLineCopyer.CreatePlayer(profession, equips, fashions, wing, mount, true, (g) =>
        {
            if (g != null && func != null)
            {
                func.BeginPCall();
                func.Push(g.GetRealObj());
                func.PCall();
                func.EndPCall();
                func.Dispose();
            }
        }, string.Empty, fightMode, magicId, magicIsHigh);
    }

    /// <summary>
    /// Hands the clone id back to CPlayerOutLineCopyer with false as the second argument; the id is
    /// the value returned by the clone-creating methods above.
    /// </summary>
    public static void ReturnClone(int id)
    {
        CPlayerOutLineCopyer.ReturnPlayer(id, false);
    }
    #endregion
    #region --- 变身 ---
    //主角添加场景推图变身参数
    public static void RoleAddTransforActivity()
    {
    }
    //场景推图变身成功
    public static void RoleTransSuccess()
    {
    }
    /// <summary>
    /// Only the first activity is checked, and it is ended only if it is a CRoleMoveActivity still
    /// in Doing status; any other activity, or an empty manager, is left untouched.
    /// </summary>
    public static void RoleStopMove()
    {
        CActivity act = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
        if(act != null && act is CRoleMoveActivity && act.GetActivityStatus() == CActivity.EActivityStatus.Doing)
        {
            act.SetActivityStatus(CActivity.EActivityStatus.Over);
        }
    }
    #endregion
    #region --- get clone role ---
    /// <summary>
    /// Clones the local role by passing its own entity id through ClonePlayerOutLine, so the same
    /// null checks and callback handling apply.
    /// </summary>
    public static int CloneRoleOutLine(bool showWing, bool showMount, LuaFunction func)
    {
        return ClonePlayerOutLine(CRole.GetInstance().GetEntityID(), showWing, showMount, func);
    }
    #endregion

    #region --- 玩家输入 ---
    public static void SetPlayerInputEnable(bool value)
    {
        CPlayerInput.GetInstance().Enabled = value;
    }
    #endregion
    #region --- 玩家AI ---
    public static void ToggleRoleAI(bool value)
    {
        CRole.GetInstance().GetAIManager().Enabled = value;
    }
    #endregion
    #region --- 玩家属性 ---
    public static string GetRoleName()
    {
        return CRole.GetInstance().GetNickname();
    }

    // 玩家职业
    public static int GetRoleProfession()
    {
        return CRole.GetInstance().GetProfession();
    }
    // 目前所使用的称号ID
    public static int GetRoleCurrentTitiel()
    {
        return CRole.GetInstance().GetCurrentTitiel();
    }
    // 设置目前所使用的称号ID
    public static void SetRoleCurrentTitiel(int titielID)
    {
        CRole.GetInstance().SetCurrentTitiel(titielID);
    }
    // 获取角色身上的称号
    public static TitleData[] GetTitiels()
    {
        return CRole.GetInstance().GetTitiels().ToArray();
    }
    // 获取角色身上的已失效的称号
    public static TitleData[] GetInactiveTitiels()
    {
        return CRole.GetInstance().GetInactiveTitiels().ToArray();
    }
    // 唯一id
    public static string GetRoleId()
    {
        return CRole.GetInstance().GetRoleId();
    }

    //线路Id
    public static int GetRoleLineId()
    {
        return CRole.GetInstance().GetLineId();
    }

    //技能列表
    public static string[] GetSkillList()
    {
        // Copies the skill manager's skill list into a string array for Lua.
        return CRole.GetInstance().GetSkillMgr().GetAllSkills().ToArray();
    }
    public static int GetSkillMinLevel()
    {
        return CRole.GetInstance().GetSkillMinLevel();
    }
    public static Vector3[] GetWayPoints()
    {
        // Copies the role's waypoint positions into an array, so later changes to the role's list
        // do not alter what Lua received.
        return CRole.GetInstance().GetWayPoints().GetWayPos().ToArray();
    }
    public static Vector3 GetRolePosition()
    {
        return CRole.GetInstance().GetPosition();
    }

    // 获取角色的pk状态
    public static int GetRolePKMode()
    {
        return (int)(CRole.GetInstance().GetPKMode());
    }

    // 获取角色的实力ID
    public static int GetRoleEntityID()
    {
        return CRole.GetInstance().GetEntityID();
    }

    // 返回角色的事件派发器
    public static CEventDispatcher GetRoleEventDispatcher()
    {
        return CRole.GetInstance().GetEventDispatcher();
    }

    //设置角色的魔法ID
    public static void RoleSetMagicId(int id)
    {
        CRole.GetInstance().SetMagicId(id);
    }

    //获取角色的魔法ID
    public static int RoleGetMagicId()
    {
        return CRole.GetInstance().GetMagicId();
    }

    //设置玩家的魔法ID
    public static void EntitySetMagicId(int entityId,int id)
    {
        // Silently does nothing when the id is missing or not a player.
        CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
        if(player != null)
        {
            player.SetMagicId(id);
        }
    }
    #endregion

    #region --- Minimap ---
    //得到实体NPC或者怪物以便不使用传送门的时候在小地图显示
    public static void GetEntityNpcOrMonster()
    {
        // Walks every entity and, for each NPC or Monster, dispatches MiniMapAddEntity on the
        // global dispatcher with a fresh param carrying its entity id and type as an int.
        CEntityManager manager = CEntityManager.GetInstance();
        if (qi == null)
        {
            qi = (entity, Param) =>
            {
                if (entity.GetEntityType() == (CEntity.EEntityType.Npc) || entity.GetEntityType() == (CEntity.EEntityType.Monster))
                {
                    StaticParam.CMiniMapParam param = new StaticParam.CMiniMapParam();
                    param.entityID = entity.GetEntityID();
                    param.entityType = (int)entity.GetEntityType();
                    Global.g_eventDispatcher.DispatchEvent(EEventID.MiniMapAddEntity, param);
                }
                // Returns false for every entity, as the collector in GetVisitEntityId does, while
                // GetPlayerEntityId returns true on its match.
                return false;
            };
        }
        manager.VisitEntity(qi, null);
    }
    #endregion
    #region --- get entity info ---
    /// <summary>
    /// Returns null when no entity has this id, so Lua callers must check before subscribing.
    /// </summary>
    public static CEventDispatcher GetEntityEventDispatcher(int entityId)
    {
        CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
        if (entity != null)
        {
            return entity.GetEventDispatcher();
        }
        else
        {
            return null;
        }
    }

    //得到VIP等级
    public static int GetPlayeVipLevel(int entityId)
    {
        // Only a missing entity reaches the 0 fallback; because this is a direct cast, an entity
        // that is not a CPlayer raises InvalidCastException instead.
        CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(entityId);
        if (player == null)
        {
            return 0;
        }
        return player.GetVipLevel();
    }
    //设置VIP等级
    public static void SetPlayeVipLevel(int entityId, int level)
    {
        CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(entityId);
        if (player != null)
        {
            player.SetVipLevel(level);
        }
    }

    // 获得entityID的hp上限
    public static float GetEntityMaxHp(int entityId)
    {
        // The HP property is read as the upper bound, while CURRENT_HP in GetEntityCurrentHp is
        // the live value; both return -1 when the entity is absent or not a CDefender.
        CDefender player = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
        if (player == null)
        {
            return -1;
        }
        return player.GetPropertyWithType(CDefender.EPropertyType.HP);
    }

    // 获得entityID的当前血量值
    public static float GetEntityCurrentHp(int entityId)
    {
        CDefender player = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
        if (player == null)
        {
            return -1;
        }
        return player.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
    }

    // 查看Id对应的实体是否存在
    public static bool GetEntityIsBe(int entityId)
    {
        // True for any entity type, not only players.
        CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
        if (entity == null)
        {
            return false;
        }
        return true;
    }

    // 获得entityID的当前位置
    public static Vector3 GetEntityPos(int entityId)
    {
        CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
        if (entity != null)
        {
            return entity.GetPosition();
        }
        return Vector3.zero;
    }

    // 获取entityID的职业
    public static int GetEntityProfession(int entityId)
    {
        CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(entityId);
        if (player != null)
        {
            return player.GetProfession();
        }
        // 1 is the profession reported when the id has no entity.
        return 1;
    }

    // 获取entityID 的等级
    public static int GetEntityLevel(int entityId)
    {
        CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(entityId);
        return player.GetLevel();
    }

    /// <summary>
    /// 获取PK Red Name 属性
    /// </summary>
    public static Int32 GetEntityGoodEvilState(int entityId)
    {
        // The enum value is returned as its underlying integer.
        CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(entityId);
        return (int)player.GetGoodEvilState();
    }

    public static string GetEntityNickName(int entityId)
    {
        CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(entityId);
        if (player != null)
        {
            return player.GetNickname();
        }
        return string.Empty;
    }

    public static string GetPlayerRoleId(int entityId)
    {
        CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
        if (player == null)
        {
            return string.Empty;
        }
        return player.GetRoleId();
    }

    /// <summary>
    /// Linear walk over all entities, comparing role ids with string equality; the visitor returns
    /// true on the first CPlayer match and -1 is returned when none matches.
    /// </summary>
    public static int GetPlayerEntityId(string roleid)
    {
        CPlayer result = null;
        CEntityManager.GetInstance().VisitEntity((entity, Param) =>
        {
            if (entity is CPlayer && (entity as CPlayer).GetRoleId() == roleid)
            {
                result = entity as CPlayer;
                return true;
            }
            return false;
        }, null);
        if (result != null)
        {
            return result.GetEntityID();
        }
        return -1;
    }

    public static int[] GetVisitEntityId()
    {
        List<int> lst = new List<int>();
        // Collects the entity id of every entity that is a CPlayer, in visit order.
        CEntityManager.GetInstance().VisitEntity((CEntity entity, IParam param) => 
        {
            if(entity is CPlayer)
            {
                lst.Add(entity.GetEntityID());
            }
            return false;
        },null);
        int[] result = new int[lst.Count];
        lst.CopyTo(result);
        return result;
    }

    // 角色的等级
    public static int GetRoleLevel()
    {
        return CRole.GetInstance().GetLevel();
    }
    // 角色的转职等级
    public static float GetRoleTransferLevel()
    {
        return CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.TRANSFERLEVEL);
    }

    // entityId 实体的转职等级
    public static float GetEntityTransferLevel(int entityId)
    {
        CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(entityId);
        if (player != null)
        {
            return player.GetPropertyWithType(CDefender.EPropertyType.TRANSFERLEVEL);
        }
        return 0;
    }

    // 角色的元宝
    public static int GetMoney()
    {
        return CRole.GetInstance().GetMoney();
    }

    // 角色的绑定元宝
    public static int GetBindMoney()
    {
        return CRole.GetInstance().GetBindMoney();
    }

    // 角色的游戏币
    public static int GetGold()
    {
        return CRole.GetInstance().GetGold();
    }

    // 获取阵营ID
    public static long GetRoleCamp()
    {
        return CRole.GetInstance().GetCompId();
    }

    // 获取地图的ID
    public static int GetMapID()
    {
        return CMap.GetInstance().GetMapID();
    }

    public static void PropsShow(int propsTpye,int propsId,string propsName,string propsData, string propsColor)
    {
        // Reads a minimum level from the global config bean with id 10283; when that bean is
        // missing the threshold stays 0, so the level check always passes.
        t_globalBean vBean = ConfigBean.getBean<t_globalBean, Int32>(10283);
        int vNeedLevel = 0;
        if (vBean != null)
        {
            vNeedLevel = vBean.t_int_param;
        }
        if ((int)CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.LEVEL) < vNeedLevel)
        {
            // Below the required level, a tip with text from a language bean is shown instead of
            // sending anything.
            LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean, int>(121100).t_content);
        }
        else
        {
            // The hyperlink payload is "2+type+id+data", e.g. type 3, id 501 and data "x" give
            // "2+3+501+x", sent through ReqSendData with 0 and 1 as its first two arguments.
            ChatService.GetInstance().ReqSendData(0, 1, ChatTools.CreateChatHyperlink(propsName, string.Format("2+{0}+{1}+{2}",
               propsTpye, propsId, propsData), propsColor));
        }
    }

    /// <summary>
    /// The visible link text shows the position truncated to ints, e.g. (12.7, 0, 5.2) shows
    /// [12,0,5], while the payload "1+mapId+x+y+z" keeps the float coordinates; it is sent with 3
    /// as the first ReqSendData argument.
    /// </summary>
    public static void RolePosSend(string showColor)
    {
        Vector3 pos = CRole.GetInstance().GetPosition();
        string mapName = ConfigBean.getBean<t_mapBean, Int32>(CMap.GetInstance().GetMapID()).t_mapName;
        ChatService.GetInstance().ReqSendData(3, 1, ChatTools.CreateChatHyperlink(string.Format("{0}{1}[{2},{3},{4}]", 
            ConfigBean.getBean<t_languageBean,int>(116020).t_content,mapName,(int)pos.x,(int)pos.y,(int)pos.z), 
            string.Format("1+{0}+{1}+{2}+{3}",CMap.GetInstance().GetMapID(),pos.x,pos.y,pos.z), showColor));
    }

    /// <summary>
    /// Identical to RolePosSend except that the first ReqSendData argument comes from the caller.
    /// </summary>
    public static void RolePosChatSend(string showColor,int type)
    {
        Vector3 pos = CRole.GetInstance().GetPosition();
        string mapName = ConfigBean.getBean<t_mapBean, Int32>(CMap.GetInstance().GetMapID()).t_mapName;
        ChatService.GetInstance().ReqSendData(type, 1, ChatTools.CreateChatHyperlink(string.Format("{0}{1}[{2},{3},{4}]",
            ConfigBean.getBean<t_languageBean, int>(116020).t_content, mapName, (int)pos.x, (int)pos.y, (int)pos.z),
            string.Format("1+{0}+{1}+{2}+{3}", CMap.GetInstance().GetMapID(), pos.x, pos.y, pos.z), showColor));
    }

    public static void SendWorldChat(string str)
    {
        ChatService.GetInstance().ReqSendData(1, 1, str);
    }

    public static bool HasBlockWords(string str)
    {
        return ChatTools.HasBlockWords(str);
    }

    // 生成道具实例ID
    public static string CreateItemInstanceID()
    {
        // Whole seconds since the Unix epoch go into the upper 32 bits and the counter into the
        // lower 32, e.g. 1000 seconds with increment 5 gives 1000 * 2^32 + 5 = 4294967296005;
        // Convert.ToUInt64 rounds the fractional seconds to the nearest integer.
        TimeSpan t = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        UInt64 result = Convert.ToUInt64(t.TotalSeconds);
        result = result << 32;
        result |= increment;
        increment++;
        return result.ToString();
    }

    public static void InitGameManagerInCS()
    {
        Global.g_gameManagerInCS.Initialize();
    }
    public static void UninitGameManagerInCS()
    {
        Global.g_gameManagerInCS.Uninitialize();
    }
    // 显示和隐藏虚拟摇杆
    public static void ShowJoystick(bool isShow)
    {
        CJoystick.GetInstance().ShowJoystick(isShow);
    }

    // 获得拥有的Buff列表
    public static int[] GetBuffList(int entityId)
    {
        CDefender defender = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
        if (defender != null)
        {
            return defender.GetBuffMgr().GetBuffList();
        }
        return null;
    }

    // 获得身上某个buff剩余的时间
    public static int GetBuffTime(int buffId, int entityId)
    {
        CDefender defender = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
        if (defender != null)
        {
            return defender.GetBuffMgr().GetBuffTime(buffId);
        }
        return -1;
    }
    
    public static string CalculateDelta(string time)
    {
        // The TimeUtils delta is divided by 1000 before SecondsToMin, so it is treated as
        // milliseconds; the result is compared against 60 in minutes, and after MinToHour against
        // 24 in hours.
        long v1 = TimeUtils.CalculateDelta(Int64.Parse(time));
        v1 = TimeUtils.SecondsToMin(v1 / 1000);
        string deltastr = string.Empty;
        if (v1 > 60)
        {
            v1 = TimeUtils.MinToHour(v1);
            if (v1 > 24)
            {
                v1 = TimeUtils.MinToDay(v1);
                // The day count is clamped to 1..30, so anything older still displays as at most
                // 30 days ago.
                deltastr = string.Format("{0}{1}", Mathf.Clamp(v1, 1, 30), "天前");
            }
            else
            {
                deltastr = string.Format("{0}{1}", v1, "小时前");
            }
        }
        else
        {
            // Minutes are clamped to 0..60, so a negative value from a time ahead of the clock
            // shows as 0.
            deltastr = string.Format("{0}{1}", Mathf.Clamp(v1, 0, 60), "分前");
        }
        return deltastr;
    }

    public static string CalculateTimeFeature(string time, string format)
    {
        // Throws FormatException when time is not an integer string, as do the other Int64.Parse
        // callers below.
        long v = Int64.Parse(time);
        if(string.IsNullOrEmpty(format))
        {
            // The default format turns the current moment into today's midnight, so time is read
            // as milliseconds past midnight, e.g. "3600000" gives today at 01:00:00.
            format = "yyyy-MM-dd 00:00:00";
        }
        // Formats now with the pattern, parses the text back into a DateTime, then adds time as
        // milliseconds; a format whose output DateTime.Parse cannot read throws here.
        DateTime date = DateTime.Parse(DateTime.Now.ToString(format)).AddMilliseconds(v);
        return date.ToString();
    }

    /// <summary>
    /// True when time fails to parse or equals -1; otherwise true once the current UTC milliseconds
    /// since 1970 reach v, so the value is an absolute epoch time in milliseconds.
    /// </summary>
    public static bool CalculateTimeOut(string time)
    {
        long v = -1;
         if (Int64.TryParse(time, out v))
        {
            if (v == -1)
            {
                return true;
            }
            DateTime dt = DateTime.Now;
            System.DateTime startime = new DateTime(1970, 1, 1);
            DateTime cDate = dt.ToUniversalTime();
            TimeSpan toNow = new TimeSpan(cDate.Ticks - startime.Ticks);
            long sec = (long)toNow.TotalMilliseconds;
            return sec >= v;
         }
         return true;
    }

    public static string CalculateResidueTiem(string time)
    {
        // The delta is negated so that a time still ahead gives a positive remainder; after
        // conversion to minutes it is clamped to 0..100000, so times already passed report "0".
        long v1 = TimeUtils.CalculateDelta(Int64.Parse(time));
        v1 = -v1;
        v1 = TimeUtils.SecondsToMin(v1 / 1000);
        string deltastr = Mathf.Clamp((float)v1, 0, 100000).ToString();
        return deltastr;
    }

    public static int GetServcieCurTime()
    {
        // Divides the milliseconds from TimeUtils by 1000 and truncates to int seconds.
        long servicetime = TimeUtils.currentMilliseconds(false, false, true);
        return (int)(servicetime / 1000);
    }

    public static string GetPassTimeFromTime(string time)
    {

        long v1 = TimeUtils.CalculateDelta(Int64.Parse(time));
        // The delta is scaled to seconds by multiplying with 0.001f, and its absolute value is
        // returned, so past and future times both give a non-negative count.
        v1 = (long)(v1 * 0.001f);
        string deltastr = Mathf.Abs(v1).ToString();
        return deltastr;
    }

    public static string TimeToString(string time, string str)
    {
        return TimeUtils.TimeToString(Int64.Parse(time), str);
    }

    public static void CalculateRemainingTime(string time, out int day, out int hours, out int minutes)
    {
        // All outs start at 0, so paths that do not set a field leave it 0.
        day = 0;
        hours = 0;
        minutes = 0;
        long v1 = TimeUtils.CalculateDelta(Int64.Parse(time));
        v1 = -v1;
        v1 = TimeUtils.SecondsToMin(v1 / 1000);
        if (v1 > 60)
        {
            // The leftover minutes are taken before the value is converted to hours, because the
            // conversion discards them.
            int m = (int)(v1 % 60);
            v1 = TimeUtils.MinToHour(v1);
            int h = (int)v1 % 24;
            if (v1 > 24)
            {
                // Day count is clamped to 1..36500; the hour remainder and minute remainder from
                // above are reported alongside it.
                day = (int)(Mathf.Clamp(TimeUtils.HourToDay(v1), 1, 36500));
                hours = h;
                minutes = m;
            }
            else
            {
                hours = (int)v1;
                minutes = m;
            }
        }
        else
        {
            // At 60 minutes or less only minutes are set, and a time already passed leaves them
            // negative.
            minutes = (int)v1;
        }
    }

    public static int CalculateRemainingTimeSecond(string time)
    {
        long v1 = TimeUtils.CalculateDelta(Int64.Parse(time));
        v1 = -v1;
        // Negated delta in whole seconds, truncated toward zero; positive while the time is still
        // ahead.
        return (int)(v1 / 1000);
    }

    public static int GetApplyListNum()
    {
        return FriendsService.GetInstance().GetApplyList().Count;
    }

    public static FriendBaseData[] GetOnLineList()
    {
        return FriendsService.GetInstance().GetOnLineListToLua();
    }

    public static void ReqFriendService(FriendReqType type, string roleId, bool isTips = true)
    {
        // Maps each request type to one FriendsService call; only RemoveBlacklist and AddFriend
        // ignore isTips, and an unknown type is logged without any request.
        switch (type)
        {
            case FriendReqType.RomveBlacklist:
                FriendsService.GetInstance().ReqRemoveBlacklist(roleId);
                break;
            case FriendReqType.AddBlacklist:
                FriendsService.GetInstance().ReqAddBlacklist(roleId, isTips);
                break;
            case FriendReqType.AddFriend:
                FriendsService.GetInstance().ReqApplyAddFriend(roleId);
                break;
            case FriendReqType.RemoveFriend:
                FriendsService.GetInstance().ReqRemoveFriend(roleId, isTips);
                break;
            case FriendReqType.RemoveStranger:
                FriendsService.GetInstance().ReqRemoveStranger(roleId);
                break;
            case FriendReqType.PrivateChat:
                // Private chat is started by adding the role id as a stranger, with true as the
                // flag.
                FriendsService.GetInstance().ReqAddStranger(roleId, true); // 说明是聊天
                break;
            default:
                Debuger.Err("不支持类型", type);
                break;
        }
    }
    // 是否有离线的私聊的信息
    public static bool IsPrompt()
    {
        return FriendsService.GetInstance().IsPrompt();
    }

    public static void OnGuildNameChange(Int32 entid, string name)
    {
        // The guild name is stored on the player before the GuildName event fires, so listeners
        // reading it from the player see the new value.
        CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(entid);
        if (player != null)
        {
            player.SetGuildName(name);

            StaticParam.GuildNameParam param = new StaticParam.GuildNameParam();
            param.name = name;
            player.GetEventDispatcher().DispatchEvent(EEventID.GuildName, param);
        }
    }

    public static void OnGuildJobChange(Int32 entid, int job)
    {
        CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(entid);
        if (player != null)
        {
            player.SetGuildJob(job);
            // Reuses the shared static StaticParam.sGuildJobParam rather than a fresh param, so
            // its job field holds the value of the most recent dispatch only.
            StaticParam.sGuildJobParam.job = job;
            player.GetEventDispatcher().DispatchEvent(EEventID.GuildJob, StaticParam.sGuildJobParam);
        }
    }

    public static void OnRoleGuildJob(int job)
    {
        CRole role = CRole.GetInstance();
        // Same order as OnGuildJobChange, applied to the local role: store the job, then dispatch
        // GuildJob with the shared param.
        role.SetGuildJob(job);
        StaticParam.sGuildJobParam.job = job;
        role.GetEventDispatcher().DispatchEvent(EEventID.GuildJob, StaticParam.sGuildJobParam);
    }

    public static void OnRoleGuildName(string name)
    {
        CRole role = CRole.GetInstance();
        role.SetGuildName(name);
        StaticParam.GuildNameParam param = new StaticParam.GuildNameParam();
        param.name = name;
        role.GetEventDispatcher().DispatchEvent(EEventID.GuildName, param);
    }

    public static void SetPlayerGuildId(string guildId, Int32 entityId)
    {
        CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(entityId);
        if (player != null)
        {
            player.SetPlayerGuildId(guildId);
        }
    }
    // 角色的军团id
    public static string GetRoleGuildId()
    {
        return CRole.GetInstance().GetPlayerGuildId();
    }

    public static Int32 GetRoleGuildJob()
    {
        return CRole.GetInstance().GetGuildJob();
    }

    // 在目标附近随机一个可通行的位置
    public static Vector3 RandomTargePos(int mapId, Vector3 targetPos)
    {
        // Tries points at distance exactly 1 from the target on the x-z plane, since the random
        // unit-circle vector is normalized; y is unchanged.
        Vector3 pos = Vector3.zero;
        int num = 0;
        while (true)
        {
            Vector2 random = UnityEngine.Random.insideUnitCircle.normalized;
            pos = targetPos + new Vector3(random.x, 0, random.y);
            // Passability is tested with z scaled by CMapSetting.EntityPosReviseZ, while the
            // returned position keeps the unscaled z.
            if (CMapTileManager.GetInstance().IsPassByMapPosition(mapId, pos.x, pos.z * CMapSetting.EntityPosReviseZ, 1))
            {
                return pos;
            }
            num++;
            // After 200 failed tries the target itself is returned, so the loop always ends.
            if (num == 200)
            {
                return targetPos;
            }
        }
    }

    // 添加到持续显示玩家列表
    public static void DisplayAddPlayer(int entityId)
    {
        CEntityDisplaySetting.GetInstance().AddLockPlayer(entityId);
    }

    // 从持续显示玩家列表中移除
    public static void DisplayRemovePlayer(int entityId)
    {
        CEntityDisplaySetting.GetInstance().RemoveLockPlayer(entityId);
    }

    // 获取entity的状态，若实体不存在则为4
    public static int GetEntityState(int entityId)
    {
        CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
        if (entity == null)
        {
            // 4 is the value reported for a missing entity; any other result is the entity's state
            // cast to int.
            return 4;
        }
        return (int)entity.GetState();
    }

    public static string GetServiceJson()
    {
        return ServerList.Singleton.GetServerListContent();
    }

    public static string GetNoticeJson()
    {
        return Notice.Singleton.GetNoticeContent();
    }
    public static string GetNameJson()
    {
        // Loads the NamePool TextAsset from Resources and returns its text.
        TextAsset tx =  (TextAsset)Resources.Load("NamePool", typeof(TextAsset)); 
        return tx.ToString();
    }

    // 镖车是否开启,开启返回true
    public static bool GetEscortState()
    {
        return CEscortService.GetInstance().GetEscortState();
    }

    public static void WWWDownload(string arg1, string arg2)
    {
        string path;
        // For a new user id, records the user and channel, refills the candidate pool from
        // VersionConfig's login JSON, and picks one entry at random; a known id reuses its stored
        // entry.
        if (!loginMsg.ContainsKey(arg2))
        {
            userId = arg2;
            channelId = arg1;
            loginMsgList.Clear();
            string json = VersionConfig.Singleton.LoginMsgJsonValue;
            var jsonArray = JSON.Parse(json) as JSONArray;
            // If the JSON is not an array, the method logs and returns without downloading, and
            // nothing is stored for this user.
            if (jsonArray != null)
            {
                for(int i = 0; i < jsonArray.Count; i++)
                {
                    loginMsgList.Add(jsonArray[i]);
                }
            }
            else
            {
                Debug.Log("无法从服务器获得loginUrl");
                return;
            }
            var rand = new System.Random();
            // Picks a random candidate, stores it for this user, and removes it from the pool so a
            // failed download can try another.
            int v = rand.Next(0, loginMsgList.Count);
            loginMsg.Add(arg2, loginMsgList[v]);
            loginMsgList.RemoveAt(v);
            string url = loginMsg[arg2]["url"].Value;
            // The entry's "url" value is a format string filled with the channel as {0} and the
            // user id as {1}.
            path = string.Format(url, arg1, arg2);
        }
        else
        {
            string url = loginMsg[arg2]["url"].Value;
            path = string.Format(url, arg1, arg2);
        }
        // An empty formatted path is only logged; no download starts and no LoginHistory event
        // fires.
        if (string.IsNullOrEmpty(path))
        {
            Debug.Log("无法从服务器获得登录历史记录，登录历史服务器地址是无效的!");
        }
        else
        {
            Debug.Log("获取登录历史记录: " + path);
            WWWLoader.Singleton.Download(path, _OnLoginHistoryFinish);
        }
    }

    private static void _OnLoginHistoryFinish(string path, byte[] data)
    {
        // Null or empty data counts as a failure: another random entry is drawn from the remaining
        // pool, replaces this user's stored entry, and is downloaded with this same callback,
        // until the pool is empty.
        if (data == null || data.Length == 0)
        {
            if (loginMsgList.Count == 0)
            {
                Debug.Log("历史记录获取失败");
                return;
            }
            var rand = new System.Random();
            int v = rand.Next(0, loginMsgList.Count);
            loginMsg[userId] = loginMsgList[v];
            loginMsgList.RemoveAt(v);
            string url = loginMsg[userId]["url"].Value;
            string path1 = string.Format(url, channelId, userId);
            WWWLoader.Singleton.Download(path1, _OnLoginHistoryFinish);
        }
        else
        {
            // On success, the request path and the UTF-8 decoded body are written into a shared
            // static param before the global LoginHistory event is dispatched.
            StaticParam.sLoginHisotryParam.m_reqPath = path;
            StaticParam.sLoginHisotryParam.m_history = Encoding.UTF8.GetString(data);
            Debug.Log("获得登录历史记录： " + StaticParam.sLoginHisotryParam.m_history);
            Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.LoginHistory, StaticParam.sLoginHisotryParam);
        }
    }

    public static int GetSDKType()
    {
        return SDKManager.Singleton.GetSDKType();
    }

    public static string GetChannelType()
    {
        return SDKManager.Singleton.GetChannelType();
    }

    public static string GetAppId()
    {
        return SDKManager.Singleton.GetAppId();
    }
    // 根据id获取工会id
    public static string GetGuildId(int entityId)
    {
        CPlayer role = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
        return role.GetPlayerGuildId();
    }

    public static int GetStringLength(string str)
    {
        // Counts UTF-16 code units, so a character outside the Basic Multilingual Plane counts as
        // 2.
        return str.Length;
    }
    
    //十六进制颜色代码转换    
    public static Color ParseColorFromHexString(string str)
    {
        string uiColor = str;
        // Expects "#RRGGBB": index 0 is skipped and each two-digit hex pair becomes a 0..1
        // channel, e.g. "#FF8000" gives (1, 0.502, 0); the three-argument Color constructor leaves
        // alpha at 1.
        Color c = new Color(System.Int32.Parse(uiColor.Substring(1, 2), System.Globalization.NumberStyles.AllowHexSpecifier) / 255.0f,
                    System.Int32.Parse(uiColor.Substring(3, 2), System.Globalization.NumberStyles.AllowHexSpecifier) / 255.0f,
                    System.Int32.Parse(uiColor.Substring(5, 2), System.Globalization.NumberStyles.AllowHexSpecifier) / 255.0f);
        return c;
    }

    /// <summary>
    /// Pads to two digits for clock-style display: negatives become "00", 7 becomes "07", and 100
    /// or more stays unpadded.
    /// </summary>
    private static string dealTime10(int number)
    {
        if(number < 0)
        {
            return "00";
        }
        if (number < 10)
        {
            return "0"+number.ToString();
        }
        return number.ToString();
    }

    /// <summary>
    /// Chooses the largest unit present, e.g. 90061 seconds is 1 day, 1 hour, 1 minute and 1
    /// second, giving "1天01时01分01秒", or "1天01时01分" without seconds.
    /// </summary>
    public static string ParseTimeSeconds(int _second, bool bShowSecond)
    {
        string strRet = string.Empty;
        int days , hours , minutes , seconds ;

        if(_second >= 1*24*3600)
        {
            days = Convert.ToInt16(_second / (1*24*3600));
            hours = Convert.ToInt16((_second % (1*24*3600)) / 3600);
            minutes = Convert.ToInt16(((_second % (1*24*3600)) % 3600) / 60);
            seconds = Convert.ToInt16(((_second % (1 * 24 * 3600)) % 3600) % 60); 

            if(bShowSecond)
            {
                strRet = days+"天"+ dealTime10(hours) + "时" + dealTime10(minutes) +"分"+ dealTime10(seconds) + "秒";
            }
            else
            {
                strRet = days + "天" + dealTime10(hours) + "时" + dealTime10(minutes) + "分";
            }
        }
        else if(_second >= 1 * 3600)
        {
            hours = Convert.ToInt16(_second / 3600);
            minutes =  Convert.ToInt16((_second % 3600)/60);
            seconds = Convert.ToInt16((_second % 3600) % 60);//个位秒
            if (bShowSecond)
            {
                strRet = dealTime10(hours) + "时" + dealTime10(minutes) + "分" + dealTime10(seconds) + "秒";
            }
            else
            {
                strRet = dealTime10(hours) + "时" + dealTime10(minutes) + "分";
            }
        }
        else if(_second >= 60)
        {
            // Below one hour bShowSecond is ignored and seconds are always shown, e.g. 125 gives
            // "02分05秒".
            minutes = Convert.ToInt16(_second /60);
            seconds = Convert.ToInt16(_second % 60);//个位秒
            strRet = dealTime10(minutes) + "分" + dealTime10(seconds) + "秒";
        }
        else 
        {
            // A negative input reaches this branch, and dealTime10 turns its negative remainder
            // into "00".
            seconds = Convert.ToInt16(_second % 60);//个位秒
            strRet = dealTime10(seconds) + "秒";
        }
        return strRet;
    }

    // 设置HUD显示隐藏
    public static void ShowTopHead(bool bShow)
    {
        CPlayerInput.GetInstance().m_ShowTopHead = bShow;
    }

    public static void SetAnimationEnabled(GameObject go, bool IsTrue)
    {
        UnityEngine.Animator ani = go.GetComponent<UnityEngine.Animator>();
        if (ani != null)
        {
            // Scale is reset to one only when an Animator is found; a GameObject without one is
            // left unchanged.
            ani.enabled = IsTrue;

            go.transform.localScale = Vector3.one;
        }
    }

    public static string GetUniqueDeviceId()
    {
        return SystemUtil.Singleton.getUniqueDeviceId();
    }

    public static string GetIosIDFA()
    {
        return IOSExtend.GetIosIDFA();
    }

    public static void OpenGoogleAds()
    {
        IOSExtend.LoadGoogleAds();
    }
    #endregion
}
