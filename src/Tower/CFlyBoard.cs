/*
 * A map object that launches the local role into a configured flight when the role touches it.
 * Each role position change recomputes m_canFly from the distance to the board. While the role is
 * idle or moving, it is also set from whether the role stands on an unwalkable tile. Update turns
 * a pending m_canFly into one flight, throttled by a cooldown and blocked while the role carries
 * the Fly mark. The flight path is the role's position followed by waypoints parsed from the
 * template's t_path.
 */
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    // 飞行牌子物件
    public class CFlyBoard : CEntity
    {
        /// <summary>
        /// Trigger radius in world units; a config value of 150 gives 1.5, and 1 is kept when that
        /// config entry is missing.
        /// </summary>
        float m_checkRange;
        private bool m_canFly;
        /// <summary>
        /// Minimum gap in milliseconds between two launches.
        /// </summary>
        private int m_coldTime = 300;
        /// <summary>
        /// Time of the last launch in milliseconds; reset to 0 in EnterMap so the first trigger
        /// after entering is not held back.
        /// </summary>
        private long m_flyTime;

        public CFlyBoard()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_checkRange = 1f;
        }

        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);

            var dataParam = data as t_flyBean;
            if (dataParam == null)
                return;
            SetResName(dataParam.t_model);
            // A null fallback resource means the board has no placeholder model while its real one
            // loads.
            SetTempResName(null);

            m_checkRange = 1f;
            var bean = ConfigBean.getBean<t_globalBean, int>(10211);
            if (bean != null)
                m_checkRange = bean.t_int_param / 100f;
        }

        #region Callback

        // 进入地图
        public override void EnterMap()
        {
            m_flyTime = 0;

            SetShowMode(IsShowMode);
            m_showObject.SetDirection(m_direction, false);
            SetPosition(GetPosition());
            Global.g_eventDispatcher.AddEventListener(EEventID.RolePosChange_Event, _RolePosUpdate, this);
        }

        void _RolePosUpdate(IParam datas)
        {
            var rolePos = CRole.GetInstance().GetPosition();

            float dis = Vector3.Distance(GetPosition(), rolePos);
            m_canFly = dis < m_checkRange;
            // Outside the radius the role can still trigger the board, but only while idle or
            // moving and standing where the nine-point check finds the tile not walkable.
            if (!m_canFly)
            {
                var act = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
                if (act is CIdleActivity || act is CMoveActivity)
                {
                    m_canFly = !CMap.GetInstance().IsTileWalkAbleByNinePoint(CMapSetting.FixWorldPos(rolePos));
                }
            }
        }

        // 每一帧的实体信息刷新
        public override void Update(float dt)
        {
            base.Update(dt);

            if (m_canFly)
            {
                // While the role has the Fly mark nothing happens, and m_canFly stays true, so the
                // launch is retried on a later frame once the mark clears.
                if (!CRole.GetInstance().GetMarkMgr().IsNoMark(EMark.Fly))
                    return;

                long curTime = TimeUtils.currentMilliseconds();
                // For example, last launch at 10000 ms and now 10200 ms: the gap of 200 is under
                // 300, so this frame is skipped.
                if (curTime - m_flyTime < m_coldTime)
                    return;

                m_flyTime = curTime;
                // Cleared before the path is built, so a bad configuration costs one attempt per
                // trigger rather than one every frame.
                m_canFly = false;

                var movePro = ConfigBean.getBean<t_flyBean, int>((int)GetTemplateID());
                if (movePro != null)
                {
                    List<Vector3> poss = new List<Vector3>();
                    poss.Add(CRole.GetInstance().GetPosition());

                    // t_path holds "x,y,z" triples joined with '+', for example "1,0,2+5,0,7" adds
                    // two waypoints; a part without three values is logged and skipped, and a
                    // non-numeric value makes float.Parse throw.
                    string[] temp1 = movePro.t_path.Split('+');
                    if (temp1 != null)
                    {
                        for (int i = 0; i < temp1.Length; i++)
                        {
                            string[] posstr = temp1[i].Split(',');
                            if (posstr != null && posstr.Length == 3)
                            {
                                Vector3 pos = new Vector3(float.Parse(posstr[0]), float.Parse(posstr[1]),
                                    float.Parse(posstr[2]));
                                CMapSetting.FixMapPos(ref pos);
                                poss.Add(pos);
                            }
                            else
                            {
                                Debuger.Err("飞行配置错误 t_path >> ", movePro.t_path);
                            }
                        }
                    }

                    // The first entry is the role's own position, so at least one valid waypoint
                    // is needed for a flight.
                    if (poss.Count >= 2)
                    {
                        // The shared static parameter has all three fields set before the activity
                        // is taken from the cache with it.
                        StaticParam.FlyCmdParam.time = 0;
                        StaticParam.FlyCmdParam.entity = CRole.GetInstance();
                        StaticParam.FlyCmdParam.templeteID = (int)GetTemplateID();
                        var activity = CClassCacheManager.New<CRoleFlyActivity>(StaticParam.FlyCmdParam);
                        activity.SetMsgInfo(GetEntityID(), poss);
                        //清空上一次使用的飞行路径，及时飞行失败，也能复位
                        CRole.GetInstance().GetFlyWayPoints().Clear();
                        CRole.GetInstance().StartFly(poss, activity);
                    }
                }
            }
        }

        // 离开地图
        public override void LeaveMap()
        {
            Global.g_eventDispatcher.RemoveEventListener(EEventID.RolePosChange_Event, _RolePosUpdate, this);

            base.LeaveMap();
        }

        #endregion


        #region Virtual Method  >  Don't Detele

        /// <summary>
        /// Left empty so the board ignores state and action changes.
        /// </summary>
        public override void SetState(EEntityState state, string actionId, bool ignorePlayingAction, float fromTime = 0)
        {
        }

        #endregion
    }
}
