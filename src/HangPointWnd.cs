/*
 * Keeps a screen-space overhead panel for one player entity: a name colored by good/evil state or
 * greyed during attack punishment, an HP bar, VIP digits, a title icon, a guild label, boss-owner
 * and enemy markers, and a flag badge tied to one buff id. Awake caches child references by fixed
 * paths, and Init must run after it: Init copies the creation parameters, draws each element once
 * and subscribes handlers on the entity's dispatcher and on the global dispatcher. Every listener
 * is registered with this as owner, so Clear can drop them with one call per dispatcher. The panel
 * follows the entity's "HPPos" point projected through HangPointManager.
 */
using UnityEngine;
using Data.Beans;
using Tower;
using UnityEngine.UI;


public class HangPointWnd : MonoBehaviour
{
    private ZUIImage m_OwnerBoss;
    private ZUIImage m_Fillimg;
    private RectTransform m_transform;
    private ZUIText m_txtRoleName;
    private ZUIProgressBar m_progressBarHp;
    private GameObject m_proBarHp;
    /// <summary>
    /// Enemy marker; it shares the m_chouAndGuai container with m_OwnerBoss.
    /// </summary>
    private GameObject m_imgchouren;
    //称号
    private ZUIImage m_imgchengHao;
    //帮会徽章显示
    private GameObject m_objFlag;
    /// <summary>
    /// Fetched from m_objFlag in Init rather than in Awake.
    /// </summary>
    private ZUIImage m_imgFlag;

    //是否处于攻击惩罚状态
    private bool m_attackSign;
    //是否显示血条
    private bool m_isShowHP;
    /// <summary>
    /// Set in Init and dereferenced by every handler without a null check, so no handler may fire
    /// before Init.
    /// </summary>
    CPlayer m_entity;
    int m_id;
    private string m_name = string.Empty;
    private CPlayer.EGoodEvilState m_goodEvilState = CPlayer.EGoodEvilState.CIVILIAN;

    private int scrWid;
    private int scrHei;

    public CanvasScaler canvasScaler;
    private float stuiPoint = 1.001f;
    /// <summary>
    /// Set when the camera handler repositions the panel; the next entity position event is then
    /// skipped once and the flag is cleared.
    /// </summary>
    private bool m_isCameraPosChange;
    public bool m_HasOwnBoss;

    private ZUIText m_txtGuild;
    private string m_GuildName = string.Empty;
    /// <summary>
    /// Pixels subtracted from the projected y while a mount is showing, e.g. y 300 becomes 250.
    /// </summary>
    public int m_HangPointOffset = 50;

    private int m_GuildJob = 1;

    public GameObject enttiyGameObject;
    /// <summary>
    /// Container that holds the boss-owner and enemy markers; _GuiShuAndChouRen shows it only while
    /// at least one of them is active.
    /// </summary>
    private GameObject m_chouAndGuai;

    //VIP等级
    private ZUIImage m_txtVIPLevel;
    private GameObject m_imgVIPZi;
    //VIP等级
    private ZUIImage m_txtVIPLevel1;

    void Awake()
    {
        // Each path must match the prefab hierarchy: FindChild returns null for a missing child,
        // and the GetComponent or gameObject access that follows then throws.
        m_txtVIPLevel = transform.FindChild("WindowContent/hang/txtRoleName/txtRoleName/txtVIPLevel").GetComponent<ZUIImage>();
        m_txtVIPLevel1 = transform.FindChild("WindowContent/hang/txtRoleName/txtRoleName/txtVIPLevel1").GetComponent<ZUIImage>();
        m_txtRoleName = transform.FindChild("WindowContent/hang/txtRoleName/txtRoleName/txtRoleName").GetComponent<ZUIText>();
        m_imgVIPZi = transform.FindChild("WindowContent/hang/txtRoleName/txtRoleName/imgVIPZi").gameObject;

        m_chouAndGuai = transform.FindChild("WindowContent/hang/chouAndGuai").gameObject;
        m_imgchouren = transform.FindChild("WindowContent/hang/chouAndGuai/imgchouren").gameObject;
        m_OwnerBoss = transform.FindChild("WindowContent/hang/chouAndGuai/imgguishu").GetComponent<ZUIImage>();
        m_Fillimg = transform.FindChild("WindowContent/hang/HP/proBarHp/FillImage").GetComponent<ZUIImage>();
        m_transform = transform.FindChild("WindowContent").GetComponent<RectTransform>();
        m_proBarHp = transform.FindChild("WindowContent/hang/HP").gameObject;
        m_progressBarHp = transform.FindChild("WindowContent/hang/HP/proBarHp").GetComponent<ZUIProgressBar>();
        // GetOrAddComponent adds a ZUIText when the prefab lacks one, so the guild label always
        // has a text component after Awake.
        m_txtGuild = transform.FindChild("WindowContent/hang/imgbangpainame").gameObject.GetOrAddComponent<ZUIText>();
        //称号
        m_imgchengHao = transform.FindChild("WindowContent/hang/imgchengHao").GetComponent<ZUIImage>();
        //帮会徽章显示
        m_objFlag = transform.FindChild("WindowContent/hang/imgqizi").gameObject;
    }

