/*
 * Drives a forced app update. CheckUpdate compares the server version mVersion with the installed
 * app version. If it is newer, the user is asked through StartUpLuaBridge popups; otherwise any
 * stale downloaded package is cleared and the caller's callback runs. Accepting starts a coroutine
 * that either reuses a saved package for the same version or downloads a fresh one, while built-in
 * resources are processed alongside it. Installation waits for both appDownloaded and resLoaded,
 * so whichever finishes last triggers tryInstallApp. The package path and version are kept in
 * PlayerPrefs so a later run can reuse or delete the file.
 */
using System;
using SimpleJSON;
using UnityEngine;
using System.Collections.Generic;
using Tower;

public class AppForceUpdater : BaseDownloader
{
	/// <summary>
	/// These PlayerPrefs keys record where the downloaded package was written and which version it
	/// holds, so a relaunch can skip downloading it again.
	/// </summary>
	private const string tempAppPathKey = "afuTempAppKey";
	private const string tempAppVerKey = "afuTempAppVerKey";

	private static AppForceUpdater instance;

	public bool IsForceUpdate = false;

	string appUrl;
	int appSize;

	public static AppForceUpdater Singleton
	{
		get 
		{
			if(instance == null)
				instance = new AppForceUpdater();
			return instance;
		}
	}
		
	#region override
	public override void CheckUpdate(System.Action callback, bool useCache = true)
	{
		triedUrlIdxList.Clear ();
		mCallback = callback;
		if(VersionCompare.CompareVersion (mVersion, LocalConfig.Singleton.AppVersion) > 0)
		{
			Debuger.Log ("发现新版本，开始强更", mVersion);
			appUrl = getDownloadUrl ();
			// The size is fetched before the popup so the dialog can show how large the download
			// is.
			appSize = SDKManager.Singleton.GetURLFileSize (appUrl);
			Debuger.Log ("url & size:", appUrl, appSize);
			StartUpLuaBridge.Singleton.ShowNewAppVersionPopup (LocalConfig.Singleton.AppVersion, mVersion, appSize, onYes, onNo);
		}
		else 
		{
			Debuger.Log("app 没有更新");
			// When there is no newer version, a package left from an earlier update is deleted
			// along with both keys before start-up continues.
			string tempAppPath = PlayerPrefs.GetString (tempAppPathKey, string.Empty);
			if (!string.IsNullOrEmpty (tempAppPath)) 
			{
				if (System.IO.File.Exists (tempAppPath))
					System.IO.File.Delete (tempAppPath);
				PlayerPrefs.DeleteKey (tempAppPathKey);
				PlayerPrefs.DeleteKey (tempAppVerKey);
				PlayerPrefs.Save ();
			}

			if (mCallback != null)
				mCallback ();
		}
	}

