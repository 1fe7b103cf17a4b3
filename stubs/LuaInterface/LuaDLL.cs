// Stand-in for tolua's LuaDLL: the raw Lua calls the generated wrappers make, on the Lua 5.4 library
// that the KeraLua package ships (liblua54). Errors found in C# are recorded, never raised here:
// raising a Lua error (a longjmp) across C# frames breaks .NET, so the trampoline that LuaState
// registers hands the recorded error back to Lua once the wrapped function has returned.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    /// <summary>The Lua 5.4 C API entries this stand-in uses (liblua54 from KeraLua).</summary>
    internal static unsafe class LuaNative
    {
        const string Lib = "lua54";

        public const int LUA_RIDX_MAINTHREAD = 1;
        public const int LUA_RIDX_GLOBALS = 2;
        public const int LUA_MULTRET = -1;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int NativeFunction(IntPtr L);

        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gettop(IntPtr L);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_absindex(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rotate(IntPtr L, int idx, int n);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_type(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_typename(IntPtr L, int tp);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern double lua_tonumberx(IntPtr L, int idx, out int isnum);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern long lua_tointegerx(IntPtr L, int idx, out int isnum);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_toboolean(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern ulong lua_rawlen(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawequal(IntPtr L, int idx1, int idx2);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_pushlstring(IntPtr L, byte* s, UIntPtr len);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushboolean(IntPtr L, int b);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_getglobal(IntPtr L, string name);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_getfield(IntPtr L, int idx, string k);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawget(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawgeti(IntPtr L, int idx, long n);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_getmetatable(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_setglobal(IntPtr L, string name);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_setfield(IntPtr L, int idx, string k);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawseti(IntPtr L, int idx, long n);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_unref(IntPtr L, int t, int r);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, string name, string mode);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_traceback(IntPtr L, IntPtr L1, string msg, int level);
        [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_where(IntPtr L, int lvl);

        public static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
        public static void lua_remove(IntPtr L, int idx) { lua_rotate(L, idx, -1); lua_settop(L, -2); }
        public static void lua_insert(IntPtr L, int idx) { lua_rotate(L, idx, 1); }
        public static void lua_newtable(IntPtr L) { lua_createtable(L, 0, 0); }
        public static void lua_pushglobaltable(IntPtr L) { lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, LUA_RIDX_GLOBALS); }
        public static int lua_upvalueindex(int i) { return LuaIndexes.LUA_REGISTRYINDEX - i; }

        public static void PushString(IntPtr L, string s)
        {
            if (s == null)
            {
                lua_pushnil(L);
                return;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(s);

            fixed (byte* p = bytes)
            {
                lua_pushlstring(L, p, (UIntPtr)bytes.Length);
            }
        }

        /// <summary>The string (or number, as text) at idx; null for other values.</summary>
        public static string ToString(IntPtr L, int idx)
        {
            int t = lua_type(L, idx);

            if (t != (int)LuaTypes.LUA_TSTRING && t != (int)LuaTypes.LUA_TNUMBER)
            {
                return null;
            }

            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            return p == IntPtr.Zero ? null : Encoding.UTF8.GetString((byte*)p, (int)len);
        }

        public static string TypeName(IntPtr L, int idx)
        {
            return Marshal.PtrToStringAnsi(lua_typename(L, lua_type(L, idx)));
        }
    }

    public static class LuaDLL
    {
        /// <summary>The error a wrapped C# function recorded; the trampoline raises it after the function returns.</summary>
        [ThreadStatic] internal static string pendingError;

        public static int lua_gettop(IntPtr L)
        {
            return LuaNative.lua_gettop(L);
        }

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            return (LuaTypes)LuaNative.lua_type(L, index);
        }

        public static void lua_pushnil(IntPtr L)
        {
            LuaNative.lua_pushnil(L);
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            LuaNative.PushString(L, str);
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            LuaNative.lua_pushboolean(L, value ? 1 : 0);
        }

        public static void lua_pushnumber(IntPtr L, double number)
        {
            LuaNative.lua_pushnumber(L, number);
        }

        public static void lua_pushinteger(IntPtr L, long n)
        {
            LuaNative.lua_pushinteger(L, n);
        }

        /// <summary>Pushes the first size bytes of str as a Lua string (raw bytes, no text encoding).</summary>
        public static unsafe void lua_pushlstring(IntPtr L, byte[] str, int size)
        {
            fixed (byte* p = str)
            {
                LuaNative.lua_pushlstring(L, p, (UIntPtr)size);
            }
        }

        /// <summary>The number at index, 0 when the value is not a number (lua_tonumberx with no flag).</summary>
        public static double lua_tonumber(IntPtr L, int idx)
        {
            int isnum;
            return LuaNative.lua_tonumberx(L, idx, out isnum);
        }

        public static bool lua_toboolean(IntPtr L, int idx)
        {
            return LuaNative.lua_toboolean(L, idx) != 0;
        }

        /// <summary>The number at stackPos; throws LuaException (caught by the wrapper) when it is not one.</summary>
        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            int isnum;
            double d = LuaNative.lua_tonumberx(L, stackPos, out isnum);

            if (isnum == 0)
            {
                throw new LuaException(ArgError(L, stackPos, "number"));
            }

            return d;
        }

        /// <summary>The boolean at stackPos; throws LuaException (caught by the wrapper) when it is not one.</summary>
        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            if (LuaNative.lua_type(L, stackPos) != (int)LuaTypes.LUA_TBOOLEAN)
            {
                throw new LuaException(ArgError(L, stackPos, "boolean"));
            }

            return LuaNative.lua_toboolean(L, stackPos) != 0;
        }

        /// <summary>Records msg as the error of the running wrapped function and returns 0; the trampoline raises it.</summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            pendingError = Where(L) + message;
            return 0;
        }

        /// <summary>Records the exception (or msg in its place) as the error of the running wrapped function; returns 0.</summary>
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            pendingError = Where(L) + (msg ?? (e is LuaException ? e.Message : e.GetType().Name + ": " + e.Message));
            return 0;
        }

        // The C libraries tolua links in (protoc-gen-lua's pb, struct, lpeg, cjson) are not available:
        // each opener registers an empty module and leaves it on the stack, as a luaopen_ function does.

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_pb(IntPtr L)
        {
            return OpenEmptyModule(L, "pb");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_struct(IntPtr L)
        {
            return OpenEmptyModule(L, "struct");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_lpeg(IntPtr L)
        {
            return OpenEmptyModule(L, "lpeg");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_cjson(IntPtr L)
        {
            LuaNative.lua_newtable(L);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int luaopen_cjson_safe(IntPtr L)
        {
            LuaNative.lua_newtable(L);
            return 1;
        }

        /// <summary>Makes an empty table the global and the package.loaded entry called name; leaves it on the stack.</summary>
        static int OpenEmptyModule(IntPtr L, string name)
        {
            LuaNative.lua_newtable(L);
            LuaNative.lua_pushvalue(L, -1);
            LuaNative.lua_setglobal(L, name);
            LuaNative.lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
            LuaNative.lua_pushvalue(L, -2);
            LuaNative.lua_setfield(L, -2, name);
            LuaNative.lua_pop(L, 1);
            return 1;
        }

        internal static string ArgError(IntPtr L, int stackPos, string expected)
        {
            string got = LuaNative.lua_type(L, stackPos) == (int)LuaTypes.LUA_TNONE ? "no value" : LuaNative.TypeName(L, stackPos);
            return string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, expected, got);
        }

        /// <summary>"chunk:line: " of the Lua code that called the running C# function (level 1 is the Lua function around it), or "".</summary>
        static string Where(IntPtr L)
        {
            LuaNative.luaL_where(L, 2);
            string where = LuaNative.ToString(L, -1);
            LuaNative.lua_pop(L, 1);
            return where ?? string.Empty;
        }
    }
}