    /// <summary>
    /// param must be a CCreateHangingPointEventParam; with the 'as' cast, any other type becomes
    /// null and the next line throws.
    /// </summary>
    public virtual void Init(int id, IParam param)
    {
        StaticParam.CCreateHangingPointEventParam cParam = param as StaticParam.CCreateHangingPointEventParam;
        m_entity = cParam.m_role;
        m_name = cParam.m_name;
        m_goodEvilState = cParam.m_goodEvilState;
        m_attackSign = cParam.m_attackSign;
        m_isShowHP = cParam.m_isShowHp;
        m_id = id;
        m_isCameraPosChange = false;
        m_HasOwnBoss = cParam.m_HasOwnBoss;
        m_GuildName = cParam.m_GuildName;
        m_GuildJob = cParam.m_GuildJob;
        // The marker follows the creation flag here, and _GuiShuAndChouRen later decides whether
        // its container is shown.
        m_OwnerBoss.gameObject.SetActive(m_HasOwnBoss);

        if (m_txtGuild != null)
        {
            _SetGuildInfo(m_GuildJob, m_GuildName);
            m_txtGuild.gameObject.SetActive(!string.IsNullOrEmpty(m_GuildName));
        }

        // Must be set before _OnShowFlag runs, because that handler puts the buff icon on this
        // image.
        m_imgFlag = m_objFlag.GetComponent<ZUIImage>();

        _SetHPBar();
        m_proBarHp.SetActive(m_isShowHP);
        // Both handlers ignore their argument, so passing null draws the first state the same way
        // later events redraw it.
        _IsFriend(null);
        _IsEnemy(null);
        _UpdateVipLevel();

        // _GetColor returns a format string containing {0}, and m_name is inserted there.
        m_txtRoleName.text = string.Format(_GetColor(m_goodEvilState), m_name);
        // When the entity is removed, CloseWnd runs Clear and drops every listener added below.
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        Tower.Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.ChangeHp_Event, _ChangeRoleAttribute, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.VipChange_Event, _VipChange, this);
        //改变PK值
        m_entity.GetEventDispatcher().AddEventListener(EEventID.ChangeGoodEvilState_Event, _ChangeGoodEvilState, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.ChangeAttackPunishment_Event, _ChangeAttackPunishment, this);

        m_entity.GetEventDispatcher().AddEventListener(EEventID.UpdateTitle, _OnUpdateTitle, this);
        // Show-mode changes go to _OnUpdateTitle because that method also hides the whole panel
        // when the entity is not in show mode.
        m_entity.GetEventDispatcher().AddEventListener(EEventID.OnEntityShowModeChanged, _OnUpdateTitle, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.ChangeRelationships_Event, _IsFriend, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateEnemyRelationship, _IsEnemy, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.AddBossOwner, _OnAddBossOwner, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveBossOwner, _OnRemoveBossOwner, this);


        m_entity.GetEventDispatcher().AddEventListener(EEventID.GuildName, _OnGuildName, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.GuildJob, _OnGuildJob, this);
        //添加帮会徽章
        m_entity.GetEventDispatcher().AddEventListener(EEventID.AddBuff_Event, _OnShowFlag, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveBuff_Event, _OnHideFlag, this);

