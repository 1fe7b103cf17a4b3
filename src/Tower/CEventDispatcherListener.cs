using System.Collections.Generic;
using System;

namespace Tower
{
	/// <summary>
	/// The listener half of CEventDispatcher. A listener is its callback plus its owner object, so
	/// RemoveEventListenerOfObj finds everything an owner added. While a dispatch runs (disFlag),
	/// additions wait in m_addMap and removals in m_removeMap; DispatchEvent applies both when it
	/// ends, removals first.
	/// </summary>
	public partial class CEventDispatcher
	{
		public void AddEventListener(EEventID id, Action<IParam> callback, System.Object callObj)
		{
			if (callback == null)
			{
				Debuger.Wrn("添加的事件回调为空", id);
				return;
			}

			if (disFlag)
			{
				//正在调用事件，先缓存，调用完后再添加
				_AddInfo(m_addMap, id, callback, callObj);
				return;
			}

			//同一对象的同一回调只注册一次
			List<CEventInfo> evtList;
			if (m_evtMap.TryGetValue(id, out evtList) && _IndexOf(evtList, callback, callObj) >= 0)
			{
				return;
			}
			_AddInfo(m_evtMap, id, callback, callObj);
		}

		public void RemoveEventListener(EEventID id, Action<IParam> callback, System.Object callObj)
		{
			List<CEventInfo> evtList;
			if (disFlag)
			{
				//还没加进来的监听直接去掉
				if (m_addMap.TryGetValue(id, out evtList))
				{
					_RemoveAt(evtList, _IndexOf(evtList, callback, callObj));
				}
				//正在调用事件，先缓存，调用完后再删除
				if (m_evtMap.TryGetValue(id, out evtList) && _IndexOf(evtList, callback, callObj) >= 0)
				{
					_AddInfo(m_removeMap, id, callback, callObj);
				}
				return;
			}

			if (m_evtMap.TryGetValue(id, out evtList))
			{
				_RemoveAt(evtList, _IndexOf(evtList, callback, callObj));
			}
		}

		public void DispatchEvent(EEventID id)
		{
			DispatchEvent(id, null);
		}

		/// <summary>
		/// Drops the additions still waiting in m_addMap for callObj; RemoveEventListenerOfObj only
		/// sees the listeners already in m_evtMap.
		/// </summary>
		private void _RemovePendingOfObj(System.Object callObj)
		{
			foreach (List<CEventInfo> evtList in m_addMap.Values)
			{
				for (int i = evtList.Count - 1; i >= 0; i--)
				{
					if (object.ReferenceEquals(evtList[i].m_evtObj, callObj))
					{
						_RemoveAt(evtList, i);
					}
				}
			}
		}

		private void _AddInfo(Dictionary<EEventID, List<CEventInfo>> map, EEventID id, Action<IParam> callback, System.Object callObj)
		{
			List<CEventInfo> evtList;
			if (!map.TryGetValue(id, out evtList))
			{
				evtList = new List<CEventInfo>();
				map.Add(id, evtList);
			}
			CEventInfo info = CClassCacheManager.New<CEventInfo>();
			info.m_evtCallback = callback;
			info.m_evtObj = callObj;
			evtList.Add(info);
		}

		private static int _IndexOf(List<CEventInfo> evtList, Action<IParam> callback, System.Object callObj)
		{
			for (int i = 0; i < evtList.Count; i++)
			{
				CEventInfo info = evtList[i];
				if (info != null && info.m_evtCallback == callback && object.ReferenceEquals(info.m_evtObj, callObj))
				{
					return i;
				}
			}
			return -1;
		}

		private static void _RemoveAt(List<CEventInfo> evtList, int index)
		{
			if (index < 0)
			{
				return;
			}
			CEventInfo info = evtList[index];
			evtList.RemoveAt(index);
			// Cleared so a pooled entry holds no callback or owner.
			info.m_evtCallback = null;
			info.m_evtObj = null;
			CClassCacheManager.Delete(info);
		}
	}
}
