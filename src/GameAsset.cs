using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;
#endif
/*
 * GameAsset
 */
public class GameAsset
{
	private UnityEngine.Object [] allAssets;
	private Dictionary<string, UnityEngine.Object> assetsMap1 = new Dictionary<string, UnityEngine.Object>();
	private Dictionary<string, UnityEngine.Object> assetsMap2 = new Dictionary<string, UnityEngine.Object>();
	private static StringBuilder builder = new StringBuilder(128);
	private static Dictionary<string, string> assetNameMap = new Dictionary<string, string>();

	public string resName { get; private set; }
	public UnityEngine.Object mainAsset { get; private set; }
	public AssetHolder holder { get; private set; }
	public int refNum { get; private set; }
	public bool success { get; private set; }
	public int refNumMax { get; set; }
	public long lastRefTime { get; set; }
	public bool allDepLoaded { get; set; }
	public GameAsset(string resourceName, UnityEngine.Object[] objs)
	{
		allAssets = objs;
		this.resName = resourceName;
		if(objs == null || objs.Length == 0)
		{
			this.success = false;
		}
		else
		{
			this.success = true;
			UnityEngine.Object obj = null;
			string assetName = null;
			for (int i = 0; i < objs.Length; i++)
			{
				obj = objs[i];
				if(obj is AssetHolder)
				{
					holder = obj as AssetHolder;
				}

				builder.Clear();
				builder.Append(obj.name);
				builder.Replace(" ", string.Empty);
				assetName = builder.ToString().ToLower();
				if (mainAsset == null && assetName == this.resName)
				{
					mainAsset = obj;
				}

				if (!assetsMap1.ContainsKey(assetName))
				{
					assetsMap1.Add(assetName, obj);
				}
				else if (!assetsMap2.ContainsKey(assetName))
				{
					assetsMap2.Add(assetName, obj);
				}
				else
				{
					Debuger.Wrn("ab内多个资源同名", assetName);
				}
			}
		}
		if (holder == null)
		{
			this.allDepLoaded = true;
		}
	}

	/// <summary>
	/// The name as assets (and ResManager's bundles) are keyed: no spaces, lower case. Cached.
	/// </summary>
	public static string FormatName(string name)
	{
		if(!assetNameMap.ContainsKey(name))
		{
			assetNameMap.Add(name, string.Empty);
			builder.Clear();
			builder.Append(name);
			builder.Replace(" ", string.Empty);
			assetNameMap[name] = builder.ToString().ToLower();
		}
		return assetNameMap[name];
	}

	public object GetAsset(string name, Type type)
	{
		if(allAssets == null)
		{
			return null;
		}
		name = FormatName(name);
		if (assetsMap1.ContainsKey(name))
		{
			if(type == null || type == assetsMap1[name].GetType())
			{
				return assetsMap1[name];
			}
		}
		if (assetsMap2.ContainsKey(name))
		{
			if (type == null || type == assetsMap2[name].GetType())
			{
				return assetsMap2[name];
			}
		}
		Debuger.Err(resName + " 中不存在资源：" + name + (type != null ? " >> 类型：" + type.Name : string.Empty));
		return null;
	}

	public void AddRef(bool dep = true)
	{
		refNum++;
		refNumMax = Mathf.Max(refNumMax, refNum);
		lastRefTime = DateTime.Now.Ticks / 10000L;
	}

	public void RemoveRef(bool dep = true)
	{
		refNum--;
	}

	/// <summary>
	/// 根据引用数量情况卸载资源
	/// 返回值表示是否已卸载
	/// </summary>
	public bool Unload(bool checkRef = true, bool unloadDep = false)
	{
		//存在引用且不处理
		if (checkRef && refNum > 0)
		{
			return false;
		}
		//卸载它所依赖的bundle资源
		if (holder != null && holder.holdList != null)
		{
			var list = holder.holdList;
			for (int i = 0, count = holder.holdList.Count; i < count; i++)
			{
				ResManager.Singleton.ReturnObj(list[i].paramList[0]);
				if (unloadDep)
				{
					ResManager.Singleton.GCObj(list[i].paramList[0]);
				}
			}
		}

		if (allAssets != null)
		{
			for (int i = 0, len = allAssets.Length; i < len; i++)
			{
				UnityEngine.Object.DestroyImmediate(allAssets[i], true);
			}
			allAssets = null;
		}
		assetsMap1.Clear();
		assetsMap2.Clear();
		return true;
	}
}
