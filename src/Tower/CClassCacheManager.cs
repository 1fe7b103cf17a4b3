/*
 * Keeps a static pool of IClassCache objects for each runtime type. New reuses a pooled object or
 * creates one, then calls FakeCtr with param. Delete files the object back into its list and calls
 * FakeDtr. The pool has no size limit and no locking.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Tower
{
	//用于缓存所有的类
	public static class CClassCacheManager
	{
		//类的缓存map
		private static Dictionary<Type, List<IClassCache>> m_cacheMap = new Dictionary<Type, List<IClassCache>>();

		//泛型函数，创建类的实例
		public static T New<T>(IParam param = null) where T : IClassCache, new()
		{
			Type type = typeof(T);
			List<IClassCache> cacheList;
			if (m_cacheMap.TryGetValue(type, out cacheList))
			{	//类型的实例列表中有数据，从列表中取出一个实例返回，并调用 FakeCtr函数重置类
				if (cacheList != null && cacheList.Count > 0)
				{
					// The cast holds because Delete files objects under their exact runtime type,
					// which here is typeof(T).
					T cacheObj = (T)cacheList[0];
					cacheList.RemoveAt(0);
					cacheObj.FakeCtr(param);
					return cacheObj;
				}
			}
			//类型的实例列表中无数据，创建一个新的对象
			T obj = Activator.CreateInstance<T>();
			obj.FakeCtr(param);
			return obj;
		}

		//回收类
		public static void Delete(IClassCache obj)
		{
			if (obj == null)
			{
				Debuger.Err("CClassCacheManager Delete的对象为空");
				return;
			}
			// A subclass therefore goes back to its own list and is reused only by New of that
			// exact subclass.
			Type type = obj.GetType();
			//如果列表中没有此类型则创建
			if (!m_cacheMap.ContainsKey(type))
			{
				m_cacheMap.Add(type, new List<IClassCache>());
			}
			//添加至对应类型列表
			m_cacheMap[type].Add(obj);
			//调用类型的析构函数
			obj.FakeDtr();
		}
	}
}
