/*
 * Handles the local role's death. It reads the revival countdown from global entry 10007 and fills
 * the shared OpenRevivalWndParam with the countdown, killer name and id, and entity id. Inside a
 * clone, Lua's OnCloneDie gets the parameter. Otherwise the revival window opens, and the activity
 * waits for WinClosed_Event, whose handler sets Over without reading its parameter. A non-empty
 * killer id on a map with t_can_revenge equal to 1 also adds the killer as an enemy. ActivityOver
 * removes the window listener.
 */
using UnityEngine;

namespace Tower
{
    public class CRoleDeadActivity : CDeadActivity
    {
        //复活剩余时间
        private float m_rebirthTime;
        //复活窗口界面的Id
        private int m_rebirthWndId;
        private float m_delayDeadTimeId;

        public CRoleDeadActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            m_rebirthTime = 0;
            m_rebirthWndId = 0;
            m_delayDeadTimeId = 0;
        }

        public override bool InitActivity()
        {
            m_rebirthTime = ConfigBean.getBean<Data.Beans.t_globalBean, int>(10007).t_int_param;

            // The clone branch adds no window-close listener, so OnRevivalWndClose does not end
            // the activity there.
            if (LuaBrigde.GetInstance().CallLua<bool>("IsInClone"))
            {
                StaticParam.OpenRevivalWndParam.m_rebirthTime = m_rebirthTime;
                StaticParam.OpenRevivalWndParam.m_killerName = m_roleName;
                StaticParam.OpenRevivalWndParam.m_entityId = m_entity.GetEntityID();
                StaticParam.OpenRevivalWndParam.m_killerRoleid = m_roleId;
                LuaBrigde.GetInstance().CallLua("OnCloneDie", StaticParam.OpenRevivalWndParam);
            }
            else
            {
                //弹出复活界面
                StaticParam.OpenRevivalWndParam.m_rebirthTime = m_rebirthTime;
                StaticParam.OpenRevivalWndParam.m_killerName = m_roleName;
                StaticParam.OpenRevivalWndParam.m_entityId = m_entity.GetEntityID();
                StaticParam.OpenRevivalWndParam.m_killerRoleid = m_roleId;
                Global.g_eventDispatcher.AddEventListener(EEventID.WinClosed_Event, OnRevivalWndClose, this);
                LuaBrigde.GetInstance().OpenWindow("InGame/RevivalWnd", "wnd_battleResults", StaticParam.OpenRevivalWndParam);
            }

            // An empty killer id skips the map lookup and the enemy request.
            if (!string.IsNullOrEmpty(m_roleId))
            {
                Data.Beans.t_mapBean map = ConfigBean.getBean<Data.Beans.t_mapBean, int>(CMap.GetInstance().GetMapID());
                if (map != null && map.t_can_revenge == 1)
                    LuaBrigde.GetInstance().ReqAddEnemy(m_roleId);
            }

            return base.InitActivity();
        }

        private void OnRevivalWndClose(IParam datas)
        {
            SetActivityStatus(EActivityStatus.Over);
        }

        override public bool ActivityOver()
        {
            // The listener is removed here, so a window closing after the activity ends has no
            // effect on it.
            Global.g_eventDispatcher.RemoveEventListener(EEventID.WinClosed_Event, OnRevivalWndClose, this);
            return base.ActivityOver();
        }
    }
}
