/*
 * Exposes CEntitySelectParam to Lua scripts through the tolua binding layer. Register must be run
 * against a LuaState to declare the class with a New constructor, a __tostring metamethod and a
 * read/write property for each public field, each backed by a static callback below. Every
 * callback takes its target object from Lua stack slot 1, setters take the new value from slot 2,
 * and the int each returns tells Lua how many results it pushed. Exceptions are caught inside each
 * callback and passed to toluaL_exception, so they reach the script as Lua errors.
 */
using System;
using LuaInterface;
using static Tower.StaticParam;

public class Tower_StaticParam_CEntitySelectParamWrap
{
    /// <summary>
    /// Registration calls must sit between BeginClass and EndClass. The string given to RegVar is
    /// the key Lua code indexes, and each one pairs a getter that pushes the field with a setter
    /// that writes it. Object is given as the base type.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(CEntitySelectParam), typeof(object), null);
        L.RegFunction("New", new LuaCSFunction(_CreateTower_StaticParam_CEntitySelectParam));
        L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
        L.RegVar("m_targetId", new LuaCSFunction(get_m_targetId), new LuaCSFunction(set_m_targetId));
        L.RegVar("entType", new LuaCSFunction(get_entType), new LuaCSFunction(set_entType));
        L.RegVar("hp", new LuaCSFunction(get_hp), new LuaCSFunction(set_hp));
        L.RegVar("maxhp", new LuaCSFunction(get_maxhp), new LuaCSFunction(set_maxhp));
        L.RegVar("name", new LuaCSFunction(get_name), new LuaCSFunction(set_name));
        L.RegVar("job", new LuaCSFunction(get_job), new LuaCSFunction(set_job));
        L.RegVar("head_atlas", new LuaCSFunction(get_head_atlas), new LuaCSFunction(set_head_atlas));
        L.RegVar("head", new LuaCSFunction(get_head), new LuaCSFunction(set_head));
        L.RegVar("bloodnum", new LuaCSFunction(get_bloodnum), new LuaCSFunction(set_bloodnum));
        L.RegVar("level", new LuaCSFunction(get_level), new LuaCSFunction(set_level));
        L.EndClass();
    }

    /// <summary>
    /// Backs Lua's New. It accepts only an empty argument list and pushes a fresh instance whose
    /// ints are 0 and strings null, returning 1 for that single result. A call such as New(5) gets
    /// the ctor error instead.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateTower_StaticParam_CEntitySelectParam(IntPtr L)
    {
        try
        {
            // lua_gettop gives the number of arguments on the stack, so zero is the only accepted
            // form.
            if (LuaDLL.lua_gettop(L) == 0)
            {
                CEntitySelectParam created = new CEntitySelectParam();
                ToLua.PushObject(L, created);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CEntitySelectParam.New");
        }
        catch (Exception ex)
        {
            // Failures while constructing or pushing the object go to Lua with no custom message.
            return LuaDLL.toluaL_exception(L, ex, null);
        }
    }

    /// <summary>
    /// Lua's tostring on a wrapped instance ends up here. It pushes the object's ToString text, or
    /// nil when slot 1 holds no object, and returns 1 for that one value.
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
    /// Every getter below follows this pattern. Slot 1 is cast to CEntitySelectParam, so a wrapped
    /// object of another type throws InvalidCastException. A nil slot casts to null, and the field
    /// read then throws NullReferenceException. In the catch, self chooses the message: a null self
    /// gives "attempt to index m_targetId on a nil value", and otherwise the exception's own
    /// message is used.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_m_targetId(IntPtr L)
    {
        // Declared outside the try so that the catch can test it.
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            LuaDLL.lua_pushinteger(L, param.m_targetId);
            // Returning 1 tells Lua that exactly one value, the field, was pushed.
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_targetId on a nil value");
        }
    }

    /// <summary>
    /// Same steps as m_targetId, pushing entType as a Lua integer. The nil-instance message names
    /// entType.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_entType(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            LuaDLL.lua_pushinteger(L, param.entType);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index entType on a nil value");
        }
    }

    /// <summary>
    /// Pushes hp as an integer. No relation to maxhp is checked here or in the setters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_hp(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            LuaDLL.lua_pushinteger(L, param.hp);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index hp on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_maxhp(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            LuaDLL.lua_pushinteger(L, param.maxhp);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index maxhp on a nil value");
        }
    }

    /// <summary>
    /// String fields are pushed with lua_pushstring rather than lua_pushinteger. The slot-1 and
    /// error handling match the integer getters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_name(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            LuaDLL.lua_pushstring(L, param.name);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index name on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_job(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            LuaDLL.lua_pushinteger(L, param.job);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index job on a nil value");
        }
    }

    /// <summary>
    /// Reads head_atlas as a string, like name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_head_atlas(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            LuaDLL.lua_pushstring(L, param.head_atlas);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index head_atlas on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_head(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            LuaDLL.lua_pushstring(L, param.head);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index head on a nil value");
        }
    }

    /// <summary>
    /// bloodnum is declared Int32, which is the same type as int, so it uses the same integer push.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_bloodnum(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            LuaDLL.lua_pushinteger(L, param.bloodnum);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index bloodnum on a nil value");
        }
    }

    /// <summary>
    /// Final getter, with the same pattern; the level field is also Int32.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_level(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            LuaDLL.lua_pushinteger(L, param.level);
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index level on a nil value");
        }
    }

    /// <summary>
    /// Every setter below follows this pattern. Slot 1 is the instance and slot 2 the new value.
    /// luaL_checknumber raises a Lua error when slot 2 is not a number. Its double result is cast
    /// to int, which truncates toward zero, so 3.9 stores 3 and -2.5 stores -2. Returning 0 means
    /// nothing is pushed back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_m_targetId(IntPtr L)
    {
        object self = null;
        try
        {
            // The instance is resolved before slot 2 is read, so a nil instance fails on the field
            // write and gets the nil-value message.
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            param.m_targetId = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index m_targetId on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_entType(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            param.entType = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index entType on a nil value");
        }
    }

    /// <summary>
    /// Stores hp with the same truncating cast. maxhp is not consulted, so hp can be set above it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_hp(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            param.hp = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index hp on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_maxhp(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            param.maxhp = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index maxhp on a nil value");
        }
    }

    /// <summary>
    /// ToLua.CheckString validates slot 2 as a string before it replaces name; the previous value
    /// is simply overwritten.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_name(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            param.name = ToLua.CheckString(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index name on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_job(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            param.job = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index job on a nil value");
        }
    }

    /// <summary>
    /// Writes head_atlas through CheckString, like name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_head_atlas(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            param.head_atlas = ToLua.CheckString(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index head_atlas on a nil value");
        }
    }

    /// <summary>
    /// Writes head through CheckString. It is independent of head_atlas and neither is checked
    /// against the other.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_head(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            param.head = ToLua.CheckString(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index head on a nil value");
        }
    }

    /// <summary>
    /// Stores into the Int32 bloodnum with the same truncating int cast used for the int fields.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_bloodnum(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            param.bloodnum = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index bloodnum on a nil value");
        }
    }

    /// <summary>
    /// Last setter. level takes the truncated number from slot 2 like the others.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_level(IntPtr L)
    {
        object self = null;
        try
        {
            self = ToLua.ToObject(L, 1);
            CEntitySelectParam param = (CEntitySelectParam)self;
            param.level = (int)LuaDLL.luaL_checknumber(L, 2);
            return 0;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex, self != null ? ex.Message : "attempt to index level on a nil value");
        }
    }
}
