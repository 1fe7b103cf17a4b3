/*
 * Binds CLoginHistoryParam for Lua. Register declares the class with New, __tostring and
 * read/write string properties m_reqPath and m_history. Every callback reads the instance from
 * stack slot 1, and setters read the new string from slot 2. Exceptions are handed to
 * toluaL_exception, with a nil-value message when no instance was found.
 */
using System;
using LuaInterface;
using static Tower.StaticParam;

public class Tower_StaticParam_CLoginHistoryParamWrap
{
    /// <summary>
    /// Both properties are registered under their C# field names, each with a getter and a setter.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(CLoginHistoryParam), typeof(object), null);
        L.RegFunction("New", new LuaCSFunction(_CreateTower_StaticParam_CLoginHistoryParam));
        L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
        L.RegVar("m_reqPath", new LuaCSFunction(get_m_reqPath), new LuaCSFunction(set_m_reqPath));
        L.RegVar("m_history", new LuaCSFunction(get_m_history), new LuaCSFunction(set_m_history));
        L.EndClass();
    }

    /// <summary>
    /// Accepts only an empty argument list, pushing a new instance with both strings null. Any
    /// argument makes the call fail with the ctor error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateTower_StaticParam_CLoginHistoryParam(IntPtr L)
    {
        try
        {
            if (LuaDLL.lua_gettop(L) == 0)
            {
                CLoginHistoryParam created = new CLoginHistoryParam();
                ToLua.PushObject(L, created);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CLoginHistoryParam.New");
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, null);
        }
    }

    /// <summary>
    /// Returns one value: the instance's ToString text, or nil when slot 1 holds no object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_ToString(IntPtr L)
    {
        object self = ToLua.ToObject(L, 1);
        if (self != null)
            LuaDLL.lua_pushstring(L, self.ToString());
        else
            LuaDLL.lua_pushnil(L);
        return 1;
    }

    /// <summary>
    /// A wrong wrapped type fails the cast with the exception's message. A nil instance fails on
    /// the field read with the nil-value message.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_reqPath(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CLoginHistoryParam param = (CLoginHistoryParam)self;
            LuaDLL.lua_pushstring(L, param.m_reqPath);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_reqPath on a nil value");
        }
    }

    /// <summary>
    /// Same as m_reqPath, for m_history.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_history(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CLoginHistoryParam param = (CLoginHistoryParam)self;
            LuaDLL.lua_pushstring(L, param.m_history);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_history on a nil value");
        }
    }

    /// <summary>
    /// CheckString validates slot 2 before it overwrites m_reqPath, and 0 is returned since nothing
    /// is pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_reqPath(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CLoginHistoryParam param = (CLoginHistoryParam)self;
            param.m_reqPath = ToLua.CheckString(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_reqPath on a nil value");
        }
    }

    /// <summary>
    /// Same as the m_reqPath setter, writing m_history.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_history(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CLoginHistoryParam param = (CLoginHistoryParam)self;
            param.m_history = ToLua.CheckString(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_history on a nil value");
        }
    }
}
