/*
 * Binds CGoodEventParam for Lua. Register declares the class with New, __tostring and read/write
 * properties for its two string fields and its CGoods field. Each callback resolves the instance
 * from Lua stack slot 1, and setters read the new value from slot 2. Exceptions go through
 * toluaL_exception, which uses a nil-value message when slot 1 held no object.
 */
using System;
using LuaInterface;
using static Tower.StaticParam;

public class Tower_StaticParam_CGoodEventParamWrap
{
    /// <summary>
    /// The three RegVar keys match the C# field names, each paired with its getter and setter
    /// below.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(CGoodEventParam), typeof(object), null);
        L.RegFunction("New", new LuaCSFunction(_CreateTower_StaticParam_CGoodEventParam));
        L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
        L.RegVar("m_name", new LuaCSFunction(get_m_name), new LuaCSFunction(set_m_name));
        L.RegVar("m_WndId", new LuaCSFunction(get_m_WndId), new LuaCSFunction(set_m_WndId));
        L.RegVar("m_entity", new LuaCSFunction(get_m_entity), new LuaCSFunction(set_m_entity));
        L.EndClass();
    }

    /// <summary>
    /// New only succeeds with zero arguments. The instance starts with both strings and m_entity
    /// null, and 1 is returned for the pushed object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateTower_StaticParam_CGoodEventParam(IntPtr L)
    {
        try
        {
            if (LuaDLL.lua_gettop(L) == 0)
            {
                CGoodEventParam created = new CGoodEventParam();
                ToLua.PushObject(L, created);
                return 1;
            }
            // Reached when any argument is passed, for example New("x").
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CGoodEventParam.New");
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, null);
        }
    }

    /// <summary>
    /// Pushes the instance's ToString text, or nil when slot 1 is not an object, and always returns
    /// one result.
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
    /// The cast rejects a wrapped object of another type with its own message. A nil slot fails on
    /// the field read and reports "attempt to index m_name on a nil value".
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_name(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CGoodEventParam param = (CGoodEventParam)self;
            LuaDLL.lua_pushstring(L, param.m_name);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_name on a nil value");
        }
    }

    /// <summary>
    /// Same pattern as m_name, pushing m_WndId as a string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_WndId(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CGoodEventParam param = (CGoodEventParam)self;
            LuaDLL.lua_pushstring(L, param.m_WndId);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_WndId on a nil value");
        }
    }

    /// <summary>
    /// Unlike the string getters, m_entity is pushed with ToLua.PushObject, so Lua receives a
    /// wrapped object rather than text.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_entity(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CGoodEventParam param = (CGoodEventParam)self;
            ToLua.PushObject(L, param.m_entity);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_entity on a nil value");
        }
    }

    /// <summary>
    /// CheckString validates slot 2 as a string before it is stored, and returning 0 pushes nothing
    /// back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_name(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CGoodEventParam param = (CGoodEventParam)self;
            param.m_name = ToLua.CheckString(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_name on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_WndId(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CGoodEventParam param = (CGoodEventParam)self;
            param.m_WndId = ToLua.CheckString(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_WndId on a nil value");
        }
    }

    /// <summary>
    /// ToLua.CheckObject checks slot 2 against Tower.CGoods before the cast, so a value of another
    /// type raises an error instead of being stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_entity(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CGoodEventParam param = (CGoodEventParam)self;
            param.m_entity = (Tower.CGoods)ToLua.CheckObject(L, 2, typeof(Tower.CGoods));
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_entity on a nil value");
        }
    }
}