        // A model change reuses _PosUpdate so the panel moves to the new model's "HPPos" point.
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);

        // Activated first so that _OnUpdateTitle can hide it again if the entity is not in show
        // mode.
        m_transform.gameObject.SetActive(true);
        _OnUpdateTitle(null);
        _GuiShuAndChouRen();
        _CheckFlagBuff();

        // For the entity that is the local role, the role's stored panel state overrides the
        // activation above, and later changes arrive through RoleHangPointStateChange.
        if (m_entity is CRole)
        {
            //如果是主角自身
            //当前状态
            m_transform.gameObject.SetActive(CRole.GetInstance().GetHangPointWndState());
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RoleHangPointStateChange, _OnStateChange, this);

        }
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    void _VipChange(IParam obj)
    {
        _UpdateVipLevel();
    }

    /// <summary>
    /// Maps job 1 to 4 to their labels and any other value to the same label as 4, then shows
    /// "[label]name". The text is green when name equals the local role's guild name; callers hide
    /// the label when the name is empty.
    /// </summary>
    void _SetGuildInfo(int job, string name)
    {
        string guildJob = "帮众";
        switch (job)
        {
            case 1:
                guildJob = "帮主";
                break;
            case 2:
                guildJob = "副帮";
                break;
            case 3:
                guildJob = "长老";
                break;
            case 4:
                guildJob = "帮众";
                break;
            default:
                guildJob = "帮众";

                break;
        }
        if (CRole.GetInstance().GetGuildName() == name)
        {
            m_txtGuild.text = "<color=#00FF00>[" + guildJob + "]" + name + "</color>";
        }
        else
        {
            m_txtGuild.text = "["+ guildJob + "]" + name;
        }
    }

    void _OnGuildName(IParam obj)
    {
        // Direct cast: another param type throws InvalidCastException, while null passes the cast
        // and is ignored.
        StaticParam.GuildNameParam namePararm = (StaticParam.GuildNameParam)obj;
        if (namePararm != null)
        {
            if (m_txtGuild != null)
            {
                m_GuildName = namePararm.name;
                _SetGuildInfo(m_GuildJob, m_GuildName);
                m_txtGuild.gameObject.SetActive(!string.IsNullOrEmpty(namePararm.name));
            }
        }
    }

    void _OnGuildJob(IParam obj)
    {
        Tower.StaticParam.GuildJobParam namePararm = (Tower.StaticParam.GuildJobParam)obj;
        if (namePararm != null)
        {
            if (m_txtGuild != null)
            {
                // The job is stored and the label is rebuilt with the last known guild name;
                // visibility still depends only on that name.
                m_GuildJob = namePararm.job;
                _SetGuildInfo(m_GuildJob, m_GuildName);
                m_txtGuild.gameObject.SetActive(!string.IsNullOrEmpty(m_GuildName));
            }
        }
    }


    /// <summary>
    /// A level below 1 hides all VIP images. From 10 up, the value is split into two digit sprites,
    /// e.g. 15 gives "1" on m_txtVIPLevel and "5" on m_txtVIPLevel1. Levels 1 to 9 use only the
    /// first digit image.
    /// </summary>
    void _UpdateVipLevel()
    {
        if (m_entity.GetVipLevel() < 1)
        {
            m_imgVIPZi.gameObject.SetActive(false);
            m_txtVIPLevel.gameObject.SetActive(false);
            m_txtVIPLevel1.gameObject.SetActive(false);
        }
        else if (m_entity.GetVipLevel()>9)
        {
            m_imgVIPZi.gameObject.SetActive(true);
            m_txtVIPLevel.gameObject.SetActive(true);
            m_txtVIPLevel1.gameObject.SetActive(true);
            LuaUITools.SetImageSprite(m_txtVIPLevel, (m_entity.GetVipLevel() / 10).ToString(), "ui_common");
            LuaUITools.SetImageSprite(m_txtVIPLevel1, (m_entity.GetVipLevel() % 10).ToString(), "ui_common");
            
        }
        else
        {
            m_imgVIPZi.gameObject.SetActive(true);
            m_txtVIPLevel.gameObject.SetActive(true);
            m_txtVIPLevel1.gameObject.SetActive(false);
            LuaUITools.SetImageSprite(m_txtVIPLevel, m_entity.GetVipLevel().ToString(), "ui_common");
            
        }
    }

    /// <summary>
    /// Also decides whether the whole panel shows, based on IsShowMode. The title id is -1 when the
    /// display setting hides titles for this entity. If the config lookup returns null, the icon
    /// keeps its previous state.
    /// </summary>
    void _OnUpdateTitle(IParam obj)
    {
        int currntTitle = -1;
        if (!m_entity.IsShowMode)
        {
            m_transform.gameObject.SetActive(false);
            return;
        }
        else
        {
            if (!m_transform.gameObject.activeSelf)
            {
                m_transform.gameObject.SetActive(true);
            }
        }
        if (!CEntityDisplaySetting.GetInstance().ShowPlayerTitle(m_entity))
        {
            currntTitle = -1;
        }
        else
        {
            currntTitle = m_entity.GetCurrentTitiel();
        }
        if (currntTitle == -1)
        {
            m_imgchengHao.gameObject.SetActive(false);
        }
        else
        {
            t_titleBean entity = ConfigBean.getBean<t_titleBean, int>(currntTitle);
            if (entity != null)
            {
                m_imgchengHao.gameObject.SetActive(true);
                // Sprite name and atlas both come from the title's config row.
                LuaUITools.SetImageSprite(m_imgchengHao, entity.t_title_icon, entity.t_title_bigicon);
            }
        }
    }

    /// <summary>
    /// Must be called after any change to either marker; otherwise the container can stay visible
    /// when both markers are hidden, or stay hidden over an active one.
    /// </summary>
    void _GuiShuAndChouRen()
    {
        if (m_OwnerBoss.gameObject.activeSelf || m_imgchouren.gameObject.activeSelf)
        {
            m_chouAndGuai.gameObject.SetActive(true);
        }
        else
        {
            m_chouAndGuai.gameObject.SetActive(false);
        }
    }

    void _OnRemoveBossOwner(IParam obj)
    {
        m_OwnerBoss.gameObject.SetActive(false);
        _GuiShuAndChouRen();
    }

    void _OnAddBossOwner(IParam obj)
    {
        m_OwnerBoss.gameObject.SetActive(true);
        _GuiShuAndChouRen();
    }

    void _IsEnemy(IParam param)
    {
        // Enemy status is looked up by role id through the Lua bridge.
        m_imgchouren.SetActive(LuaBrigde.GetInstance().IsEnemy(m_entity.GetRoleId()));
        _GuiShuAndChouRen();
    }

    void _IsFriend(IParam param)
    {
        // If the local role can debuff this entity, the bar uses ui_bar_main_2; otherwise it uses
        // ui_bar_main_1.
        bool isFriend = CRole.GetInstance().DebuffAble(m_entity);

        if (!isFriend)
        {
            LuaUITools.SetImageSprite(m_Fillimg, "ui_bar_main_1", "ui_common");
        }
        else
        {
            LuaUITools.SetImageSprite(m_Fillimg, "ui_bar_main_2", "ui_common");
        }
    }

    void _ChangeAttackPunishment(IParam param)
    {
        StaticParam.CChangeAttackPunishmentEventParam cParam = param as StaticParam.CChangeAttackPunishmentEventParam;
        // m_attackSign is stored before the name is redrawn, because _GetColor reads it to choose
        // the grey format.
        m_attackSign = cParam.m_punishment;
        _IsFriend(null);
        m_txtRoleName.text = string.Format(_GetColor(m_goodEvilState), m_name);
    }

    void _ChangeGoodEvilState(IParam param)
    {
        StaticParam.ChangeGoodEvilStateEventParam cParam = param as StaticParam.ChangeGoodEvilStateEventParam;
        // The raw int from the event is cast to the enum and then used as the config key in
        // _GetColor.
        m_goodEvilState = (CPlayer.EGoodEvilState)cParam.m_goodEvilState;
        _IsFriend(null);
        m_txtRoleName.text = string.Format(_GetColor(m_goodEvilState), m_name);
    }

    void _ChangeRoleAttribute(IParam param)
    {
        StaticParam.CChangeHpParam cParam = param as StaticParam.CChangeHpParam;
        // A max of 0 leaves the bar unchanged instead of dividing by zero; 250 of 1000 gives 0.25.
        if (cParam.m_MaxHp != 0)
        {
            m_progressBarHp.Value = (float)cParam.m_Hp / (float)(cParam.m_MaxHp);
        }
    }

    void _CameraChangePos(IParam param)
    {
        // The panel is repositioned now, and the flag makes the next _PosUpdate return early once.
        m_isCameraPosChange = true;
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    void _PosUpdate(IParam param)
    {
        if (m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }
        // Runs for entity moves and model changes unless a camera move has just set the skip flag.
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    void _MountUpDown(IParam param)
    {
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    public void _SetHPBar()
    {
        // The HP property acts as the maximum here; a zero maximum leaves the bar as it is.
        if (m_entity.GetPropertyWithType(CDefender.EPropertyType.HP) != 0)
        {
            m_progressBarHp.Value = (float)m_entity.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP) / (float)(m_entity.GetPropertyWithType(CDefender.EPropertyType.HP));
        }
    }
    /// <summary>
    /// 释放
    /// </summary>
    public void Clear()
    {
        // Removes every listener owned by this from the entity's dispatcher and from the global
        // dispatcher, then deactivates the GameObject without destroying it, so Init can bind it
        // again.
        if (m_entity != null)
        {
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        this.gameObject.SetActive(false);
    }

    private void CloseWnd(IParam param)
    {
        this.Clear();
    }

    string _GetColor(CPlayer.EGoodEvilState state)
    {
        string outColor;
        // Attack punishment overrides the configured color with a fixed grey format.
        if (m_attackSign)
        {
            outColor = "<color=#6C6C6C>{0}</color>";
        }
        else
        {
            // The config row is keyed by the state's int value, and its t_name_color must contain
            // {0} for string.Format in the callers.
            t_goodevilBean goodEvilEntity = ConfigBean.getBean<t_goodevilBean, int>((int)state);
            outColor = goodEvilEntity.t_name_color;
        }
        return outColor;
    }

    Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        Vector3 pos = HangPointManager.GetInstance().WorldToScreenPoint(wPos, camera);
        // Projection is delegated to HangPointManager; while a mount shows, the panel moves down
        // by m_HangPointOffset.
        if (m_entity.MountShowing())
        {
            pos.y = pos.y - m_HangPointOffset;
        }
        return pos;
    }

    /// <summary>
    /// Sets the starting flag visibility from the buff manager; the flag sprite itself is set only
    /// in _OnShowFlag.
    /// </summary>
    void _CheckFlagBuff()
    {
            //如果有旗子的状态
            if (m_entity.GetBuffMgr().GetBuff(124001) != null)
            {

                t_buffBean bean = ConfigBean.getBean<t_buffBean, int>(124001);
                m_objFlag.SetActive(true);

            }
            else
            {
                m_objFlag.SetActive(false);
            }
    }

    void _OnShowFlag(IParam param)
    {
        StaticParam.CBuffEventParam cParam = (StaticParam.CBuffEventParam)param;
        t_buffBean bean = ConfigBean.getBean<t_buffBean, int>(cParam.m_buffId);
        // Only this buff id controls the flag; all other buffs leave it untouched.
        if (bean.t_buff_id == 124001)
        {
            LuaUITools.SetImageSprite(m_imgFlag, bean.t_ico, bean.t_ico_tuji);
            m_objFlag.SetActive(true);
        }
    }

    void _OnHideFlag(IParam param)
    {
        StaticParam.CBuffEventParam cParam = (StaticParam.CBuffEventParam)param;
        t_buffBean bean = ConfigBean.getBean<t_buffBean, int>(cParam.m_buffId);
        if (bean.t_buff_id == 124001)
        {
            m_objFlag.SetActive(false);
        }
    }

    //处理主角显示HangPointWnd的状态改变
    void _OnStateChange(IParam param)
    {
        // Applies the local role's current panel state and re-anchors the panel, since the panel
        // may have been inactive while the entity moved.
        if(m_transform !=null)
        {
            m_transform.gameObject.SetActive(CRole.GetInstance().GetHangPointWndState());
            m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
        }
    }
}
