/*
 * Routes events by id to lists of callbacks, each tagged with an owner object. While a dispatch
 * runs, disFlag is set, so a nested DispatchEvent is queued in m_disList and owner removals are
 * queued in m_removeMap; the list being iterated stays unchanged. After the callbacks finish,
 * queued removals and then queued additions from m_addMap are applied. Then one queued dispatch
 * runs, and it drains the rest in the same way. The small records used for queuing are pooled
 * through CClassCacheManager.
 */
using System.Collections.Generic;
using System;
using LuaInterface;

namespace Tower
{
	public partial class CEventDispatcher : IClassCache
	{
		private class CEventInfo : IClassCache
		{
			public object m_evtObj;						//调用回调函数的事件对象
			public Action<IParam> m_evtCallback;		//回调函数
		}
		
		private class CEvtDisInfo : IClassCache
		{
			public EEventID evtId;
			public IParam param;
		}

		//事件缓存字典
		private Dictionary<EEventID, List<CEventInfo>> m_evtMap = new Dictionary<EEventID, List<CEventInfo>>(new EventIdTypeCompare());
		private Dictionary<EEventID, List<CEventInfo>> m_addMap = new Dictionary<EEventID, List<CEventInfo>>(new EventIdTypeCompare());
		private Dictionary<EEventID, List<CEventInfo>> m_removeMap = new Dictionary<EEventID, List<CEventInfo>>(new EventIdTypeCompare());
		private List<CEvtDisInfo> m_disList = new List<CEvtDisInfo>();

		/// <summary>
		/// True only while the callbacks of one DispatchEvent run. It is cleared before queued work
		/// is applied, so that work takes the direct, non-queued paths.
		/// </summary>
		private bool disFlag = false;
		
		public CEventDispatcher()
		{
		}
		
		//移除某个对象的全部事件监听
		public void RemoveEventListenerOfObj(System.Object callObj)
		{
			if (callObj == null)
			{
				Debuger.Wrn("移除事件的对象为空");
				return;
			}
			_RemovePendingOfObj(callObj);
			
			foreach (EEventID id in m_evtMap.Keys)
			{
				List<CEventInfo> evtList = m_evtMap[id];
				int evtCount = evtList.Count;
				// Walks backward so that RemoveAt(i) does not shift entries that have not been
				// visited yet.
				for (int i = evtCount - 1; i >= 0; i--)
				{
					CEventInfo eventInfo = evtList[i];
					if(eventInfo != null)
					{
						if (object.ReferenceEquals(eventInfo.m_evtObj, callObj))
						{
							//这里判断一下事件调度开关，如果开关未打开，直接删除相对应的监听事件,如果开关已经打开，表示当前正在调用事件，如果此时直接删除相关的事件监听，就可能造成删除失败或删除数据的异常
							//所以如果开关打开，只能先缓存下来要删除的监听事件
							//调用事件后删除
							if (disFlag)
							{
								//这里都使用 CClassCacheManager中的缓存方法，因为删除事件时会频繁调用
								CEventInfo evtInfo = CClassCacheManager.New<CEventInfo>();
								// Copies callback and owner into a new pooled record instead of
								// queuing eventInfo itself. The original stays in evtList until
								// RemoveEventListener processes the queue after dispatch.
								evtInfo.m_evtCallback = eventInfo.m_evtCallback;
								evtInfo.m_evtObj = callObj;

								if (!m_removeMap.ContainsKey(id))
								{
									m_removeMap.Add(id, new List<CEventInfo>());
								}
								m_removeMap[id].Add(evtInfo);
							}
							else
							{
								// Returns the record to the pool before dropping it from the list.
								CClassCacheManager.Delete(evtList[i]);
								evtList.RemoveAt(i);
							}
						}
					}
				}
			}
		}
		
