/*
 * Decides which entities are rendered, using the performance settings from CGameSetting and a
 * display-setting config row chosen by the XingNeng level. Other players are kept to a screen
 * quota. When a slot frees, the hidden player with the highest VIP level is shown; when over
 * quota, the shown player with the lowest VIP level is hidden. The local role and locked players
 * are never picked. Pets and escorts follow their owner's visibility through _SetPlayerOwns, and
 * the Show* queries add per-feature flags from the same row. Live skill and hit effects are also
 * counted against config caps so callers can refuse new ones.
 */
using System;
using System.Collections.Generic;

namespace Tower
{
    public class CEntityDisplaySetting
    {
        private static CEntityDisplaySetting m_instance = null;

        private bool hideMonster = false;
        private bool hideAllPlayer = false;
        /// <summary>
        /// Config row keyed by the XingNeng setting. It is null when no row matches, and each query
        /// then falls back to its own default.
        /// </summary>
        private Data.Beans.t_display_settingBean setting = null;

        /// <summary>
        /// Number of non-role players this class has set shown; compared against
        /// _ScreenPlayerMaxNum.
        /// </summary>
        private int m_screenPlayerNum = 0;
        /// <summary>
        /// Selection scratch written by _SelectPlayer during a single VisitEntity pass; -1 marks
        /// that there is no candidate yet.
        /// </summary>
        private int m_selectVIPLevel = 0;
        private float m_selectDis = 0;
        private CPlayer m_selectPlayer = null;

        /// <summary>
        /// Live counts of special-skill effects and normal effects, raised and lowered by
        /// AddSkillEffect and RemoveSkillEffect; every non-player attacker counts as normal.
        /// </summary>
        private int m_skillEffectNum = 0;
        private int m_normalEftNum = 0;

        /// <summary>
        /// Hit effects currently playing; each is counted down by a timer when its config duration
        /// ends.
        /// </summary>
        private int m_nowHitEft = 0;

        /// <summary>
        /// Entity ids pinned by AddLockPlayer. _SelectPlayer skips them, so the quota loops never
        /// show or hide these players.
        /// </summary>
        private Dictionary<int, bool> lockList = new Dictionary<int, bool>();

        /// <summary>
        /// Reads the settings once, then re-reads them whenever OnXingNengClose fires.
        /// </summary>
        private CEntityDisplaySetting() {
            _UpdateSetting();
            Global.g_eventDispatcher.AddEventListener(EEventID.OnXingNengClose, _UpdateSetting, this);
        }

        public static CEntityDisplaySetting GetInstance()
        {
            if (null == m_instance)
            {
                m_instance = new CEntityDisplaySetting();
            }
            return m_instance;
        }

        /// <summary>
        /// Refreshes the flags and the config row, fills or trims players to the new quota, then
        /// revisits every entity to reapply modes. Fill runs before trim; with a lowered quota only
        /// the trim does any work.
        /// </summary>
        private void _UpdateSetting(Tower.IParam p = null) {
            hideMonster = CGameSetting.GetInstance().XN_Guaiwu.GetValue<bool>();
            hideAllPlayer = CGameSetting.GetInstance().XN_Wanjia.GetValue<bool>();
            setting = ConfigBean.getBean<Data.Beans.t_display_settingBean, int>(CGameSetting.GetInstance().XingNeng.GetValue<int>());
            _TryAddPlayers();
            _TryClearPlayers();
            CEntityManager.GetInstance().VisitEntity(_UpdateEntityDisplay);
        }

        /// <summary>
        /// Small monsters are hidden only while XN_Guaiwu is on, and other monster types stay
        /// shown. Players keep their current mode but have their pets and escorts re-evaluated
        /// against the new flags.
        /// </summary>
        private bool _UpdateEntityDisplay(CEntity entity, Tower.IParam p) {
            CMonster monster = entity as CMonster;
            CPlayer player = entity as CPlayer;
            CGoods goods = entity as CGoods;
            if (null != monster) {
                monster.SetShowMode(!(hideMonster && monster.GetMonsterType() == CMonster.EMonsterType.smallMonster));
                return false;
            }
            if (null != goods) {
                goods.SetShowMode(true);
            }
            if (null != player) {
                player.SetShowMode(player.IsShowMode);
                _SetPlayerOwns(player);
            }
            return false;
        }

