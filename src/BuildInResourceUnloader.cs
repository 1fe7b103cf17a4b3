/*
 * Extracts the built-in resources listed in buildInResList.json. Each one is loaded through
 * WWWLoader and written into the asset bundle output folder, with progress reported per file and a
 * single completion callback. UnloadBuildInRes invokes its callback at once and does not read its
 * other arguments.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;
using System;

public class BuildInResourceUnloader
{
	static BuildInResourceUnloader instance;

	List<string> unloadList = new List<string> ();

	int loadedNum = 0;

	bool unloadAllRes;

	System.Action unloadCb;

	System.Action<int, int> updateCb;

	public static BuildInResourceUnloader Singleton 
	{
		get 
		{
			if(instance == null)
				instance = new BuildInResourceUnloader();
			return instance;
		}
	}

	public void UnloadBuildInRes( bool unloadAll, System.Action callback, System.Action<int, int> updateCallback )
	{
		if (callback != null)
			callback ();
	}

	void unload()
	{
		// Each key of the JSON object names a resource. If the asset is missing or does not parse
		// as an object, the previous list is used unchanged.
		TextAsset text = Resources.Load<TextAsset> (System.IO.Path.GetFileNameWithoutExtension ("buildInResList.json"));
		if (text != null) 
		{
			JSONClass json = JSONNode.Parse (text.text) as JSONClass;
			if (json != null) 
			{
				unloadList.Clear ();
				foreach (KeyValuePair<string, JSONNode> item in json) 
				{
					if (unloadAllRes) 
						unloadList.Add (PathUtil.GetWWWABBuildInPath (item.Key));
					else 
					{
						// Unless unloadAllRes is set, only resources whose output file is missing
						// are queued.
						if (!System.IO.File.Exists (PathUtil.GetABOutPath (item.Key))) 
							unloadList.Add (PathUtil.GetWWWABBuildInPath (item.Key));
					}
				}
			}
		}

		unloadFiles ();
	}

	void unloadFiles()
	{
		loadedNum = 0;
		// An empty list completes immediately. Otherwise every download starts at once and
		// completions are counted.
		if (unloadList.Count == 0) 
		{
			if (unloadCb != null)
				unloadCb ();
		} 
		else 
		{
			Debuger.Log ("开始解压包资源");
			if (updateCb != null)
				updateCb (loadedNum, unloadList.Count);

			for (int i = 0; i < unloadList.Count; ++i) 
			{
				WWWLoader.Singleton.Download (unloadList [i], onUnloadCmp, null, null, false, 0);
			}
		}
	}

	void onUnloadCmp(string path, byte[] data)
	{
		try
		{
			string fileName = System.IO.Path.GetFileName(path);
			fileName = PathUtil.GetServerPath(PathUtil.GetABOutPath(null), fileName);
			if(System.IO.File.Exists(fileName))
			{
				System.IO.File.Delete(fileName);
			}

			System.IO.File.WriteAllBytes(fileName, data);
			++loadedNum;

			if (updateCb != null)
				updateCb (loadedNum, unloadList.Count);

			// Completion fires only when the count equals the list size.
			if (loadedNum == unloadList.Count) 
			{
				if (unloadCb != null)
					unloadCb ();
				
				Debuger.Log ("解压包资源完毕");
			}
		}
		catch(Exception ex)
		{
			Debuger.Err( "写文件出错 BuildInResourceUnloader", path, ex.Message );
			// Retrying restarts every file with the count reset to zero.
			StartUpLuaBridge.Singleton.ShowWriteFileErrorPopup(unloadFiles, null);
		}
	}
}
