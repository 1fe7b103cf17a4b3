/*
 * Runs the game's startup sequence in its own Lua state before the main game takes over. Start
 * creates a host GameObject and Lua VM and shows a splash. On SplashEnd a callback chain runs:
 * disk check, version config download, app update check, forced file list update, and then exit.
 * exit starts background checks for the server list, notice and back files. It reads the UI object
 * and a list of names to release from Lua, disposes the Lua state, destroys the host and invokes
 * the start callback. When the login window opens, the startup UI is destroyed and the listed
 * objects are returned after a delay.
 */
using LuaInterface;
using System;
using Tower;
using UnityEngine;

public class StartUpManager
{
    private static StartUpManager instance;
    private LuaState luaState = null;
    private GameObject gameObject = null;
    private System.Action callback = null;

    private GameObject gameUIObject = null;
    private string[] toReleaseObj = null;

    public StartUpManager() { }
    public static StartUpManager Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new StartUpManager();
            }
            return instance;
        }
    }



    /// <summary>
    /// Called from the delayed call scheduled once the forced file list has finished.
    /// </summary>
    private void goExit()
    {
        exit();
    }

    private void exit()
    {
        // The server list and notice are checked with no callback. The back file list starts its
        // background download when its check completes.
        ServerList.Singleton.CheckUpdate(null);
        Notice.Singleton.CheckUpdate(null);
        BackFileList.Singleton.CheckUpdate(BackFileList.Singleton.BeginBackDownLoad);

        WWWLoader.Singleton.ReleaseCoroutine();
        LuaFunction func = luaState.GetFunction("getUIObj");
        func.BeginPCall();
        func.PCall();

        // The UI object must be read before the Lua state is disposed below. It is kept so
        // onLoginWndOpen can destroy it.
        this.gameUIObject = (GameObject)func.CheckVariant();
        func.EndPCall();
        func.Dispose();

        func = luaState.GetFunction("exit");
        func.BeginPCall();
        func.PCall();
        string toRelease = (string)func.CheckVariant();
        func.EndPCall();
        func.Dispose();
        luaState.Dispose();

        GameObject.Destroy(gameObject);


        // Names are separated by '+', so "a+b+" gives a, b and an empty entry, which
        // onLoginWndOpen skips.
        toReleaseObj = toRelease.Split(new char[] { '+' });

        if (this.callback != null)
        {
            this.callback();
        }
    }



    private void onLoginWndOpen(IParam param)
    {
        GameObject.Destroy(this.gameUIObject);

        if (toReleaseObj != null)
        {        
            // DeviceSetting initialization and the release of objects both wait 1.1 seconds after
            // the login window opens.
            CoroutineManager.Singleton.delayedCall(1.1f, delegate {

                DeviceSetting.Singleton.Initialize();
                for (int i = 0; i < toReleaseObj.Length; i++)
                {
                    if (!string.IsNullOrEmpty(toReleaseObj[i]))
                    {
                        Resource.Singleton.ReturnObj(toReleaseObj[i]);
                    }
                }

            });
        }

        // Removes the listeners registered with this object as owner, which covers both
        // LoginWndOpen and SplashEnd.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

    // lua状态机
    private void startStartUpLua()
    {
        luaState = new LuaState();

        //写入pb
        luaState.OpenLibs(LuaDLL.luaopen_pb);
        luaState.OpenLibs(LuaDLL.luaopen_struct);
        luaState.OpenLibs(LuaDLL.luaopen_lpeg);
        // Pushes the registry's _LOADED table. Each LuaSetField(-2, ...) below then stores the
        // module just opened in that table under its require name.
        luaState.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
        luaState.OpenLibs(LuaDLL.luaopen_cjson);
        luaState.LuaSetField(-2, "cjson");

        luaState.OpenLibs(LuaDLL.luaopen_cjson_safe);
        luaState.LuaSetField(-2, "cjson.safe");

        // Empties the stack, which drops the _LOADED table pushed above.
        luaState.LuaSetTop(0);

        // The LuaLooper on the host object is tied to this state, and coroutine support is
        // registered against it.
        LuaLooper looper = gameObject.AddComponent<LuaLooper>();
        looper.luaState = luaState;

        LuaCoroutine.Register(luaState, looper);

        LuaBinder.Bind(luaState);


        luaState.Start();

        luaState.DoFile("startup.lua");
        // The SplashEnd listener is added before showSplash runs, so the end event is not missed.
        Global.g_eventDispatcher.AddEventListener(EEventID.SplashEnd, onSplashEnd, this);
        LuaFunction fun = luaState.GetFunction("showSplash");
        fun.BeginPCall();
        fun.PCall();
        fun.EndPCall();
        fun.Dispose();
    }
    private void onSplashEnd(IParam param)
    {
        LuaFunction fun = luaState.GetFunction("start");
        fun.BeginPCall();
        bool needForceVersionUpDate = false;
        bool needResVersionUpDate = false;
        bool needServerListAndNoticeUpdate = false;
        // Only the server list and notice flag ends up true. The arguments are pushed in the order
        // resource, server list and notice, force.
        needServerListAndNoticeUpdate = true;
        fun.Push(needResVersionUpDate);
        fun.Push(needServerListAndNoticeUpdate);
        fun.Push(needForceVersionUpDate);

        fun.PCall();
        fun.EndPCall();
        fun.Dispose();

        // The bridge receives the Lua state only after start has run, and every popup below
        // depends on it.
        StartUpLuaBridge.Singleton.Init(luaState);
        PathUtil.InitPath();
        // Clears Unity's download cache and turns off WWWLoader caching, so startup files are
        // fetched again.
        UnityEngine.Caching.CleanCache();
        WWWLoader.Singleton.UseCache = false;

        LocalConfig.Singleton.Init();


        VersionConfig.Singleton.SetUrlList(LocalConfig.Singleton.ConfigUrlList);

        StartUpLuaBridge.Singleton.SetVersion(LocalConfig.Singleton.AppVersion, LocalConfig.Singleton.ForceResVersion);

        checkDiskMemory();
    }

    private void checkDiskMemory()
    {

        // On low disk space, Yes repeats this check and No quits. The check loops until there is
        // space or the player quits.
        if (SDKManager.Singleton.IsDiskLowMemory())
        {
            StartUpLuaBridge.Singleton.ShowWriteFileErrorPopup(() =>
            {
                checkDiskMemory();
            }, () =>
            {
                Application.Quit();
            });
        }
        else if (LocalConfig.Singleton.NeedUnloadBuildInRes)
        {
            // Forced resources are cleared first when local config asks to unload built-in
            // resources. Both remaining branches then go on to the version check.
            PathUtil.ClearForce();
            checkVersoin();
        }
        else
        {
            checkVersoin();
        }
    }

    private void checkVersoin()
    {
        VersionConfig.Singleton.CheckUpdate(checkAppUpdate);
    }

    private void checkAppUpdate()
    {
        // The fetched config URLs replace the local ones and are saved before the downloaders are
        // set up.
        LocalConfig.Singleton.SetUrlList(VersionConfig.Singleton.ConfigUrlList);


        LocalConfig.Singleton.SaveToLocal();

        AppForceUpdater.Singleton.Reset(VersionConfig.Singleton.AppVersion);
        AppForceUpdater.Singleton.SetUrlList(VersionConfig.Singleton.AppUrlList);

        ForceFileList.Singleton.Reset(VersionConfig.Singleton.ForceResVersion);
        ForceFileList.Singleton.SetUrlList(VersionConfig.Singleton.ForceResUrlList);
        ForceFileList.Singleton.SetDownloadUrl(VersionConfig.Singleton.ForceDownloadUrlList);

        BackFileList.Singleton.Reset(VersionConfig.Singleton.BackResVersion);
        BackFileList.Singleton.SetUrlList(VersionConfig.Singleton.BackResUrlList);
        BackFileList.Singleton.SetDownloadUrl(VersionConfig.Singleton.BackDownloadUrlList);
        ServerList.Singleton.Reset(VersionConfig.Singleton.ServerListVersion);
        ServerList.Singleton.SetUrlList(VersionConfig.Singleton.ServerListUrlList);
        
        Notice.Singleton.Reset(VersionConfig.Singleton.NoticeVersion);
        Notice.Singleton.SetUrlList(VersionConfig.Singleton.NoticeUrlList);

        // Each downloader gets its version and URLs first. Only the app updater check continues
        // the chain, into downloadFileList.
        AppForceUpdater.Singleton.CheckUpdate(downloadFileList);

    }


    private void downloadFileList()
    {
        ForceFileList.Singleton.CheckUpdate(LocalConfig.Singleton.LocalForceResVersion, () =>
        {

            // The local forced resource version is advanced and saved only after the forced file
            // list check completes.
            LocalConfig.Singleton.ForceResVersion = VersionConfig.Singleton.ForceResVersion;
            LocalConfig.Singleton.SaveToLocal();


            // exit runs 0.1 s later through the coroutine manager instead of inside this callback.
            CoroutineManager.Singleton.delayedCall(0.1f, () =>
            {
                goExit();
            });

        }
        );

    }


    public void Start(System.Action callBack)
    {
        // The login listener is added on every call, even when startup is already running.
        Global.g_eventDispatcher.AddEventListener(EEventID.LoginWndOpen_Event, onLoginWndOpen, this);
        Debuger.Log("channel:", SDKManager.Singleton.GetSDKType(), SDKManager.Singleton.GetChannelType(), SDKManager.Singleton.GetChannelName());

        // gameObject serves as the started flag. A second call only logs an error and keeps the
        // first callback.
        if (gameObject == null)
        {
            callback = callBack;

            gameObject = new GameObject("[Game_StartUp]");
            startStartUpLua();

        }
        else
        {
            Debuger.Err("StartUpManager重复启动");
        }
    }
}
