/*
 * Lets C# startup code drive the startup Lua script. After Init stores the LuaState, each Show or
 * Set method looks up a global Lua function by name, pushes its arguments, calls it in protected
 * mode and disposes the handle. Popups store a yes callback and a no callback in shared fields.
 * Lua answers through OnChooseYes or OnChooseNo, which take and clear the matching callback.
 * Methods marked NoToLua are left out of the ToLua binding, while the choice handlers stay
 * exposed.
 */
using LuaInterface;
using System;
using Tower;
using UnityEngine;

public class StartUpLuaBridge
{
    private static StartUpLuaBridge instance;
    private LuaState luaState;

    private Action yesCallback;
    private Action noCallback;

    public StartUpLuaBridge() { }
    public static StartUpLuaBridge Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new StartUpLuaBridge();
            }
            return instance;
        }
    }


    [NoToLua]
    public void Init(LuaState lua)
    {
        // Must run before any Show or Set method, since each of them reads luaState.
        this.luaState = lua;
    }

    [NoToLua]
    public void SetVersion(string appver, string resVer)
    {
        LuaFunction func = luaState.GetFunction("setVersion");
        func.BeginPCall();
        func.Push(appver);
        func.Push(resVer);
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }

    [NoToLua]
    public void ShowDownloadPopup(string title, string tip, int size, System.Action callback, System.Action noCb = null)
    {
        // Each popup replaces both callbacks, so the callbacks of an earlier unanswered popup are
        // dropped. A null noCb makes a No choice quit the app.
        this.yesCallback = callback;
        this.noCallback = noCb;

        LuaFunction func = luaState.GetFunction("showUpdatePopup");
        func.BeginPCall();
        func.Push(title);
        func.Push(tip);
        // The int size is converted to double before it is pushed to Lua.
        func.Push((double)size);
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }

    [NoToLua]
    public void ShowNewAppVersionPopup(string oldVersion, string newVersion, int size, System.Action callback, System.Action noCb = null)
    {
        this.yesCallback = callback;
        this.noCallback = noCb;

        LuaFunction func = luaState.GetFunction("showNewAppPopup");
        func.BeginPCall();
        func.Push(oldVersion);
        func.Push(newVersion);
        func.Push((double)size);
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }

    public void OnChooseYes()
    {
        // The field is cleared before the callback runs, so a callback that opens another popup
        // keeps the new callbacks it sets. A repeated Yes then does nothing.
        System.Action tmp = this.yesCallback;
        this.yesCallback = null;
        if (tmp != null)
        {
            tmp();
        }
    }

    public void OnChooseNo()
    {
        System.Action tmp = this.noCallback;
        this.noCallback = null;
        if (tmp != null)
        {
            tmp();
        }
        else
        {
            // With no No callback stored, choosing No closes the application.
            Application.Quit();
        }
    }

    [NoToLua]
    public void ShowNoNetPopup(System.Action callback, System.Action noCb = null)
    {
        this.yesCallback = callback;
        this.noCallback = noCb;

        LuaFunction func = luaState.GetFunction("showNoNetPopup");
        func.BeginPCall();
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }

    [NoToLua]
    public void ShowWriteFileErrorPopup(System.Action callback, System.Action noCb = null)
    {
        this.yesCallback = callback;
        this.noCallback = noCb;

        LuaFunction func = luaState.GetFunction("showWriteFileErrorPopup");
        func.BeginPCall();
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }

    [NoToLua]
    public void ShowProgress(float loadedSize, float totalSize, int type = 1)
    {
        LuaFunction func = luaState.GetFunction("updateProgress");
        func.BeginPCall();
        func.Push((double)loadedSize);
        func.Push((double)totalSize);
        // type defaults to 1 and reaches Lua as a number, like both sizes.
        func.Push((double)type);
        func.PCall();
        func.EndPCall();
        func.Dispose();
    }
}
