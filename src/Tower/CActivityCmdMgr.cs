/*
 * Queues activity commands for one entity and turns them into activities on its activity manager.
 * FakeCtr binds the entity from a CEntityInitParam. Add appends a command and can run the queue at
 * once. Update runs commands front to back while each command's CanRunCmd accepts the entity's
 * current first activity; otherwise it speeds up a running activity and waits for a later frame.
 * Each executed command goes back to the class cache, and when both the activity list and the
 * queue end up empty an idle command is queued and run at once.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Tower
{
    public class CActivityCmdMgr:IClassCache
    {
        private CEntity m_entity;
        private List<CActivityCmd> m_cmdList = new List<CActivityCmd>();

        public CActivityCmdMgr()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // The list is cleared before binding because instances come from the class cache and
            // are reused; leftover commands from a previous owner would otherwise run on the new
            // entity.
            m_cmdList.Clear();
            StaticParam.CEntityInitParam p = param as StaticParam.CEntityInitParam;
            if (p != null)
            {
                m_entity = p.m_entity;
                _Init(m_entity);
            }
            else
            {
                Debuger.Err("参数类型不是CEntityInitParam： " + param.GetType().FullName);
            }
        }

        private void _Init(CEntity entity)
        {
            if (entity == null)
            {
                Debuger.Err("CActivityCmdMgr.log _Init函数entity参数为空");
                return;
            }
            m_entity = entity;
        }
        //对立即行为做相应的处理（dash）
        /// <summary>
        /// 1.如果行为管理器是空的
        ///     1.1命令立即执行
        ///     1.2命令不立即执行
        /// 2.重复命令检测
        /// 3.如果行为管理器不为空（执行顺序的控制可见数值）
        ///     3.1如果行为是非法，快速结束当前行为      
        /// </summary>
        /// <param name="cmdObj"></param>
        public bool Add(CActivityCmd cmdObj,bool isNowRun = false)
        {
            if (cmdObj == null)
            {
                Debuger.Err("CActivityCmdMgr.log Add函数cmdObj参数为空");
                return false;
            }
            m_cmdList.Add(cmdObj);
            // Only a command added to an empty queue may run at once; if others are already
            // waiting, the new one stays behind them until Update reaches it.
            if (m_cmdList.Count == 1)//当前不是立即执行，在Update里面执行
            {
                if (isNowRun)
                {
                    Update(0.0f);//当前执行
                }
            }
            return true;
        }

        public bool IsEmpty()
        {
            return m_cmdList.Count == 0;
        }

        public void Update(float dt)
        {
            while (m_cmdList.Count > 0)//几种异常   a1>b2 a1<c2 a1==d1  a2>d2（技能需要设置带过巡逻的时间到相应的a）  a2<c2 a1>a2，因为暂停会导致活动不为空?  console 顺序不一致
            {
                CActivity firstAct = m_entity.GetActivityMgr().GetFirstActivity();
                // Commands are taken strictly in queue order, so a later command never runs ahead
                // of an earlier one that is blocked.
                CActivityCmd firstCmd = System.Linq.Enumerable.First<CActivityCmd>(m_cmdList);
                if (firstCmd == null)//命令列表里面有命令，但是却是空命令
                {
                    m_cmdList.RemoveAt(0);//清理
                    Debuger.Err("CActivityCmdMgr.log  Update, 命令队列获取异常");//不执行
                    break;
                }
                if ((firstCmd as CActivityCmd).CanRunCmd(firstAct))
                {
                    (firstCmd as CActivityCmd).RunCmd(m_entity);
                    m_cmdList.RemoveAt(0);
                    CClassCacheManager.Delete(firstCmd as CActivityCmd);//命令对象在使用之后就销毁
                    //此时如果开启idle，会出现死循环
                }
                else
                {

                    // A blocked command speeds up a Doing activity with QuickenActivity so that a
                    // later Update can run the command; the loop stops here and tries again on the
                    // next call.
                    if (firstAct != null && firstAct.GetActivityStatus() == CActivity.EActivityStatus.Doing )
                    {
                        firstAct.QuickenActivity();
                    }
                    break;
                }
            }

            // The new CIdleCmd is then the only queued command, so Add's isNowRun path calls
            // Update again at once; whether it runs then depends on CIdleCmd.CanRunCmd.
            if (m_entity.GetActivityMgr().GetFirstActivity() == null && m_cmdList.Count <= 0)
            //上述while循环之后还是idle，且命令队列已空
            {
                m_entity.GetActivityCmdMgr().Add(CClassCacheManager.New<CIdleCmd>(),true);
            }

        }
    }
}