        /// <summary>
        /// The quota is 0 while XN_Wanjia hides all players, otherwise t_player_num from config,
        /// otherwise 10.
        /// </summary>
        private int _ScreenPlayerMaxNum() {
            if (hideAllPlayer) {
                return 0;
            }
            if (null != setting) {
                return setting.t_player_num;
            }
            return 10;
        }

        /// <summary>
        /// Resets all counters for a new map. It also hands this object to the timer manager's
        /// RemoveObj; this is the same owner under which AddHitEffect schedules its end callbacks.
        /// </summary>
        public void RoleLeaveMap() {
            m_screenPlayerNum = 0;
            m_normalEftNum = 0;
            m_skillEffectNum = 0;
            m_nowHitEft = 0;
            CTimerManager.GetInstance().RemoveObj(this, false);
        }
        // 添加玩家显示 --注意这里的添加玩家最大数量不质保证
        public void AddPlayer(CPlayer player)
        {
            // Shows and counts the player, then trims. The trim may hide a different, lower-VIP
            // player, or this one if its VIP level is lowest. Already-shown players only get their
            // pets and escort refreshed, and a null player is ignored there.
            if (null != player && !player.IsShowMode)
            {
                player.SetShowMode(true);
                m_screenPlayerNum++;
                _TryClearPlayers();
            }
            _SetPlayerOwns(player);
        }

