/*
 * Heads-up panel for the selected target, with separate layouts for players and bosses. Players
 * get name, level, job avatar, a health bar and health text. Bosses get a head image, level, owner
 * name and health split into segments drawn with three stacked images. Init caches both panels,
 * hides them by zero scale and subscribes to selection, removal, leave-map and death events, then
 * shows the first target. _ReOpenWnd handles each selection: it checks the target, detaches from
 * the previous entity through _Hide and copies the selection data. It then picks a panel, loads
 * head info and subscribes to the new entity's health, death and owner events. Health updates run
 * through OnHpChangeImp for bars and segments and through _ShowHpNum for the text.
 */
using UnityEngine;
using Message;
using Tower;
using Data.Beans;
using System.Collections.Generic;
public class EntityTopHeadWnd : MonoBehaviour
{
    /// <summary>
    /// Three stacked images reused for every boss health segment, however many segments the boss
    /// has.
    /// </summary>
    ZUIImage[] m_bloodFill = new ZUIImage[3];

    //玩家
    ZUIImage m_head_normal = null;                  //头像
    //boss
    ZUIImage m_head_boss = null;        //头像
    ZUIText m_bloodCount = null;        //血条个数
    ZUIText m_ownerText = null;         //归属ID

    //球怪物,boss 公用
    ZUIText m_nameText_normal = null;
    ZUIText m_nameText_boss = null;
    ZUIText m_level_normal = null;
    ZUIText m_level_boss = null;
    ZUIProgressBar m_hpbar = null;
    ZUIText m_txtHp = null;

    Transform m_boss = null;
    Transform m_normal = null;
    ZUITweenColor m_JishaEffect = null;

    /// <summary>
    /// Copies of the selection parameters from _ReOpenWnd, read by the head and health drawing
    /// methods.
    /// </summary>
    int m_entityType;
    float m_hp;
    float m_maxhp;
    string m_name;
    int m_job;
    string m_head_atlas;                //路径 对应atlas表数据
    string m_head;
    int m_bloodNum;
    int m_level;
    string m_curHpMoreThanone;
    string m_curHpLessOne;
    /// <summary>
    /// Entity whose events this panel listens to; _Hide detaches from it and clears it.
    /// </summary>
    CEntity m_LastEntity = null;
    CEntity m_BossOwner = null;

    /// <summary>
    /// True between Init and Close, so Close runs its teardown only once.
    /// </summary>
    bool m_bInit = false;
    /// <summary>
    /// Handle of the window opened by clicking a player's head; 0 means none is open, and _Hide
    /// closes it.
    /// </summary>
    double m_LookOtherListWnd = 0;

    /// <summary>
    /// Segment count at the last SwitchHp; resetting it to 0 forces a redraw on the next boss
    /// health update.
    /// </summary>
    float m_hplastCount = 0;

    System.Int32 m_lastEntityId;

    /// <summary>
    /// Maps layer slots 0 (bottom), 1 and 2 (top) to indices in m_bloodFill; slot 2 is the image
    /// whose fill shows the partly drained segment.
    /// </summary>
    Dictionary<int, int> m_IdList = new Dictionary<int, int>();

    public void Init(Tower.IParam data)
    {
        // Format strings for large player health, read from language rows 111018 and 111019 and
        // used by _ShowHpNum.
        m_curHpMoreThanone = ConfigBean.getBean<t_languageBean, int>(111018).t_content;
        m_curHpLessOne = ConfigBean.getBean<t_languageBean, int>(111019).t_content;
        m_bInit = true;
        //初始化
        m_boss = transform.FindChild("WindowContent/boss");
        m_ownerText = m_boss.FindChild("owner").GetComponent<ZUIText>();
        m_head_boss = m_boss.FindChild("head").GetComponent<ZUIImage>();
        m_level_boss = m_boss.FindChild("level").GetComponent<ZUIText>();
        m_nameText_boss = m_boss.FindChild("name").GetComponent<ZUIText>();
        m_bloodFill[0] = m_boss.FindChild("hp/0").GetComponent<ZUIImage>();
        m_bloodFill[1] = m_boss.FindChild("hp/1").GetComponent<ZUIImage>();
        m_bloodFill[2] = m_boss.FindChild("hp/2").GetComponent<ZUIImage>();
        m_bloodCount = m_boss.FindChild("bloodNum").GetComponent<ZUIText>();

        m_normal = transform.FindChild("WindowContent/role");
        m_hpbar = m_normal.FindChild("hp").GetComponent<ZUIProgressBar>();
        m_txtHp = m_normal.FindChild("hp/txtHP").GetComponent<ZUIText>();
        m_level_normal = m_normal.FindChild("level").GetComponent<ZUIText>();
        m_head_normal = m_normal.FindChild("head").GetComponent<ZUIImage>();
        m_nameText_normal = m_normal.FindChild("name").GetComponent<ZUIText>();


        Transform tmpJishaEffect = transform.FindChild("WindowContent/other/imgKillEffecrt");
        if(null != tmpJishaEffect)
        {
            m_JishaEffect = tmpJishaEffect.GetComponent<ZUITweenColor>();
            // The kill effect stays at zero scale until OnKillPlayer runs.
            m_JishaEffect.gameObject.transform.localScale = Vector3.zero;

            // The kill handler is registered only when the effect node exists.
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.IKillPlayer, OnKillPlayer, this);
        }
        