	public override void Download()
	{
		WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate, mVersion, false, 10000);
	}
	#endregion


	void onYes()
	{
		CoroutineManager.Singleton.startCoroutine (startDownload ());
	}

	bool appDownloaded = false;

	System.Collections.IEnumerator startDownload()
	{
		// Progress is shown in KB only when the size exceeds 10000 bytes; otherwise a zero total
		// is passed.
		if (appSize > 10000)
			StartUpLuaBridge.Singleton.ShowProgress (0, appSize / 1024);
		else 
			StartUpLuaBridge.Singleton.ShowProgress (0, 0);

		// Two frame waits let the progress UI render before the work begins.
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();

		appDownloaded = false;
		// The listener is removed before it is added so that accepting again never registers it
		// twice.
		Global.g_eventDispatcher.RemoveEventListener( EEventID.ApplicationPause_Event, onAppPause, this );
		Global.g_eventDispatcher.AddEventListener( EEventID.ApplicationPause_Event, onAppPause, this );
		string appPath = PlayerPrefs.GetString (tempAppPathKey, string.Empty);
		string appVer = PlayerPrefs.GetString (tempAppVerKey, string.Empty);
		// A package already on disk for the same version is reused: progress jumps to 1 and no
		// download starts. Otherwise the stale file and keys are cleared first.
		if (appVer == mVersion && !string.IsNullOrEmpty (appPath) && System.IO.File.Exists (appPath)) 
		{
			appDownloaded = true;
			onLoadingUpdate (appUrl, 1);
		} 
		else 
		{
			if (!string.IsNullOrEmpty (appPath)) 
			{
				if (System.IO.File.Exists (appPath))
					System.IO.File.Delete (appPath);
				PlayerPrefs.DeleteKey (tempAppPathKey);
				PlayerPrefs.DeleteKey (tempAppVerKey);
				PlayerPrefs.Save ();
			}

			WWWLoader.Singleton.Download(appUrl, onLoadCmp, onLoadingUpdate, mVersion, false, 10000);
		}

		// This runs on both branches, and its completion sets resLoaded through unloaded.
		BuildInResourceUnloader.Singleton.UnloadBuildInRes (false, unloaded, unloadUpdate);
	}

	void onNo()
	{
		// Declining quits when the update is mandatory; otherwise start-up goes on.
		if(VersionConfig.Singleton.IsForceUpdateAppVersion)
		{
			Application.Quit ();	
		}
		else
		{
			if (mCallback != null)
				mCallback ();
		}
	}

	/// <summary>
	/// On success the bytes replace any file of the same name in the asset bundle output folder.
	/// The path and version are saved before the install is tried. Null data or a write error
	/// offers a retry (onYes) or a decline (onNo).
	/// </summary>
	protected override void onLoadCmp(string path, byte[] data)
	{
		base.onLoadCmp(path, data);
		if (Loaded) 
		{
			if (data != null) 
			{
				Debuger.Log ("app下载完成，开始写文件");
				try
				{
					string fileName = System.IO.Path.GetFileName (path);
					string writePath = PathUtil.GetServerPath(PathUtil.GetABOutPath(null), fileName);
					if(System.IO.File.Exists(writePath))
					{
						System.IO.File.Delete(writePath);
					}

					System.IO.File.WriteAllBytes(writePath, data);
					appDownloaded = true;
					PlayerPrefs.SetString (tempAppPathKey, writePath);
					PlayerPrefs.SetString (tempAppVerKey, mVersion);
					PlayerPrefs.Save ();

					tryInstallApp ();
				}
				catch(Exception ex)
				{
					Debuger.Err( "写文件出错 AppForceUpdater", path, ex.Message );
					StartUpLuaBridge.Singleton.ShowWriteFileErrorPopup(onYes, onNo);
				}
			}
			else 
			{
				//app，提示，重试，是否退出?
				Debuger.Log ("app没有下载成功，请检查网络连接");
				StartUpLuaBridge.Singleton.ShowNoNetPopup (onYes, onNo);
			}
		}
	}

	private long installTimerID = -1;

	void tryInstallApp()
	{
		// The id is reset first because this method is also the target of the delayed call.
		installTimerID = -1;
		if (appDownloaded && resLoaded) 
		{
			Debuger.Log("开始安装app");
			string path = PlayerPrefs.GetString (tempAppPathKey, string.Empty);
			if (!string.IsNullOrEmpty (path) && System.IO.File.Exists (path)) 
			{
				SDKManager.Singleton.InstallApp (path);
			} 
			else 
			{
				StartUpLuaBridge.Singleton.ShowNoNetPopup (onYes, onNo);
			}
		}
	}

	/// <summary>
	/// A pause with value true cancels a pending install. Resuming schedules another attempt after
	/// a delay of 5.
	/// </summary>
	void onAppPause(IParam param)
	{
		BoolParam p = param as BoolParam;
		if (p != null) 
		{
			if (p.value) 
			{
				if (installTimerID != -1)
					CoroutineManager.Singleton.stopCoroutine (installTimerID);
			} 
			else 
			{
				installTimerID = CoroutineManager.Singleton.delayedCall (5, tryInstallApp);
			}
		}
	}

	private bool resLoaded = false;

	void unloaded()
	{
		resLoaded = true;
		tryInstallApp ();
	}

	void unloadUpdate(int now, int all)
	{
		// This is shown only once the package is ready, as the fraction now/all.
		if (appDownloaded)
			StartUpLuaBridge.Singleton.ShowProgress ((float)now / (float)all, 0, 2);
	}

	void onLoadingUpdate(string path, float progress)
	{
		if (appSize > 10000) 
		{
			// For example, appSize 2,000,000 with progress 0.5 gives now 1,000,000, shown as about
			// 976.6 of 1953.1 KB.
			int now = (int)(appSize * progress);
			StartUpLuaBridge.Singleton.ShowProgress (now / 1024f, appSize / 1024f);
		} 
		else 
		{
			StartUpLuaBridge.Singleton.ShowProgress (progress, 0);
		}
	}

	protected override string getDownloadUrl()
	{
		// getOrgUrl's template is filled with the SDK type, the channel type and the version, and
		// the result is also cached in appUrl.
		appUrl = string.Format( getOrgUrl(), SDKManager.Singleton.GetSDKType(), SDKManager.Singleton.GetChannelType(), mVersion);
		return appUrl;
	}
}
