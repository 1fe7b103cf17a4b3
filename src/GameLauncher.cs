using System;
using LuaInterface;
using UnityEngine;

public class GameLauncher : Tower.BaseBehaviour
{
    public static GameLauncher Singleton
    {
        get;
        private set;
    }

    LuaLooper loop;

    LuaInterface.LuaState luaState;
    LuaInterface.LuaFunction pauseFunc;
    LuaInterface.LuaFunction destroyFunc;
    LuaInterface.LuaFunction levelLoadedFunc;

    long pauseTime = 0;

    public override void Awake()
    {
        base.Awake();
        Singleton = this;
        DontDestroyOnLoad(gameObject);
		Application.backgroundLoadingPriority = ThreadPriority.High;

        initManagers();

        StartUpManager.Singleton.Start(startGame);
    }

    private void launchLua()
    {
        luaState = new LuaInterface.LuaState();
        openLibs();
        luaState.LuaSetTop(0);

        LuaCoroutine.Register(luaState, this);
        LuaBinder.Bind(luaState);
        loop = gameObject.AddComponent<LuaLooper>();
        loop.luaState = luaState;

        luaState.Start();
        luaState.DoFile("main.lua");
        LuaFunction func = luaState.GetFunction("init");
        func.BeginPCall();
        bool outInstall = false;
        bool tryIOS = false;
        bool resMode = false;
#if RES_MODE
        resMode = true;
#endif
        func.Push(outInstall);
        func.Push(resMode);
        func.Push(tryIOS);
        func.Push(VersionConfig.isInAuditing);
        func.PCall();
        func.EndPCall();
        func.Dispose();
        func = null;

        pauseFunc = luaState.GetFunction("pause");
        destroyFunc = luaState.GetFunction("destroy");
        levelLoadedFunc = luaState.GetFunction("levelLoaded");
    }

    private void startGame()
    {
        //在lua代码里面已经进行了加载资源的操作，这里把之前加载的 .lua.bytes资源都清空。
        LuaManager.Singleton.Clear();

        //加载基础资源（含ugui,toluapp框架，等ui级别代码）
        launchLua();
        //加载游戏逻辑相关脚本
        this.gameObject.AddComponent<GameManagerInCS>();
		//读取游戏数据
		Data.Containers.GameDataManager.Instance.loadAll ();

        Tower.CMapSetting.Initialize();
        Tower.LuaParam.Initialize();
        Tower.StaticParam.Initialize();
        
        //Resource Load Thread's priority is Lower
        Application.backgroundLoadingPriority = ThreadPriority.Normal;
    }

    private void initManagers()
    {
        Debuger.Enabled = true;
        Debug.logger.logEnabled = true;
        Application.logMessageReceived += Debuger.OnSystemLog;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.runInBackground = true;

        Application.targetFrameRate = 30;
        QualitySettings.vSyncCount = 0;

        gameObject.AddComponent<CoroutineManager>();
        LuaFileUtils.Instance = LuaManager.Singleton;
        SDKManager.Singleton.Initialize(gameObject);
    }
    
    private void openLibs()
    {
        luaState.OpenLibs(LuaDLL.luaopen_pb);
        luaState.OpenLibs(LuaDLL.luaopen_struct);
        luaState.OpenLibs(LuaDLL.luaopen_lpeg);
        luaState.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
        luaState.OpenLibs(LuaDLL.luaopen_cjson);
        luaState.LuaSetField(-2, "cjson");
        luaState.OpenLibs(LuaDLL.luaopen_cjson_safe);
        luaState.LuaSetField(-2, "cjson.safe");
    }

    public override void OnApplicationPause(bool paused)
    {
        base.OnApplicationPause(paused);
        if (pauseFunc != null)
        {
            pauseFunc.BeginPCall();
            pauseFunc.Push(paused);
            pauseFunc.PCall();
            pauseFunc.EndPCall();
        }

        if (!paused)
        {
            if(DeviceSetting.Singleton.Inited)
            {
                DeviceSetting.Singleton.ResetScreenSize();
            }

            if (YoumeTalkService.GetInstance().Inited)
            {
                YoumeTalkService.GetInstance().ResumeChannel();
				YoumeIMManager.GetInstance().OnResume();
            }
        }
        else
        {
            if (YoumeTalkService.GetInstance().Inited)
            {
                YoumeTalkService.GetInstance().PauseChannel();
				YoumeIMManager.GetInstance().OnPause();
            }
        }

        Tower.BoolParam state = Tower.CClassCacheManager.New<Tower.BoolParam>();
        state.value = paused;
        Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.ApplicationPause_Event, state);
        Tower.CClassCacheManager.Delete(state);
    }

    public override void OnLevelWasLoaded(int level)
    {
        base.OnLevelWasLoaded(level);

        if (levelLoadedFunc != null)
        {
            levelLoadedFunc.BeginPCall();
            levelLoadedFunc.Push(level);
            levelLoadedFunc.PCall();
            levelLoadedFunc.EndPCall();
        }
    }

    public void LuaGC()
    {
        if (luaState != null)
        {
            luaState.LuaGC(LuaGCOptions.LUA_GCCOUNT, 0);
        }
    }

    public LuaInterface.LuaState GetLuaState()
    {
        return this.luaState;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (destroyFunc != null)
        {
            destroyFunc.BeginPCall();
            destroyFunc.PCall();
            destroyFunc.EndPCall();
        }

        if (luaState != null)
        {
            luaState.Dispose();
        }

        ResManager.Singleton.GC();
        ResManager.Singleton.DebugAllAssetRefNow();

        ThreadHandler.StopAll();
    }
}