        // 移除玩家显示 --这里控制显示的玩家最大数量
        private void _TryClearPlayers()
        {
            // Each round does a full entity scan. It stops early when no shown, unlocked non-role
            // player remains, leaving the count above the quota.
            while (m_screenPlayerNum > _ScreenPlayerMaxNum())
            {
                m_selectPlayer = null;
                m_selectDis = -1;
                m_selectVIPLevel = -1;

                // A false value asks _SelectPlayer for a shown player with the lowest VIP level;
                // the pooled param is returned right after the scan.
                BoolParam param = CClassCacheManager.New<BoolParam>();
                param.value = false;

                CEntityManager.GetInstance().VisitEntity(_SelectPlayer, param);
                CClassCacheManager.Delete(param);

                if (null != m_selectPlayer && m_selectPlayer.IsShowMode)
                {
                    m_selectPlayer.SetShowMode(false);
                    _SetPlayerOwns(m_selectPlayer);
                    m_screenPlayerNum--;
                    m_selectPlayer = null;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Only a shown player is unlocked, hidden and uncounted; the freed slot is then offered to
        /// the highest-VIP hidden player.
        /// </summary>
        public void RemovePlayer(CPlayer player) {
            if (null != player && player.IsShowMode)
            {
                if (lockList.ContainsKey(player.GetEntityID()))
                {
                    lockList.Remove(player.GetEntityID());
                }
                player.SetShowMode(false);
                m_screenPlayerNum--;
                _TryAddPlayers();
            }
            _SetPlayerOwns(player);
        }

        private void _TryAddPlayers() {
            // Mirror of _TryClearPlayers: each round picks the highest-VIP hidden, unlocked
            // non-role player and shows it, until the quota is met or no candidate is left.
            while (m_screenPlayerNum < _ScreenPlayerMaxNum())
            {
                m_selectPlayer = null;
                m_selectDis = -1;
                m_selectVIPLevel = -1;

                BoolParam param = CClassCacheManager.New<BoolParam>();
                param.value = true;

                CEntityManager.GetInstance().VisitEntity(_SelectPlayer, param);
                CClassCacheManager.Delete(param);

                if (null != m_selectPlayer && !m_selectPlayer.IsShowMode)
                {
                    m_selectPlayer.SetShowMode(true);
                    _SetPlayerOwns(m_selectPlayer);
                    m_screenPlayerNum++;
                    m_selectPlayer = null;
                }
                else
                {
                    break;
                }
            }
        }

        private void _SetPlayerOwns(CPlayer player) {

            if (null == player)
            {
                return;
            }

            // Two full scans, one for pets and one for escorts, matching those whose owner id
            // equals this player's entity id.
            OneParam param = CClassCacheManager.New<OneParam>();
            param.value = player;

            CEntityManager.GetInstance().VisitEntity(_SetPlayerPet, param);
            CEntityManager.GetInstance().VisitEntity(_SetPlayerEscort, param);
            CClassCacheManager.Delete(param);
        }

        // 设置宠物显示 --宠物是否显示与主人相同
        private bool _SetPlayerPet(CEntity entity, IParam p)
        {
            OneParam param = (OneParam)p;
            CPlayer player = param.value as CPlayer;
            CPet pet = (entity as CPet);
            if (null != pet && null != player && pet.GetPlayerId() == player.GetEntityID())
            {
                // A pet is shown only if its owner is shown and ShowPlayerPet allows it.
                pet.SetShowMode(player.IsShowMode && ShowPlayerPet(player));
                return true;
            }
            return false;
        }

        // 设置镖车显示 --镖车同宠物显示
        private bool _SetPlayerEscort(CEntity entity, IParam p)
        {
            OneParam param = (OneParam)p;
            CPlayer player = param.value as CPlayer;
            CEscort escort = (entity as CEscort);
            if (null != escort && null != player && escort.GetOwnerId() == player.GetEntityID())
            {
                escort.SetShowMode(player.IsShowMode && ShowPlayerEscort(player));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Locks first so the trim inside AddPlayer cannot pick this player. A missing entity or a
        /// non-player arrives as null, which AddPlayer skips apart from the owner refresh, and that
        /// refresh also returns on null.
        /// </summary>
        public void AddLockPlayer(int entityId) {
            if (!lockList.ContainsKey(entityId)) {
                lockList.Add(entityId, true);
                CEntity en = CEntityManager.GetInstance().GetEntity(entityId);
                AddPlayer(en as CPlayer);
            }
        }
        /// <summary>
        /// Only unlocks; the player's current mode stays until a later fill, trim or RemovePlayer
        /// changes it.
        /// </summary>
        public void RemoveLockPlayer(int entityId) {
            if (lockList.ContainsKey(entityId)) {
                lockList.Remove(entityId);
            }
        }

        // 按VIP等级选择玩家
        private bool _SelectPlayer(CEntity entity, IParam p)
        {
            BoolParam param = p as BoolParam;
            CPlayer player = entity as CPlayer;
            if (null != player)
            {
                // The local role and locked players are never candidates.
                if (entity is CRole || lockList.ContainsKey(entity.GetEntityID())) {
                    return false;
                }
                // 需要一个未显示的玩家
                if (param.value)
                {
                    if (entity.IsShowMode)
                    {
                        return false;
                    }
                    // The strict comparison keeps the first visited player on ties, and
                    // m_selectVIPLevel < 0 accepts the first candidate. Example: hidden players
                    // with VIP levels 2, 5 and 5 yield the first VIP 5 player.
                    if (player.GetVipLevel() > m_selectVIPLevel || m_selectVIPLevel < 0)
                    {
                        m_selectVIPLevel = player.GetVipLevel();
                        m_selectPlayer = player;
                    }
                }
                else
                {
                    if (!entity.IsShowMode)
                    {
                        return false;
                    }
                    // For hiding, the lowest VIP level wins, with ties again going to the first
                    // player visited.
                    if (player.GetVipLevel() < m_selectVIPLevel || m_selectVIPLevel < 0)
                    {
                        m_selectVIPLevel = player.GetVipLevel();
                        m_selectPlayer = player;
                    }
                }

            }
            return false;
        }

        public void OnEntityAdd(CEntity entity)
        {
            CPet pet = entity as CPet;
            CRole role = entity as CRole;
            CGoods goods = entity as CGoods;
            CPlayer player = entity as CPlayer;
            CMonster monster = entity as CMonster;
            CEscort escort = entity as CEscort;

            // The role is checked before the player branch because it is also a CPlayer. It is
            // always shown and never counted.
            if (null != role)
            {
                role.SetShowMode(true);
                _SetPlayerOwns(role);
            }
            else if (null != player)
            {
                // Below quota the player is shown. Over quota, a VIP player is still shown and the
                // trim then hides the lowest-VIP shown player. Example: with a quota of 10 and ten
                // VIP 0 players shown, a VIP 3 arrival is shown and one VIP 0 player is hidden. A
                // non-VIP player over quota goes through RemovePlayer, which only acts if the
                // player is already shown.
                if (m_screenPlayerNum < _ScreenPlayerMaxNum())
                {
                    AddPlayer(player);
                }
                else if (player.GetVipLevel() > 0)
                {
                    AddPlayer(player);
                }
                else
                {
                    RemovePlayer(player);
                }
            }
            else if (null != monster) {
                monster.SetShowMode(!(hideMonster && monster.GetMonsterType() == CMonster.EMonsterType.smallMonster));
            }
            else if (null != pet)
            {
                // The owner is looked up by id; if it is missing or not a player, ShowPlayerPet
                // returns false and the pet is hidden.
                CEntity petOwner = CEntityManager.GetInstance().GetEntity(pet.GetPlayerId());
                pet.SetShowMode(ShowPlayerPet(petOwner as CPlayer));
            }
            else if (null != escort)
            {
                CEntity escortOwner = CEntityManager.GetInstance().GetEntity(escort.GetOwnerId());
                escort.SetShowMode(ShowPlayerEscort(escortOwner as CPlayer));
            }
            else if (null != goods) {
                goods.SetShowMode(true);
            }
            else {
                entity.SetShowMode(true);
            }
        }

        public void OnEntityRemove(CEntity entity)
        {
            // Non-player entities arrive as null, and RemovePlayer does nothing for them.
            RemovePlayer(entity as CPlayer);
        }
        
        /// <summary>
        /// The Show* queries share one pattern. Null gives false and the role always gives true.
        /// With a config row, the player must be shown and the row's flag must equal 1. Without a
        /// row, wing, pet and title default to true, and escort and the effects default to false.
        /// </summary>
        public bool ShowPlayerWing(CPlayer player)
        {
            if (null == player)
            {
                return false;
            }
            if (player is CRole)
            {
                return true;
            }
            if (null != setting)
            {
                return player.IsShowMode && 1 == setting.t_show_player_wing;
            }
            return true;
        }
        
        public bool ShowPlayerPet(CPlayer player)
        {
            if (null == player)
            {
                return false;
            }
            if (player is CRole)
            {
                return true;
            }
            if (null != setting)
            {
                return player.IsShowMode && 1 == setting.t_show_player_pet;
            }
            return true;
        }
        
        public bool ShowPlayerEscort(CPlayer player) {
            if (null == player)
            {
                return false;
            }
            if (player is CRole)
            {
                return true;
            }
            if (null != setting)
            {
                return player.IsShowMode && 1 == setting.t_show_player_dart;
            }
            return false;
        }
        
        public bool ShowPlayerTitle(CPlayer player)
        {
            if (null == player)
            {
                return false;
            }
            if (player is CRole)
            {
                return true;
            }
            if (null != setting)
            {
                // Title visibility ignores whether the player is shown.
                return 1 == setting.t_show_player_title;
            }
            return true;
        }
        
        public bool ShowPlayerMountEffect(CPlayer player, int mountLevel)
        {
            if (null == player)
            {
                return false;
            }
            if (player is CRole)
            {
                return true;
            }
            if (null != setting)
            {
                // Mount and wing effects also need the level passed in to reach the row's minimum
                // level.
                return player.IsShowMode && 1 == setting.t_show_player_mount_effect && mountLevel >= setting.t_mount_eft_min_lvl;
            }
            return false;
        }

        public bool ShowPlayerWingEffect(CPlayer player, int wingLevel)
        {
            if (null == player)
            {
                return false;
            }
            if (player is CRole)
            {
                return true;
            }
            if (null != setting)
            {
                return player.IsShowMode && 1 == setting.t_show_player_wing_eft && wingLevel >= setting.t_wing_eft_min_lvl;
            }
            return false;
        }
        
        public bool ShowPlayerEffect(CPlayer player)
        {
            if (null == player)
            {
                return false;
            }
            if (player is CRole)
            {
                return true;
            }
            if (null != setting)
            {
                return player.IsShowMode && 1 == setting.t_show_player_effect;
            }
            return false;
        }

        public bool ShowGoodsName() {
            if (null != setting) {
                return 1 == setting.t_show_goods_name;
            }
            return false;
        }

        /// <summary>
        /// Non-player attackers always count as normal effects, and player skills are classed by
        /// _GetSkillPos; unclassified skills (-1) aren't counted. Calls must pair with
        /// RemoveSkillEffect using the same attacker and skill id to keep the counts balanced.
        /// </summary>
        public void AddSkillEffect(CEntity attacker, string skillId)
        {
            int pos = -1;
            if (!(attacker is CPlayer))
            {
                pos = 0;
            }
            else
            {
                pos = _GetSkillPos(skillId);
            }
            if (0 == pos)
            {
                m_normalEftNum++;
            }
            else if (1 == pos)
            {
                m_skillEffectNum++;
            }
        }

        public void RemoveSkillEffect(CEntity attacker, string skillId)
        {
            int pos = -1;
            if (!(attacker is CPlayer))
            {
                pos = 0;
            }
            else
            {
                pos = _GetSkillPos(skillId);
            }
            if (0 == pos)
            {
                m_normalEftNum--;
            }
            else if (1 == pos)
            {
                m_skillEffectNum--;
            }
        }

        /// <summary>
        /// The role is never limited. Normal effects are capped by t_skill_effect_number and
        /// special ones by t_super_skill_effect_number, 20 each without config; unclassified skills
        /// are allowed.
        /// </summary>
        public bool SkillEffectLeftable(CEntity attacker, string skillId)
        {
            if (attacker is CRole)
            {
                return true;
            }
            int pos = -1;
            if (!(attacker is CPlayer))
            {
                pos = 0;
            }
            else
            {
                pos = _GetSkillPos(skillId);
            }
            if (0 == pos)
            {
                if (null != setting)
                {
                    return m_normalEftNum < setting.t_skill_effect_number;
                }
                return m_normalEftNum < 20;
            }
            else if (1 == pos)
            {
                if (null != setting)
                {
                    return m_skillEffectNum < setting.t_super_skill_effect_number;
                }
                return m_skillEffectNum < 20;
            }
            return true;
        }

        /// <summary>
        /// Expects ids of the form a+b; a is looked up in the skill-button table, where t_skill_btn
        /// 1 means normal (0) and any other value special (1). Example: "3+7" looks up row 3. A
        /// wrong shape, a non-numeric a or a missing row gives -1.
        /// </summary>
        private int _GetSkillPos(string skillId)
        {
            string[] parts = skillId.Split('+');
            if (null != parts && 2 == parts.Length)
            {
                int skillPosId = -1;
                if (int.TryParse(parts[0], out skillPosId))
                {
                    Data.Beans.t_skill_btnBean bean = ConfigBean.getBean<Data.Beans.t_skill_btnBean, int>(skillPosId);
                    if (null != bean)
                    {
                        if (1 == bean.t_skill_btn)
                        {
                            return 0;
                        }
                        return 1;
                    }
                }
            }
            return -1;
        }

        public bool AddHitEffect(int eftId)
        {
            // With config, a new hit effect is refused once t_max_hit_eft_num are live; without
            // config, only once more than 10 are live.
            if (null != setting)
            {
                if (m_nowHitEft >= setting.t_max_hit_eft_num)
                {
                    return false;
                }
            }
            else if (m_nowHitEft > 10)
            {
                return false;
            }
            // An effect id with no config row is allowed but neither counted nor timed.
            Data.Beans.t_effectBean bean = ConfigBean.getBean<Data.Beans.t_effectBean, int>(eftId);
            if (null != bean)
            {
                m_nowHitEft++;
                // t_time is divided by 1000 for AddDelay; for example, 1500 schedules the
                // decrement 1.5 later.
                CTimerManager.GetInstance().AddDelay(bean.t_time / 1000.0f, this, _OnHitEftEnd);
            }
            return true;
        }

        private void _OnHitEftEnd(IParam p)
        {
            m_nowHitEft--;
        }
    }
}
