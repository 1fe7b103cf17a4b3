/*
 * Flies the local role along a path that is also sent to the server. SetMsgInfo stores a board
 * template id and a copy of the path. Start adds the Fly, Move and Attack marks and turns off the
 * role's AI. InitActivity runs the base fly setup and then sends ReqFly, and ActivityOver sends a
 * stop-move with the final pose. Stop removes the marks and turns AI back on.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Tower
{
    public class CRoleFlyActivity : CFlyActivity
    {
        private bool m_rided;
        private int boardId;
        private List<Vector3> wayList = new List<Vector3>();

        public CRoleFlyActivity()
        {
        }

        /// <summary>
        /// 设置行为数据
        /// </summary>
        public void SetMsgInfo(int tmpId, List<Vector3> list)
        {
            boardId = tmpId;
            wayList.Clear();
            // The list is copied, so later changes by the caller do not alter the request; null
            // leaves an empty path.
            if(list!=null)
                wayList.AddRange(list);
        }

        public override void Start()
        {
            base.Start();
            m_rided = false;
            m_entity.GetMarkMgr().AddMark(EMark.Fly);
            m_entity.GetMarkMgr().AddMark(EMark.Move);
            m_entity.GetMarkMgr().AddMark(EMark.Attack);

            CRole.GetInstance().GetAIManager().Enabled = false;
        }

        public override bool InitActivity()
        {
            // CFlyActivity.InitActivity returns true on every path, so ReqFly is sent whenever
            // this runs.
            if (base.InitActivity())
            {
                CMapService.GetInstance().ReqFly(boardId, wayList);
            }
            return false;
        }

        public override bool ActivityOver()
        {
            CMapService.GetInstance().ReqStopMove(m_entity.GetPosition(), m_entity.GetDirection());
            return base.ActivityOver();
        }

        public override void Stop()
        {

            base.Stop();
            m_entity.GetMarkMgr().RemoveMark(EMark.Fly);
            m_entity.GetMarkMgr().RemoveMark(EMark.Move);
            m_entity.GetMarkMgr().RemoveMark(EMark.Attack);

            // Stop undoes everything Start set up: the three marks and the disabled AI.
            CRole.GetInstance().GetAIManager().Enabled = true;
        }
    }
}
