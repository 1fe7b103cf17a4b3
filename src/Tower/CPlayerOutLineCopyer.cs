/*
 * Builds an off-screen player model from config tables out of several CEntityGo pieces: body,
 * dress parts on attach points, wings, talisman and an optional mount. The static GetPlayer or
 * CreatePlayer picks a free id in copyMap, runs Initialize and returns the id, and ReturnPlayer
 * with that id unloads and releases the pieces. Each piece in goList gets _OnLoaded as its load
 * callback, which counts loads. When the count equals goList.Count, _CallCallBack is scheduled
 * after 0.01 seconds to pass the mount or the player to the caller and request the idle animation
 * again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Tower
{
    /// <summary>
    /// 离屏角色(大头像,角色界面,宠物、坐骑界面)
    /// </summary>
    public class CPlayerOutLineCopyer
    {
        /// <summary>
        /// mIdx is the last id handed out, and copyMap holds each created copier by its id until
        /// ReturnPlayer removes it.
        /// </summary>
        private static int mIdx = 0;
        private static Dictionary<int, CPlayerOutLineCopyer> copyMap = new Dictionary<int, CPlayerOutLineCopyer>();
        /// <summary>
        /// Holds the pieces loaded for this copy; its count is the number of _OnLoaded calls needed
        /// before the callback is scheduled, and Unload releases each entry.
        /// </summary>
        List<CGo> goList = new List<CGo>();

        private bool m_isUI;
        private Action<CGo> m_callBack;
        private CEntityGo player;
        private CEntityGo mountGo;
        /// <summary>
        /// This is the object handed to the caller's callback: the mount when one is shown,
        /// otherwise the player.
        /// </summary>
        private CEntityGo m_callGo;
        private bool m_fightMode;
        private bool m_hasMount;
        private int m_loadedNum;

        /// <summary>
        /// Reads the profession, outline equips, fashions, talisman id and, when requested, the
        /// wing and mount ids from a live CPlayer and forwards them. If the entity is missing or is
        /// not a CPlayer, an error is logged and nothing is loaded, so the callback is not
        /// scheduled.
        /// </summary>
        private void Initialize(int entityId, bool showWing, bool showMount, bool isUI, Action<CGo> callBack, string rideId = "", bool fightMode = false)
        {
            // This local player shadows the field of the same name; the field is set only in the
            // other overload.
            CPlayer player = CEntityManager.GetInstance().GetEntity(entityId) as CPlayer;
            if (player == null)
            {
                Debuger.Err("CPlayerOutLineCopyer 实体管理器中不存在实体，id>" + entityId);
                return;
            }

            string wing = showWing ? player.GetWingsId() : null;
            string mount = showMount ? player.GetMountId() : null;
            this.Initialize(player.GetProfession(), player.GetOutLineEquips(), player.GetOutLineFashions(), wing, mount,
                isUI, callBack, rideId, fightMode, player.GetMagicId());
        }
        /// <summary>
        /// Adds the talisman from the talisman table as a child of the player at its configured
        /// point, in high or low resolution; showId -1 means no talisman. It uses the player field,
        /// which the calling Initialize creates just before.
        /// </summary>
        private void InitMagic(int showId,bool isHigh)
        {
            if (showId == -1)
                return;
            t_talismanBean talisman = ConfigBean.getBean<t_talismanBean, int>(showId);
            if (talisman == null)
            {
                UnityEngine.Debug.LogError("法宝不存在" + showId);
                return;
            }

            CEntityGo talismanGo = CClassCacheManager.New<CEntityGo>();
            goList.Add(talismanGo);
            talismanGo.SetLoadedCallBack(_OnLoaded);
            if (isHigh)
                talismanGo.Load(talisman.t_high_res);
            else
                talismanGo.Load(talisman.t_low_res);
            talismanGo.SetParent(player, talisman.t_player_pos);
            talismanGo.SetPosition(Vector3.zero);
        }
        /// <summary>
        /// Queues the talisman and wing first, then dress parts from equips, fashions and the
        /// profession's default dress list, and finally the mount and body. A dress without an
        /// attach point sets the body model, while one with points loads a piece per point. A later
        /// equip or fashion replaces the earlier piece on the same point. The player is added to
        /// goList before its own Load call.
        /// </summary>
        private void Initialize(int profession, int[] equips, int[] fashions,
            string wing, string mount, bool isUI, Action<CGo> callBack, string rideId = "", bool fightMode = false, int magicId = -1, bool magicIsHigh = true)
        {
            m_isUI = isUI;
            m_callBack = callBack;
            m_fightMode = fightMode;
            m_hasMount = false;
            player = CClassCacheManager.New<CEntityGo>();

            string playerModel = null;
            Dictionary<string, CEntityGo> pointMap = new Dictionary<string, CEntityGo>();
            InitMagic(magicId, magicIsHigh);
            //翅膀
            if (!string.IsNullOrEmpty(wing))
            {
                t_wingsBean wingBean = ConfigBean.getBean<t_wingsBean, string>(wing);
                if (wingBean != null)
                {
                    CEntityGo wingGo = CClassCacheManager.New<CEntityGo>();
                    goList.Add(wingGo);
                    wingGo.SetLoadedCallBack(_OnLoaded);
                    wingGo.Load(wingBean.t_model, null);
                    wingGo.SetParent(player, wingBean.t_point);
                }
            }
            //装备时装
            int profId = profession;
            // The job's default dress ids are split on '+', and entries that fail to parse stay 0
            // and are skipped by the dressId <= 0 check. Example: "101+abc" gives {101, 0}.
            int[] dressIds = new int[0]; //默认换装
            t_jobBean job = ConfigBean.getBean<t_jobBean, int>(profId);
            if (job != null && !string.IsNullOrEmpty(job.t_default_dress))
            {
                string[] ids = job.t_default_dress.Split('+');
                if (ids != null)
                {
                    dressIds = new int[ids.Length];
                    for (int i = 0; i < ids.Length; i++)
                    {
                        int.TryParse(ids[i], out dressIds[i]);
                    }
                }
            }

            // True for entries from the default dress list; such an entry cannot replace a body
            // model or an occupied point already set by equips or fashions.
            bool m_zj = false;  //职业默认换装不考虑模型替换
            int entityId = 0;
            int dressId = 0;
            // One loop covers the three sources in turn, and j is mapped back into the array it
            // falls in. Example: with 3 equips and 2 fashions, j 0 to 2 read equips, 3 to 4 read
            // fashions[j-3], and 5 onward read dressIds[j-5].
            for (int j = 0, jEnd = equips.Length + fashions.Length + dressIds.Length; j < jEnd; j++)
            {
                m_zj = false;
                entityId = 0;
                dressId = 0;
                //装备
                if (j < equips.Length)
                {
                    entityId = equips[j];
                    if (entityId <= 0) continue;
                    t_equipBean equip = ConfigBean.getBean<t_equipBean, int>(entityId);
                    if (equip == null) continue;
                    dressId = equip.t_dress_id;
                }
                //时装
                else if (j < equips.Length + fashions.Length)
                {
                    entityId = fashions[j - equips.Length];
                    if (entityId <= 0) continue;
                    t_facadeBean facade = ConfigBean.getBean<t_facadeBean, int>(entityId);
                    if (facade == null) continue;
                    dressId = facade.t_facade_dress;
                }
                else
                { //默认换装
                    m_zj = true;
                    dressId = dressIds[j - equips.Length - fashions.Length];
                }
                if (dressId <= 0) continue;
                t_dressBean dress = ConfigBean.getBean<t_dressBean, int>(dressId);
                if (dress == null) continue;

                if (!string.IsNullOrEmpty(dress.t_dress_model))
                {
                    string model = CPlayer.GetProfessionStr(dress.t_dress_model, profId);
                    string point = fightMode ? dress.t_dress_point_fight : dress.t_dress_point;
                    if (string.IsNullOrEmpty(point))
                    {
                        // An empty point means this dress is the body. A later equip or fashion
                        // overrides an earlier body, while a default entry only fills a body that
                        // is still empty.
                        if (m_zj && !string.IsNullOrEmpty(playerModel))
                        {
                            continue;
                        }
                        else {
                            playerModel = model;
                            if (!string.IsNullOrEmpty(dress.t_dress_material))
                            {
                                player.SetMaterial(CPlayer.GetProfessionStr(dress.t_dress_material, profId), CPlayer.GetProfessionStr(dress.t_dress_mat_name, profId));
                            }
                        }
                    }
                    else
                    {
                        string[] points = CPlayer.GetProfessionList(point, profId);
                        if (points == null)
                        {
                            Debuger.Err("挂点配置错误, 换装表", dress.t_dress_id);
                        }
                        else
                        {
                            int pNum = points.Length;
                            string p = null;
                            for (int i = 0; i < pNum; i++)
                            {
                                p = points[i];
                                CEntityGo go = null;
                                if (pointMap.ContainsKey(p))
                                {
                                    go = pointMap[p];
                                }
                                else {
                                    go = CClassCacheManager.New<CEntityGo>();
                                }
                                // When the point is taken, go is that existing piece: a default
                                // entry leaves it alone, otherwise it is unloaded with cache
                                // false, reloaded with the new model and stored again under the
                                // same point.
                                if (pointMap.ContainsKey(p))
                                {
                                    if (m_zj) continue;
                                    pointMap[p].Unload(false);
                                    pointMap.Remove(p);
                                }
                                go.SetLoadedCallBack(_OnLoaded);
                                go.Load(model, null);
                                go.SetParent(player, p);
                                pointMap.Add(p, go);
                                if (!string.IsNullOrEmpty(dress.t_dress_material))
                                {
                                    go.SetMaterial(CPlayer.GetProfessionStr(dress.t_dress_material, profId), CPlayer.GetProfessionStr(dress.t_dress_mat_name, profId));
                                }
                            }
                        }
                    }
                }
            }
            // Point pieces enter goList only after the loop, so each point contributes one entry
            // even when it was replaced.
            foreach (var item in pointMap)
            {
                goList.Add(item.Value);
            }
            // Falls back to the job's base model when no dress entry supplied a body.
            if (string.IsNullOrEmpty(playerModel))
            {
                t_jobBean job2 = ConfigBean.getBean<t_jobBean, int>(profId);
                if (job2 != null)
                {
                    playerModel = job2.t_model;
                }
            }
            goList.Add(player);
            //玩家动画
            if (!string.IsNullOrEmpty(mount))
            {
                m_hasMount = true;
                t_rideBean mountBean = ConfigBean.getBean<t_rideBean, string>(mount);
                mountGo = CClassCacheManager.New<CEntityGo>();
                goList.Add(mountGo);
                m_callGo = mountGo;

                if (!string.IsNullOrEmpty(rideId))
                {
                    // The second '_' part of rideId gives lvl and that of mount gives num, and
                    // int.Parse throws if either part is not an integer. Each ride effect is set
                    // active only when lvl is at least 5 and lvl minus num is at least 5. Example:
                    // rideId "x_12" and mount "y_3" give 12 - 3 = 9, so the effects are shown.
                    string[] m = rideId.Split('_');
                    int lvl = 0, num = 1;
                    if (m != null && m.Length >= 2)
                    {
                        lvl = int.Parse(m[1]);
                    }
                    bool show = lvl >= 5;
                    string[] big = mount.Split('_');
                    if (big != null && big.Length >= 2)
                    {
                        num = int.Parse(big[1]);
                    }
                    if (mountBean != null && !string.IsNullOrEmpty(mountBean.t_ride_effect))
                    {
                        string[] strs = mountBean.t_ride_effect.Split('+');
                        for (int i = 0; i < strs.Length; i++)
                        {
                            mountGo.SetActive((show && !(lvl - num < 5)), strs[i]);
                        }
                    }

                }
                mountGo.SetLoadedCallBack(_OnLoaded);
                mountGo.Load(mountBean.t_model, null);
                // The player hangs from the mount at its configured point, placed at the local
                // origin and facing forward.
                player.SetParent(mountGo, mountBean.t_point);
                player.SetPosition(Vector3.zero);
                player.SetDirection(Vector3.forward);
                // The idle animations are requested here and again in _CallCallBack once all
                // pieces have loaded.
                mountGo.PlayAnimation("QiChengDaiJi", 0, 0);
                player.PlayAnimation("QiChengDaiJi", 0, 0);
            }
            else
            {
                m_callGo = player;
                if (fightMode)
                {
                    player.PlayAnimation("DaiJi2", 0, 0);
                }
                else
                {
                    player.PlayAnimation("DaiJi1", 0, 0);
                }
            }

            player.SetLoadedCallBack(_OnLoaded);
            player.Load(playerModel, null);
        }

        private void _OnLoaded(CGo go)
        {
            // The count rises before any check, so a null go still counts toward completion. For
            // UI copies, each loaded view gets a ZUILayer with Layer set to UI3D.
            m_loadedNum++;
            if (m_isUI)
            {
                if (go == null) return;
                GameObject view = go.GetRealObj();
                if (view != null)
                {
                    ZUILayer layer = view.AddComponent<ZUILayer>();
                    layer.Layer = "UI3D";
                }
            }
            //所有模型加载完成后回调，并播放待机动画
            if (goList.Count == 0)
                return;
            // This fires only when the count equals goList.Count exactly, and the callback and its
            // target travel in a TwoParam through the 0.01 second timer.
            if (m_loadedNum == goList.Count)
            {
                TwoParam p = CClassCacheManager.New<TwoParam>();
                p.value1 = m_callBack;
                p.value2 = m_callGo;
                CTimerManager.GetInstance().AddDelay(0.01f, this, _CallCallBack, p);
            }
        }

        /// <summary>
        /// Calls the caller's callback with the stored target and returns the TwoParam to
        /// CClassCacheManager. It then requests the idle animation again for the mount and player,
        /// or for the player alone in fight or normal mode.
        /// </summary>
        private void _CallCallBack(IParam p)
        {
            TwoParam param = p as TwoParam;
            if (param != null)
            {
                Action<CGo> action = param.value1 as Action<CGo>;
                CGo go = param.value2 as CGo;
                if (action != null)
                {
                    action(go);
                }
                CClassCacheManager.Delete(param);
            }
            if (m_hasMount)
            {
                mountGo.PlayAnimation("QiChengDaiJi", 0, 0);
                player.PlayAnimation("QiChengDaiJi", 0, 0);
            }
            else if (m_fightMode)
            {
                player.PlayAnimation("DaiJi2", 0, 0);
            }
            else
            {
                player.PlayAnimation("DaiJi1", 0, 0);
            }
        }

        private void Unload(bool cache)
        {
            for (int i = 0; i < goList.Count; i++)
            {
                // UI copies are unloaded with cache false whatever is passed in, and each piece is
                // then handed to CClassCacheManager.Delete.
                goList[i].Unload(m_isUI ? false : cache);
                CClassCacheManager.Delete(goList[i]);
            }
            goList.Clear();
        }

        #region 静态方法
        public static int GetPlayer(int entityId, bool showWing, bool showMount, bool isUI, Action<CGo> callBack)
        {
            // Steps upward from the last id until it finds one not in copyMap, skipping -1. The
            // copier is stored even if Initialize only logged an error.
            while (true)
            {
                mIdx++;
                if (!copyMap.ContainsKey(mIdx) && mIdx != -1)
                    break;
            }
            CPlayerOutLineCopyer copyer = new CPlayerOutLineCopyer();
            copyer.Initialize(entityId, showWing, showMount, isUI, callBack);
            copyMap.Add(mIdx, copyer);
            return mIdx;
        }
        public static int CreatePlayer(int profession, int[] equips, int[] fashions, string wing, string mount,
            bool isUI, Action<CGo> callBack, string rideId = "", bool fightMode = false, int magicId = -1, bool magicIsHigh = true)
        {
            while (true)
            {
                mIdx++;
                if (!copyMap.ContainsKey(mIdx) && mIdx != -1)
                    break;
            }
            CPlayerOutLineCopyer copyer = new CPlayerOutLineCopyer();
            copyer.Initialize(profession, equips, fashions, wing, mount, isUI, callBack, rideId, fightMode, magicId, magicIsHigh);
            copyMap.Add(mIdx, copyer);
            return mIdx;
        }

        public static void ReturnPlayer(int id, bool cache = false)
        {
            // Unknown ids are ignored, and cache defaults to false.
            if (copyMap.ContainsKey(id))
            {
                copyMap[id].Unload(cache);
                copyMap.Remove(id);
            }
        }
        #endregion
    }
}
