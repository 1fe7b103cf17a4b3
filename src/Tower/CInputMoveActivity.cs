/*
 * Turns direction input events into a short waypoint path and start-move requests, while the base
 * CMoveActivity does the actual moving. FakeCtr subscribes _OnDirectionChange to InputMove_Event,
 * and that handler stores the normalized direction. Each DoActivity rebuilds the path with
 * _AddAndSendWayPos when the entity's facing differs from that direction or the entity is within
 * one frame's travel of m_approachPos. The rebuild probes tiles ahead, writes the path to the
 * mover, and calls ReqStartMove, whose result becomes the next m_approachPos. The listener is
 * removed in both ActivityOver and FakeDtr.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Tower
{
    public class CInputMoveActivity : CMoveActivity
    {
        private Vector3 m_direction;             //退送过来的移动方向
        private Vector3 m_curPos;                //玩家当前点
        private Vector3 m_approachPos;           //n秒后玩家可能到达位置,发送平滑移动消息

        private float m_mapTileSize;             // 地图tile尺寸
        /// <summary>
        /// The probe loop runs from one tile to under 20 tiles, so it makes at most 19 forward
        /// steps, plus the retries after a sidestep, which do not use up this budget.
        /// </summary>
        private float m_mapTileSLen;             // 尝试的最远距离
        /// <summary>
        /// Text form of the last path sent; an identical new path is neither joined nor sent again.
        /// </summary>
        private string m_oldstr = string.Empty;

        public CInputMoveActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            Global.g_eventDispatcher.AddEventListener(EEventID.InputMove_Event, _OnDirectionChange, this);

            m_direction = Vector3.zero;

            m_mapTileSize = CMapSetting.MapTileSize.x;
            m_mapTileSLen = m_mapTileSize * 20;
            m_curPos.Set(0, 0, 0);
            m_approachPos = m_entity.GetPosition();
            m_oldstr = string.Empty;
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }

        private void _AddAndSendWayPos()
        {
            // 没方向的时候不用设置
            if (m_direction == Vector3.zero)
            {
                return;
            }

            // 开始计算
            m_curPos = m_entity.GetPosition();              // 玩家当前的位置

            int flag = 0;                               // 0 = 直走，1 = 斜走， 2 = 循走

            List<Vector3> listWaypos = new List<Vector3>();
            listWaypos.Add(m_curPos);

            Vector3 lastTesPos = m_curPos;                  // 最后测试成功的位置,步骤比较繁琐，就不从waypoints里面拿到最后一个了，直接用一个变量保存
            Vector3 testPos = m_curPos;                     // 正在测试的位置

            Vector3 directionTmp = m_direction;
            Vector3 directionTmpMulTileSize = directionTmp * m_mapTileSize;

            Vector2 mapSize = CMap.GetInstance().GetMapRect();

            // 往前走123456步，直到碰墙
            for (float i = m_mapTileSize; i < m_mapTileSLen; i += m_mapTileSize)
            {
                // 计算下一个试验点
                testPos = lastTesPos;
                // Each probe steps one tile from the last walkable point along the direction being
                // tried.
                testPos += directionTmpMulTileSize;

                // 测试试验点是否出界
                if (testPos.x >= 0 && testPos.z >= 0 && testPos.x <= mapSize.x && testPos.z <= mapSize.y)
                {
                    // 是否可走
                    if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(testPos), 1))
                    {
                        // A walkable tile after a sidestep restores the original input direction,
                        // so the path goes back to diagonal once the blocking axis clears.
                        if (flag != 0)
                        {
                            flag = 0;
                            directionTmp = m_direction;
                            directionTmpMulTileSize = directionTmp * m_mapTileSize;
                        }
                        lastTesPos = testPos;                               // 保存可走位置
                        continue;
                    }
                    else
                    {
                        // 如果本身方向是斜走，那么这里不走
                        if (m_direction.x == 0 || m_direction.z == 0)
                        {
                            // Axis-aligned input has no other axis to slide along, so probing ends
                            // at the first blocked tile.
                            break;
                        }

                        // 试图沿着原来的方向为X轴移动
                        if (flag == 0)
                        {
                            // The first fallback keeps only the z component. For example, input
                            // (0.707, 0, 0.707) retries as (0, 0, 1). i is stepped back so the
                            // retry costs no budget, and the corner reached so far becomes a
                            // waypoint so the path bends there.
                            flag = 1;
                            directionTmp = m_direction;
                            directionTmp.x = 0;
                            directionTmp.Normalize();
                            i-=m_mapTileSize;
                            if (lastTesPos != m_curPos)
                            {
                                listWaypos.Add(lastTesPos);
                            }
                            directionTmpMulTileSize = directionTmp * m_mapTileSize;
                            continue;
                        }
                        // 试图沿着原来的方向为Z轴移动
                        else if (flag == 1)
                        {
                            // The second fallback keeps only the x component, e.g. (1, 0, 0); no
                            // new corner is added because lastTesPos has not moved since the first
                            // fallback.
                            flag = 2;
                            directionTmp = m_direction;
                            directionTmp.z = 0;
                            directionTmp.Normalize();
                            i-=m_mapTileSize;
                            directionTmpMulTileSize = directionTmp * m_mapTileSize;
                            continue;
                        }
                        // 还不可走，就没办法了
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // A probe outside the map rectangle ends the path at the last point inside it.
                    break;
                }
            }

            // 停在原地，就不走
            if (lastTesPos == m_curPos)
            {
                // Nothing ahead was walkable, so no waypoints are set and no request is sent.
                return;
            }
            else
            {
                CMover mover = m_entity as CMover;

                // 把最后一个路点加进来
                listWaypos.Add(lastTesPos);
                // Points (3,0,4) and (5,0,4) give "3_4 5_4 "; only x and z take part in the
                // comparison.
                string tmpstr = string.Empty;
                for (int i = 0; i < listWaypos.Count; i++)
                {
                    tmpstr += string.Format("{0}_{1} ", listWaypos[i].x, listWaypos[i].z);
                }
                if (m_oldstr == tmpstr)
                {
                    return;
                }
                m_oldstr = tmpstr;
                // The path starts with m_curPos and ends with the last walkable probe, with any
                // sidestep corner in between.
                mover.GetWayPoints().Join(listWaypos, m_curPos);            // 填充路点信息
  
                // 先检查行为的情况；然后再发送移动包，不然有些问题
                // 如果行为处于正在做的阶段，通知行为继续移动
                CActivity act = m_entity.GetActivityMgr().GetFirstActivity();
                if (act != null && act is CInputMoveActivity)
                {
                    // ContinueActivity from CMoveActivity re-aims the mover at the new first
                    // waypoint.
                    act.ContinueActivity();           // 这里不需要继续考虑设置方向，因为用户一直处于输入状态，会不间断设置方向
                }

                // 发送行走包
                Vector3 dir = CMapService.GetInstance().ReqStartMove(ref m_entity);
                // DoActivity rebuilds the path when the entity gets within one frame's travel of
                // this returned point.
                m_approachPos = dir;
            }
        }

        private void _OnDirectionChange(IParam param)
        {
            StaticParam.CDirectionChangeParam dirParam = param as StaticParam.CDirectionChangeParam;
            if (dirParam != null)
            {
                Vector3 direction = dirParam.m_direction;
                // A zero vector stays zero after Normalize, which _AddAndSendWayPos treats as no
                // input.
                direction.Normalize(); // 转化成单位向量

                // 只有在方向改变的情况下，我们才重新设置m_direction
                if (direction != m_direction)
                {
                    m_direction = direction;
                }
            }
            else
            {
                Debuger.Err("_OnDirectionChange 参数为空");
            }
        }

        public override bool DoActivity(float dt)
        {
            CMover mover = m_entity as CMover;
            // 主要是处理改变方向的体验
            if (m_direction != m_entity.GetDirection())
            {
                // This also fires after the base move turns the entity at a path corner, because
                // the new facing no longer matches the input direction.
                m_entity.SetDirection(m_direction);
                _AddAndSendWayPos();
            }
            else if(Vector3.Distance(m_approachPos,m_entity.GetPosition()) <= mover.GetSpeed()/100f*dt)
            {
                _AddAndSendWayPos();
            }

            base.DoActivity(dt);

            // 保证在Move_Mark没有时退出
            SetActivityStatus(EActivityStatus.Doing);
            // Status is forced back to Doing after the base step, which overrides the Over it sets
            // when waypoints run out, so input can keep extending the move; Over is kept only when
            // IsNoMark(EMark.Move) returns false.
            if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move))
            {
                SetActivityStatus(EActivityStatus.Over);
            }

            return true;
        }

        // 停止移动方法比较特别，不直接发送停止移动请求
        public override bool ActivityOver()
        {
            // 取消监听按键的消息
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);

            // The listener is removed first so no direction change arrives after the stop request,
            // which carries the current pose.
            CMapService.GetInstance().ReqStopMove(m_entity.GetPosition(), m_entity.GetDirection());

            return base.ActivityOver();
        }
    }
}
