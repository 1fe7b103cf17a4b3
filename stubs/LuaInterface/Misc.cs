// Stand-in for the small types of tolua's runtime (namespace LuaInterface): the C function delegate,
// the two attributes, the Lua enums and indexes, LuaException, LuaMisc, Debugger and LuaFileUtils.
using System;
using System.Text;

namespace LuaInterface
{
    /// <summary>A C# function that Lua calls: it reads its arguments from the stack and returns the number of results it pushed.</summary>
    public delegate int LuaCSFunction(IntPtr luaState);

    /// <summary>Marks a static method as a callback from native code (needed by AOT on devices; only a marker here).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>Marks a member that the binding generator leaves out of Lua.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NoToLuaAttribute : Attribute
    {
    }

    /// <summary>Lua value types, as lua_type reports them.</summary>
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    /// <summary>Options of lua_gc.</summary>
    public enum LuaGCOptions
    {
        LUA_GCCOUNT = 3,
    }

    /// <summary>Pseudo indexes. Lua 5.4's registry index is -LUAI_MAXSTACK - 1000.</summary>
    public static class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = -1001000;
    }

    /// <summary>An error raised by a Lua call or by a wrong argument to a wrapped function.</summary>
    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg) { }
    }

    public static class LuaMisc
    {
        /// <summary>The C#-style name of a type: namespaces, generic arguments and array ranks spelled out.</summary>
        public static string GetTypeName(Type t)
        {
            if (t.IsArray)
            {
                return GetTypeName(t.GetElementType()) + "[" + new string(',', t.GetArrayRank() - 1) + "]";
            }

            string name = (t.FullName ?? t.Name).Replace('+', '.');

            if (t.IsGenericType)
            {
                int tick = name.IndexOf('`');
                StringBuilder sb = new StringBuilder(tick < 0 ? name : name.Substring(0, tick));
                sb.Append('<');
                Type[] args = t.GetGenericArguments();

                for (int i = 0; i < args.Length; i++)
                {
                    if (i > 0) sb.Append(", ");
                    sb.Append(GetTypeName(args[i]));
                }

                sb.Append('>');
                return sb.ToString();
            }

            return name;
        }
    }

    /// <summary>tolua's logger; it writes through the engine's Debug.</summary>
    public static class Debugger
    {
        public static void Log(string msg)
        {
            UnityEngine.Debug.Log(msg);
        }

        public static void LogWarning(string msg)
        {
            UnityEngine.Debug.LogWarning(msg);
        }

        public static void LogError(string msg)
        {
            UnityEngine.Debug.LogError(msg);
        }
    }

    /// <summary>
    /// The file loader that LuaState.DoFile and Lua's require read through. The game replaces Instance
    /// with its own loader; this default one finds no file.
    /// </summary>
    public class LuaFileUtils
    {
        public static LuaFileUtils Instance { get; set; } = new LuaFileUtils();

        /// <summary>The bytes of a Lua file such as "main.lua" or "ui/login.lua", or null when there is none.</summary>
        public virtual byte[] ReadFile(string fileName)
        {
            return null;
        }
    }
}