        // Both panels stay active, and visibility is switched everywhere by scale.
        m_boss.gameObject.SetActive(true);
        m_boss.transform.localScale = Vector3.zero;
        m_normal.gameObject.SetActive(true);
        m_normal.transform.localScale = Vector3.zero;

        Tower.Global.g_eventDispatcher.AddEventListener(EEventID.EntityTopHead_Event, _ReOpenWnd, this);
        Tower.Global.g_eventDispatcher.AddEventListener(EEventID.EntityRemove_Event, _OnEntityRemove, this);

        // These events come from the local role's dispatcher, so leaving the map or dying hides
        // the panel.
        CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.EntityLeaveMapEvent, OnEntityLeaveMap, this);
        CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.EntityDead_Event, OnRoleDead, this);

        if (m_ownerText != null)
        {
            // Clicking the owner text selects the boss owner through FindOwner.
            UIExtension.OverWriteEventListener(m_ownerText.gameObject, ZUIEventType.Click, (go, ped) =>
            {
                FindOwner();
            });
        }

        _ReOpenWnd(data);
    }

    void OnKillPlayer(IParam obj)
    {
        if (null != m_JishaEffect)
        {
            m_JishaEffect.gameObject.transform.localScale = Vector3.one;
            m_JishaEffect.Reset();
            m_JishaEffect.Begin();
            // The completion callback returns the effect to zero scale.
            m_JishaEffect.OnComplete = OnKillEffectComplete;
        }
    }
    void OnKillEffectComplete()
    {
        if (null != m_JishaEffect)
        {
            m_JishaEffect.gameObject.transform.localScale = Vector3.zero;
        }
    }

    void OnRoleDead(IParam obj)
    {
        _Hide();
    }

    public void Close()
    {
        // Teardown runs only after Init, and clearing m_bInit makes a second Close a no-op.
        if (m_bInit)
        {
            _Hide();
            Tower.Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            CRole.GetInstance().GetEventDispatcher().RemoveEventListenerOfObj(this);
            m_bInit = false;
        }
    }

    void _Hide(bool onlyEvent = false)
    {
        // A destroyed Unity object compares equal to null, so callbacks arriving after destruction
        // stop here.
        if (this == null)
        {
            return;
        }

        // With onlyEvent true the panel scales are kept, so the correct layout stays visible when
        // switching between targets of the same type. Listeners are still detached, the entity
        // cleared and the look window closed.
        if (m_bInit && gameObject.activeSelf && !onlyEvent)
        {
            m_boss.localScale = Vector3.zero;
            m_normal.localScale = Vector3.zero;
        }

        if (m_LastEntity != null)
        {
            m_LastEntity.GetEventDispatcher().RemoveEventListenerOfObj(this);
            if ((m_LastEntity as CMonster) != null && (m_LastEntity as CMonster).GetMonsterType() == CMonster.EMonsterType.bossMonster)
            {
                m_LastEntity.GetEventDispatcher().RemoveEventListenerOfObj(this);
            }           
            m_LastEntity = null;
            m_lastEntityId = System.Int32.MinValue;
        }

        //关闭Wnd
        if (m_LookOtherListWnd != 0)
        {
            LuaBrigde.GetInstance().CloseWindw(m_LookOtherListWnd, false, true, 100);
            m_LookOtherListWnd = 0;
        }
    }

    void OnEntityLeaveMap(IParam obj)
    {
        _Hide();
    }

    void _OnEntityRemove(IParam obj)
    {
        StaticParam.EntityRemove_EventParam param = obj as StaticParam.EntityRemove_EventParam;
        // Only removal of the entity being shown hides the panel.
        if (m_LastEntity != null && m_LastEntity.GetEntityID() == param.id)
        {
            _Hide();
        }
    }

    void _ReOpenWnd(IParam data)
    {
        if (this == null)
        {
            return;
        }
        StaticParam.CEntitySelectParam param = data as StaticParam.CEntitySelectParam;
        System.Int32 v_targetId = param.m_targetId;
        //没目标
        if (v_targetId == System.Int32.MinValue)
        {
            // Int32.MinValue means no target is selected.
            _Hide();
            return;
        }
        //情况相同
        if (v_targetId == m_lastEntityId)
        {
            return;
        }

        //判断类型是不是boss或者玩家
        if (param.entType != (int)CEntity.EEntityType.hostPlayer &&
            param.entType != (int)CEntity.EEntityType.otherPlayer&&
            param.entType != (int)CEntity.EEntityType.boss)
        {
            //不匹配
            _Hide();
            // Entity types other than the two player kinds and boss hide the panel.
            return;
        }
        // Keys 0 to 2 are rebuilt for each new target: Clear comes first because Add throws on
        // existing keys, and the zero segment count forces SwitchHp on the first boss update.
        m_lastEntityId = 0;
        m_hplastCount = 0;
        m_IdList.Clear();
        m_IdList.Add(0, 0);
        m_IdList.Add(1, 1);
        m_IdList.Add(2, 2);
        CEntity targetEnt = CEntityManager.GetInstance().GetEntity(v_targetId);
        if (targetEnt == null)
        {
            _Hide();
            return;
        }

        //先隐藏
        if (m_LastEntity != null)
        {
            CEntity.EEntityType lastEntityType = m_LastEntity.GetEntityType();
            // The old entity's listeners are always removed, but the panels keep their scale when
            // the new target has the same type.
            _Hide(lastEntityType == targetEnt.GetEntityType());
        }

        //实始化信息
        m_entityType = (int)param.entType;
        m_hp = param.hp;
        m_maxhp = param.maxhp;
        m_name = param.name;
        m_job = param.job;
        m_head_atlas = param.head_atlas;
        m_head = param.head;
        m_bloodNum = param.bloodnum;
        m_level = param.level;

        //玩家还是boss
        //玩家
        if (m_entityType == (int)CEntity.EEntityType.otherPlayer || m_entityType == (int)CEntity.EEntityType.hostPlayer)
        {
            m_boss.gameObject.transform.localScale = Vector3.zero;
            m_normal.gameObject.transform.localScale = Vector3.one;
        }
        //boss
        else if (m_entityType == (int)CEntity.EEntityType.boss)
        {
            // Boss layers are reset to full and visible before the first health update redraws
            // them.
            m_boss.gameObject.transform.localScale = Vector3.one;
            m_normal.gameObject.transform.localScale = Vector3.zero;

            //boss血量恢复处理
            RestoreHp();
        }

        //加载头像
        InitHeadInfo(targetEnt);

        //初始化监听函数
        targetEnt.GetEventDispatcher().AddEventListener(EEventID.ChangeHp_Event, OnHpChange, this);
        // Owner-change events are subscribed only for monster targets, which is where
        // _BossOwnerChange applies.
        targetEnt.GetEventDispatcher().AddEventListener(EEventID.EntityDead_Event, OnDead, this);
        if (targetEnt as CMonster != null)
        {
            targetEnt.GetEventDispatcher().AddEventListener(EEventID.BossOwnerChange, _BossOwnerChange, this);
        }

        // Stored last so _Hide can later detach these listeners from this entity.
        m_LastEntity = targetEnt;
    }

    void FindOwner()   //找到boss的归属
    {
        // The local player as owner is ignored, so only other entities become the input target.
        if (m_BossOwner != null && !((m_BossOwner as CRole) == CRole.GetInstance()))
        {
            CPlayerInput.GetInstance().SetTarget(m_BossOwner.GetEntityID());
        }
    }

    void _BossOwnerChange(IParam data)
    {
        StaticParam.CBossOwnerChangeParam param = data as StaticParam.CBossOwnerChangeParam;

        // An owner id with no known entity shows the no-owner text and clears m_BossOwner, which
        // makes FindOwner do nothing.
        m_BossOwner = CEntityManager.GetInstance().GetEntity(param.m_OwnerId);
        if (m_BossOwner == null)
        {
            m_ownerText.text = "没有归属";
        }
        else
        {
            m_ownerText.text = "归属：" + m_BossOwner.GetName();
        }
    }

    void InitHeadInfo(CEntity cent)
    {
        if (m_entityType == (int)CEntity.EEntityType.otherPlayer || m_entityType == (int)CEntity.EEntityType.hostPlayer)
        {
            //等级
            m_level_normal.text = m_level.ToString();
            //名字
            if (string.IsNullOrEmpty(m_name))
            {
                m_nameText_normal.text = "没有名字";
            }
            else
            {
                m_nameText_normal.text = m_name;
            }
            //职业头像
            t_jobBean tmpBean = ConfigBean.getBean<t_jobBean, int>(m_job);
            // Player avatars come from the t_jobBean row for the target's job.
            LuaUITools.SetImageSprite(m_head_normal, tmpBean.t_avatar, tmpBean.t_atlas_name);

            //注册事件 点击所有人出现单人显示菜单
            UIExtension.OverWriteEventListener(m_head_normal.gameObject, ZUIEventType.Click, (go, ped) =>
            {
                // Runs on click; the opened window's handle is kept so _Hide can close it when the
                // target changes.
                StaticParam.COpenLookOtherWndParam param = new StaticParam.COpenLookOtherWndParam();
                param.m_entityId = cent.GetEntityID();
                m_LookOtherListWnd = LuaBrigde.GetInstance().OpenWindow("Look/wnd_seeOtherList", "wnd_seeOtherList", param);
            });
        }
        else if (m_entityType == (int)CEntity.EEntityType.boss)
        {
            LuaUITools.SetImageSprite(m_head_boss, m_head, m_head_atlas);
            m_level_boss.text = m_level.ToString();

            // The owner shown at selection comes from the monster's GetOwner; later changes arrive
            // through _BossOwnerChange.
            CEntity tmpEntity = CEntityManager.GetInstance().GetEntity((cent as CMonster).GetOwner());
            if (tmpEntity != null)
            {
                m_ownerText.text = "归属：" + tmpEntity.GetName();
                m_BossOwner = tmpEntity;
            }
            else
            {
                m_ownerText.text = "没有归属";
                m_BossOwner = null;
            }
            
            m_nameText_boss.text = m_name;
        }

        // The selection's health value goes through the same path as later events, so the bar and
        // text start in step.
        OnHpChange(m_hp);
    }

    /// <summary>
    /// Full and zero health are nudged inside the range so the boss segment math below never shows
    /// an empty top bar or zero segments. Example: max 300, 3 bars, hp 300 becomes 299.997,
    /// giving count 3 and a near-full fill.
    /// </summary>
    void OnHpChangeImp(float hp)
    {
        m_hp = hp;
        if (m_hp == m_maxhp)
        {
            m_hp = m_maxhp * 0.99999f;
        }
        if (m_hp == 0)
        {
            m_hp = 1;
        }

        //玩家血条显示
        if (m_entityType == (int)CEntity.EEntityType.otherPlayer)
        {
            // Only otherPlayer is handled here, and hostPlayer takes the same bar path in the
            // final branch.
            m_hpbar.Value = m_hp / m_maxhp;
        }
        //boss血条显示
        else if (m_entityType == (int)CEntity.EEntityType.boss)
        {
            int hpNum = m_bloodNum;
            float perHp = m_maxhp / hpNum;
            // Example: max 500, 5 segments, hp 230 gives perHp 100 and count ceil(2.3) = 3, shown
            // as X3. The top image's fill is then (230 % 100) / 100 = 0.3.
            float currentCount = Mathf.Ceil(m_hp / perHp);
            // The layers are rebuilt only when the segment count changes; otherwise only the top
            // fill moves.
            if (currentCount != m_hplastCount)
            {
                if (currentCount > 1)
                {
                    m_bloodCount.text = "X" + currentCount;
                }
                else
                {
                    m_bloodCount.text = string.Empty;
                }
                SwitchHp(m_hp, perHp, hpNum, currentCount);
                m_hplastCount = currentCount;
            }
            float amont = (m_hp % perHp) / perHp;
            // m_IdList[2] is the topmost layer after SwitchHp, so the partial fill always goes on
            // the visible top image.
            m_bloodFill[m_IdList[2]].fillAmount = amont;
            
        }
        else
        {
            m_hpbar.Value = m_hp / m_maxhp;
        }


    }

    void OnHpChange(float hp)
    {
        OnHpChangeImp(hp);
        _ShowHpNum(hp, m_maxhp);
    }

    void OnHpChange(IParam data)
    {
        StaticParam.CChangeHpParam param = data as StaticParam.CChangeHpParam;
        float lHp = param.m_Hp;
        // Max health is taken from each event before drawing, so a changed maximum rescales the
        // bar and segments.
        this.m_maxhp = param.m_MaxHp;

        OnHpChangeImp(lHp);
        _ShowHpNum(lHp, m_maxhp);
    }

    void _ShowHpNum(float hp, float maxHp)
    {
        //显示血量数据
        if (m_entityType == (int)CEntity.EEntityType.otherPlayer || m_entityType == (int)CEntity.EEntityType.hostPlayer)
        {
            // Example: max 250000 and hp 80000 take the second format with 80000 and 25; hp 123456
            // of 250000 takes the first with 12.35 and 25.
            if (maxHp >= 100000)
            {
                if (hp >= 100000)
                {
                    m_txtHp.text = string.Format(m_curHpMoreThanone, System.Math.Round(hp * 0.0001,2), System.Math.Round(maxHp * 0.0001,2));
                }
                else
                {
                    m_txtHp.text = string.Format(m_curHpLessOne, hp, System.Math.Round(maxHp * 0.0001,2));
                }
            }
            else
            {
                // Below 100000 max, the raw numbers are shown as hp / max.
                m_txtHp.text = string.Format("{0} / {1}", hp, maxHp);
            }
        }
    }

    void OnDead(IParam data)
    {
        _Hide();
    }

    void RestoreHp()
    {
        for (int i = 0; i < 3; i++)
        {
            // Moving each image to last sibling in order 0, 1, 2 leaves image 2 drawn on top.
            m_bloodFill[i].gameObject.transform.SetAsLastSibling();
            m_bloodFill[i].gameObject.transform.localScale = Vector3.one;
            m_IdList[i] = i;
            m_bloodFill[i].fillAmount = 1f;
        }
    }

    /// <summary>
    /// Starts from the full stack and, for each segment already lost (hpnumber minus
    /// hpcurrentCount), moves the top image to the bottom and rotates the slot map. Example: 5
    /// segments with 3 left gives two rotations, ending with map [1, 2, 0], image 0 on top and all
    /// three visible. With 1 left there are four rotations, ending with map [2, 0, 1], and only
    /// image 1 stays visible.
    /// </summary>
    void SwitchHp(float currentHp, float perHp, float hpnumber, float hpcurrentCount)
    {
        float Count = hpnumber - hpcurrentCount;
        m_IdList[0] = 0;
        m_IdList[1] = 1;
        m_IdList[2] = 2;
        for (int i = 0; i < 3; i++)
        {
            m_bloodFill[i].gameObject.transform.SetAsLastSibling();
            m_bloodFill[i].gameObject.transform.localScale = Vector3.one;
            m_IdList[i] = i;
            m_bloodFill[i].fillAmount = 1f;
        }
        // Each pass sends the current top to first sibling and shifts the map so slot 2 still
        // names the new top and slot 0 the bottom.
        for(int i = 0; i < Count;i++)
        {
            int k = m_IdList[2];
            m_bloodFill[k].gameObject.transform.SetAsFirstSibling();
            int j = m_IdList[0];
            int t = m_IdList[1];
            int s = m_IdList[2];
            m_IdList[0] = s;
            m_IdList[1] = j;
            m_IdList[2] = t;
        }
        // Three or more segments left keep all layers visible.
        if (hpcurrentCount >= 3)
        {
            m_bloodFill[m_IdList[0]].gameObject.transform.localScale = Vector3.one;
            m_bloodFill[m_IdList[1]].gameObject.transform.localScale = Vector3.one;
            m_bloodFill[m_IdList[2]].gameObject.transform.localScale = Vector3.one;
        }
        if (hpcurrentCount < 3)
        {
            // With two segments left the bottom layer is hidden, and with one left only the top
            // layer remains.
            if (hpcurrentCount == 2)
            {
                m_bloodFill[m_IdList[0]].gameObject.transform.localScale = Vector3.zero;
                m_bloodFill[m_IdList[1]].gameObject.transform.localScale = Vector3.one;
            }
            else if (hpcurrentCount == 1)
            {
                m_bloodFill[m_IdList[0]].gameObject.transform.localScale = Vector3.zero;
                m_bloodFill[m_IdList[1]].gameObject.transform.localScale = Vector3.zero;
            }
        }
    }

}
