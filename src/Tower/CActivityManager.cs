/*
 * Holds an entity's queue of activities and runs only the head. Update drives the head and, once
 * the head reports Over, stops it, returns it to the class cache and moves on to the next in the
 * same call. ExcuteActivity and ExcuteSingleActivity cancel everything queued and append the new
 * activities, which run after the cancelled ones have left. UpdateForward replays a span of time
 * in fixed slices.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Tower {
	public class CActivityManager : IClassCache {
		private List<CActivity> m_activityList = new List<CActivity>();
		/// <summary>
		/// Largest slice, in seconds, that UpdateForward passes to Update.
		/// </summary>
		private const float deltaForwardTime = 0.1f; 
		public CActivityManager () {
		}
		public override void FakeCtr (IParam param) {
			base.FakeCtr (param);
			this.m_activityList.Clear();
		}

        public void UpdateForward(float time)
        {
            if (time <= 0)
            {
                return;
            }

            float dt = time;
            while (true)
            {
                // Time is used up in 0.1 s slices plus a remainder. For example, 0.25 runs
                // Update(0.1), Update(0.1) and Update(0.05). Afterwards, a CSubActivity at the
                // head is told that its time changed.
                if (dt > deltaForwardTime)
                {
                    Update(deltaForwardTime);
                }
                else
                {
                    Update(dt);
                }
                dt -= deltaForwardTime;
                if (dt <= 0)
                {
                    if (m_activityList.Count > 0)
                    {
                        CSubActivity curActivity = m_activityList[0] as CSubActivity;
                        if (curActivity != null)
                        {
                            curActivity.ActivityTimeChanged();
                        }
                    }
                    break;
                }
            }
        }

        //! 活动列表是否为空
        public bool IsEmpty () {
			return this.m_activityList.Count == 0;
		}

        public int Update(float dt) {
            CActivity activity = null;
			//! 遍历活动列表，并执行当前的活动
			while (m_activityList.Count > 0){
				activity = m_activityList [0];
				if (activity != null) {
					activity.Update (dt);
					if (!activity.ActivityIsOver ()) {
						return 1;
					}
                    m_activityList [0].Stop ();
					CClassCacheManager.Delete(m_activityList[0]);
					m_activityList.RemoveAt (0);
				}
                else
                {
					// A null entry is dropped with an error log.
					Debuger.Err("CActivityManager.log CActivityManager:Update 中获得当前行为为空");
					m_activityList.RemoveAt (0);
				}
			}
			return 0;
        }

        public void ExcuteSingleActivity(CActivity activity)
        {
            int orgCount = m_activityList.Count;
            CancelAllActivity();
            InsertSingleActivity(activity);
            // If the queue was empty, the new head is updated at once with dt 0 so its
            // InitActivity runs now. Otherwise the old head, now cancelled, still runs first.
            if (orgCount == 0)
            {
                Update(0);
            }
        }
        public void ExcuteActivity(params CActivity[] activitys)
        {
            int orgCount = m_activityList.Count;
            CancelAllActivity();
            InsertActivity(activitys);
            if (orgCount == 0)
            {
                Update(0);
            }
        }
        //! 获取当前行动 
        public CActivity GetFirstActivity()
        {
            if (m_activityList.Count == 0)
            {
                return null;
            }
			return this.m_activityList[0];
		}

		public CActivity PopActivity()
		{
			if (m_activityList.Count == 0)
			{
				return null;
			}
			CActivity result = m_activityList[0];
			// The popped activity is stopped but not deleted from the class cache; the caller
			// receives it.
			result.Stop();
			m_activityList.RemoveAt(0);
			return result;
		}

        //! 取消全部活动
        public bool CancelAllActivity () {
            // Cancels without removing: each entry leaves through Update. An entry whose CanCancel
            // returns false keeps running.
            for (int index = 0; index < m_activityList.Count; index++)
            {
                m_activityList[index].CancelActivity();
            }
			return true;
		}
        //! 插入新行动 
        public bool InsertActivity(params CActivity[] activitys) {
			if (activitys == null) {
				return false;
			}
			CActivity[] array = activitys;
			for (int index = 0; index < array.Length; index++)
            {
				CActivity activity = activitys[index];
				// A null entry stops the loop. Activities before it are kept and started, those
				// after it are dropped, and the method still returns true.
				if (activity == null) {
					Debuger.Err("activity is nil."+index);
					break;
				}
                m_activityList.Add(activity);
                activity.Start();
			}
			return true;
		}
        private void InsertSingleActivity(CActivity activity)
        {
            if (activity == null)
            {
                Debuger.Log("行为管理器中添加空的行为!");
                return;
            }
            m_activityList.Add(activity);
            activity.Start();
        }
        private void _CheckActivities()
        {

        }

        public CActivity GetActitvity(CActivity.EActivityType _type)
        {
            // Returns the first queued activity of the given type, which is not necessarily the
            // head.
            for (int i = 0, max = m_activityList.Count; i < max; i++)
            {
                CActivity activity = m_activityList[i];
                if (activity.GetActivityType() == _type)
                {
                    return activity;
                }
            }
            return null;
        }
	}
}