		public void DispatchEvent(EEventID id, IParam param)
		{
			if (disFlag)
			{
				//保存要调用的数据
				CEvtDisInfo info = CClassCacheManager.New<CEvtDisInfo>();
				info.evtId = id;
				info.param = param;
				m_disList.Add(info);
				return;
			}

			disFlag = true;
			
			List<CEventInfo> evtList = null;
			//如果已经注册了事件
			if (m_evtMap.TryGetValue(id, out evtList) && evtList != null)
			{
				// Count is read once before the loop, so entries appended to this list during the
				// loop are not called in this dispatch.
				int evtCount = evtList.Count;
				for (int i = 0; i < evtCount; i++)
				{
					//调用事件回调
					try
					{
						// Each callback has its own try, so an exception is logged, the remaining
						// callbacks still run, and disFlag is still reset afterwards.
						evtList[i].m_evtCallback(param);
					}
					catch(Exception e)
					{
						Debuger.Err(e.Message,e.StackTrace);
					}
				}
			}

			disFlag = false;
			
			//这里表示已经调用回调的事件完了，可以做一些后续操作，比如删除监听事件
			//需要被删除的事件

			var ers = m_removeMap.GetEnumerator ();
			// Removals are applied before additions. Each pooled record is returned after use, and
			// each per-id list is cleared but kept in its map.
			List<CEventInfo> tInfoList = null;
			while(ers.MoveNext ())
			{
				tInfoList = ers.Current.Value;
				for(int i = 0;i < tInfoList.Count;i++)
				{
					RemoveEventListener (ers.Current.Key, tInfoList [i].m_evtCallback, tInfoList [i].m_evtObj);
					//这里恢复信息
					CClassCacheManager.Delete(tInfoList [i]);
				}
				tInfoList.Clear ();
			}
			ers.Dispose ();

			//需要被增加的事件
			ers = m_addMap.GetEnumerator ();
			while(ers.MoveNext ())
			{
				tInfoList = ers.Current.Value;
				for(int i = 0;i < tInfoList.Count;i++)
				{
					AddEventListener (ers.Current.Key, tInfoList [i].m_evtCallback, tInfoList [i].m_evtObj);
					//这里恢复信息
					CClassCacheManager.Delete(tInfoList [i]);
				}
				tInfoList.Clear ();
			}
			ers.Dispose ();
			
			// Only the oldest queued dispatch starts here. That call ends in this same block, so
			// each queued entry adds one level of recursion; for example, three queued events nest
			// three calls deep.
			if (m_disList.Count > 0)
			{
				CEvtDisInfo info = m_disList[0];
				m_disList.RemoveAt(0);
				DispatchEvent(info.evtId, info.param);
				// The record is returned only after the nested dispatch has finished with its id
				// and param.
				CClassCacheManager.Delete(info);
			}
		}
		
		//清理事件回调map
		public void Clear()
		{
			// Pools every listener record and empties each list. Ids stay in m_evtMap, and the
			// pending add, remove and dispatch queues are not touched.
			foreach (EEventID id  in m_evtMap.Keys)
			{
				List<CEventInfo> evtList = m_evtMap[id];
				int evtCount = evtList.Count;
				for (int i = 0; i < evtCount; i++)
				{
					CEventInfo eventInfo = m_evtMap[id][i];
					CClassCacheManager.Delete(eventInfo);
				}
				evtList.Clear();
			}
		}
		
		/// <summary>
		/// The Lua function is wrapped in a closure registered under callObj. Because that closure
		/// instance is not kept, RemoveEventListenerOfObj(callObj) is the way to remove it.
		/// </summary>
		public void AddLuaEventListener(EEventID id, LuaFunction func, System.Object callObj)
		{
			AddEventListener(id, (IParam s) =>
			{
				uLuaTools.NoGCVoidLuaFuncCall(func, callObj, s);
			}, callObj);
		}
	}
	
	//事件枚举类型比较辅助类
	//用于作为字典的key，对枚举类型可以优化速度
	public class EventIdTypeCompare : IEqualityComparer<EEventID>
	{
		public bool Equals(EEventID x, EEventID y)
		{
			return x == y;
		}

		public int GetHashCode(EEventID obj)
		{
			return (int)obj;
		}
	}
}
