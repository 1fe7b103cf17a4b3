// Stand-in for tolua's ToLua and TypeChecker: moving C# values to and from the Lua stack. Strings,
// numbers and booleans become Lua values; Vector2/3/4, Quaternion and Color become tables of the Lua
// value types that LuaState.Start defines; Lua functions and tables become LuaFunction and LuaTable;
// every other object (enums included) becomes userdata of its class. Wrong arguments throw
// LuaException, which the generated wrappers catch and pass to LuaDLL.toluaL_exception.
using System;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// Moves values between C# and the Lua stack through LuaNative calls and the LuaState that
    /// LuaState.Get finds for a state pointer. Push picks the Lua form by the value's runtime type.
    /// Value types go out as tables of number fields, whose metatable is read from that state's
    /// valueTypeRefs registry references. A table read back counts as one of them only when its
    /// metatable is raw-equal to one of those references. Most Check methods give null for nil and
    /// otherwise throw LuaException with LuaDLL.ArgError's text. TypeChecker compares each
    /// argument's Lua type with a C# type without converting anything.
    /// </summary>
    public static class ToLua
    {
        enum ValueKind { Vector2, Vector3, Vector4, Quaternion, Color }

        public static void Push(IntPtr L, string str)
        {
            LuaNative.PushString(L, str);
        }

        public static void Push(IntPtr L, bool b)
        {
            LuaNative.lua_pushboolean(L, b ? 1 : 0);
        }

        public static void Push(IntPtr L, int n)
        {
            LuaNative.lua_pushinteger(L, n);
        }

        public static void Push(IntPtr L, double d)
        {
            LuaNative.lua_pushnumber(L, d);
        }

        /// <summary>Pushes an engine object (nil when destroyed). Engine objects convert to bool, so they need this overload.</summary>
        public static void Push(IntPtr L, UnityEngine.Object obj)
        {
            Push(L, (object)obj);
        }

        /// <summary>Pushes any value as its Lua form (a destroyed engine object becomes nil).</summary>
        public static void Push(IntPtr L, object obj)
        {
            switch (obj)
            {
                case null:
                    LuaNative.lua_pushnil(L);
                    break;
                case string s:
                    LuaNative.PushString(L, s);
                    break;
                case bool b:
                    LuaNative.lua_pushboolean(L, b ? 1 : 0);
                    break;
                case int or long or short or sbyte or byte or ushort or uint or char:
                    LuaNative.lua_pushinteger(L, Convert.ToInt64(obj));
                    break;
                case float or double or decimal or ulong:
                    LuaNative.lua_pushnumber(L, Convert.ToDouble(obj));
                    break;
                case LuaBaseRef r:
                    r.PushValue(L);
                    break;
                case Vector2 v:
                    PushValue(L, ValueKind.Vector2, "x", v.x, "y", v.y);
                    break;
                case Vector3 v:
                    PushValue(L, ValueKind.Vector3, "x", v.x, "y", v.y, "z", v.z);
                    break;
                case Vector4 v:
                    PushValue(L, ValueKind.Vector4, "x", v.x, "y", v.y, "z", v.z, "w", v.w);
                    break;
                case Quaternion q:
                    PushValue(L, ValueKind.Quaternion, "x", q.x, "y", q.y, "z", q.z, "w", q.w);
                    break;
                case Color c:
                    PushValue(L, ValueKind.Color, "r", c.r, "g", c.g, "b", c.b, "a", c.a);
                    break;
                case UnityEngine.Object o when o == null:
                    LuaNative.lua_pushnil(L);
                    break;
                default:
                    LuaState.Get(L).PushUserObject(obj);
                    break;
            }
        }

        public static void PushObject(IntPtr L, object obj)
        {
            Push(L, obj);
        }

        /// <summary>The C# object of the userdata at stackPos; null for nil or any other Lua value.</summary>
        public static object ToObject(IntPtr L, int stackPos)
        {
            return LuaState.Get(L).ToUserObject(stackPos);
        }

        /// <summary>Any Lua value as C#: null, bool, double, string, a value type, LuaTable, LuaFunction or the userdata's object.</summary>
        public static object ToVarObject(IntPtr L, int stackPos)
        {
            switch ((LuaTypes)LuaNative.lua_type(L, stackPos))
            {
                case LuaTypes.LUA_TBOOLEAN:
                    return LuaNative.lua_toboolean(L, stackPos) != 0;
                case LuaTypes.LUA_TNUMBER:
                    return LuaDLL.lua_tonumber(L, stackPos);
                case LuaTypes.LUA_TSTRING:
                    return LuaNative.ToString(L, stackPos);
                case LuaTypes.LUA_TTABLE:
                    {
                        int kind = GetValueKind(L, stackPos);
                        return kind >= 0 ? ToValue(L, stackPos, (ValueKind)kind) : LuaState.Get(L).GetRef(stackPos);
                    }
                case LuaTypes.LUA_TFUNCTION:
                    return LuaState.Get(L).GetRef(stackPos);
                case LuaTypes.LUA_TUSERDATA:
                    return ToObject(L, stackPos);
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return LuaNative.lua_touserdata(L, stackPos);
                default:
                    return null;
            }
        }

        /// <summary>count values from stackPos on, as ToVarObject reads them.</summary>
        public static object[] ToParamsObject(IntPtr L, int stackPos, int count)
        {
            object[] list = new object[Math.Max(count, 0)];

            for (int i = 0; i < list.Length; i++)
            {
                list[i] = ToVarObject(L, stackPos + i);
            }

            return list;
        }

        /// <summary>The argument at stackPos as type t (nil gives null); throws LuaException for any other value.</summary>
        public static object CheckObject(IntPtr L, int stackPos, Type t)
        {
            LuaTypes luaType = (LuaTypes)LuaNative.lua_type(L, stackPos);

            if (luaType == LuaTypes.LUA_TNIL || luaType == LuaTypes.LUA_TNONE)
            {
                return null;
            }

            if (luaType == LuaTypes.LUA_TNUMBER && t.IsEnum)
            {
                return Enum.ToObject(t, (long)LuaDLL.lua_tonumber(L, stackPos));
            }

            object obj = ToVarObject(L, stackPos);

            if (obj != null && t.IsInstanceOfType(obj))
            {
                return obj;
            }

            if (obj is double && t.IsPrimitive && t != typeof(bool))
            {
                return Convert.ChangeType(obj, t);
            }

            throw new LuaException(LuaDLL.ArgError(L, stackPos, LuaMisc.GetTypeName(t)));
        }

        /// <summary>CheckObject for engine objects: a destroyed one reads as null.</summary>
        public static object CheckUnityObject(IntPtr L, int stackPos, Type t)
        {
            object obj = CheckObject(L, stackPos, t);
            return obj is UnityEngine.Object o && o == null ? null : obj;
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int top = LuaNative.lua_gettop(L);

            if (top != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", top));
            }
        }

        /// <summary>A string (numbers are turned into text) or null for nil; throws LuaException for other values.</summary>
        public static string CheckString(IntPtr L, int stackPos)
        {
            LuaTypes luaType = (LuaTypes)LuaNative.lua_type(L, stackPos);

            if (luaType == LuaTypes.LUA_TNIL)
            {
                return null;
            }

            if (luaType != LuaTypes.LUA_TSTRING && luaType != LuaTypes.LUA_TNUMBER)
            {
                throw new LuaException(LuaDLL.ArgError(L, stackPos, "string"));
            }

            return LuaNative.ToString(L, stackPos);
        }

        /// <summary>The string at stackPos, or null when it holds no string or number.</summary>
        public static string ToString(IntPtr L, int stackPos)
        {
            return LuaNative.ToString(L, stackPos);
        }

        /// <summary>The raw bytes of the Lua string at stackPos, null for nil; throws LuaException for other values.</summary>
        public static byte[] CheckByteBuffer(IntPtr L, int stackPos)
        {
            LuaTypes luaType = (LuaTypes)LuaNative.lua_type(L, stackPos);

            if (luaType == LuaTypes.LUA_TNIL)
            {
                return null;
            }

            if (luaType != LuaTypes.LUA_TSTRING)
            {
                throw new LuaException(LuaDLL.ArgError(L, stackPos, "string"));
            }

            UIntPtr len;
            IntPtr p = LuaNative.lua_tolstring(L, stackPos, out len);
            byte[] buffer = new byte[(int)len];
            System.Runtime.InteropServices.Marshal.Copy(p, buffer, 0, buffer.Length);
            return buffer;
        }

        /// <summary>The Lua function at stackPos as a LuaFunction, null for nil.</summary>
        public static LuaFunction ToLuaFunction(IntPtr L, int stackPos)
        {
            LuaTypes luaType = (LuaTypes)LuaNative.lua_type(L, stackPos);

            if (luaType == LuaTypes.LUA_TNIL || luaType == LuaTypes.LUA_TNONE)
            {
                return null;
            }

            return LuaState.Get(L).GetRef(stackPos) as LuaFunction;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos)
        {
            LuaTypes luaType = (LuaTypes)LuaNative.lua_type(L, stackPos);

            if (luaType != LuaTypes.LUA_TFUNCTION && luaType != LuaTypes.LUA_TNIL && luaType != LuaTypes.LUA_TNONE)
            {
                throw new LuaException(LuaDLL.ArgError(L, stackPos, "function"));
            }

            return ToLuaFunction(L, stackPos);
        }

        public static T[] CheckNumberArray<T>(IntPtr L, int stackPos)
        {
            return CheckArray<T>(L, stackPos, "number", v => v is double ? (T)Convert.ChangeType(v, typeof(T)) : throw new InvalidCastException());
        }

        public static string[] CheckStringArray(IntPtr L, int stackPos)
        {
            return CheckArray<string>(L, stackPos, "string", v => v == null || v is string ? (string)v : throw new InvalidCastException());
        }

        public static T[] CheckObjectArray<T>(IntPtr L, int stackPos)
        {
            return CheckArray<T>(L, stackPos, LuaMisc.GetTypeName(typeof(T)), v => (T)v);
        }

        /// <summary>A Lua array table (or userdata holding a T[]) as T[]; nil gives null.</summary>
        static T[] CheckArray<T>(IntPtr L, int stackPos, string elementName, Func<object, T> convert)
        {
            LuaTypes luaType = (LuaTypes)LuaNative.lua_type(L, stackPos);

            if (luaType == LuaTypes.LUA_TNIL || luaType == LuaTypes.LUA_TNONE)
            {
                return null;
            }

            if (luaType == LuaTypes.LUA_TUSERDATA && ToObject(L, stackPos) is T[] array)
            {
                return array;
            }

            if (luaType != LuaTypes.LUA_TTABLE)
            {
                throw new LuaException(LuaDLL.ArgError(L, stackPos, elementName + "[]"));
            }

            stackPos = LuaNative.lua_absindex(L, stackPos);
            T[] list = new T[(int)LuaNative.lua_rawlen(L, stackPos)];

            for (int i = 0; i < list.Length; i++)
            {
                LuaNative.lua_rawgeti(L, stackPos, i + 1);

                try
                {
                    list[i] = convert(ToVarObject(L, -1));
                }
                catch (InvalidCastException)
                {
                    throw new LuaException(LuaDLL.ArgError(L, stackPos, elementName + "[]"));
                }
                finally
                {
                    LuaNative.lua_pop(L, 1);
                }
            }

            return list;
        }

        public static Vector2 ToVector2(IntPtr L, int stackPos)
        {
            return (Vector2)ToValue(L, stackPos, ValueKind.Vector2);
        }

        public static Vector3 ToVector3(IntPtr L, int stackPos)
        {
            return (Vector3)ToValue(L, stackPos, ValueKind.Vector3);
        }

        public static Quaternion ToQuaternion(IntPtr L, int stackPos)
        {
            return (Quaternion)ToValue(L, stackPos, ValueKind.Quaternion);
        }

        public static Color ToColor(IntPtr L, int stackPos)
        {
            return (Color)ToValue(L, stackPos, ValueKind.Color);
        }

        /// <summary>Pushes a table of the Lua value type kind, with the given field names and values.</summary>
        static void PushValue(IntPtr L, ValueKind kind, params object[] fields)
        {
            LuaNative.lua_createtable(L, 0, fields.Length / 2);

            for (int i = 0; i < fields.Length; i += 2)
            {
                LuaNative.lua_pushnumber(L, (float)fields[i + 1]);
                LuaNative.lua_setfield(L, -2, (string)fields[i]);
            }

            int[] refs = LuaState.Get(L).valueTypeRefs;

            if ((int)kind < refs.Length)
            {
                LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, refs[(int)kind]);
                LuaNative.lua_setmetatable(L, -2);
            }
        }

        /// <summary>The value type kind of the table at stackPos by its metatable, or -1.</summary>
        static int GetValueKind(IntPtr L, int stackPos)
        {
            int[] refs = LuaState.Get(L).valueTypeRefs;

            if (refs.Length == 0 || LuaNative.lua_getmetatable(L, stackPos) == 0)
            {
                return -1;
            }

            int kind = -1;

            for (int i = 0; i < refs.Length && kind < 0; i++)
            {
                LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, refs[i]);

                if (LuaNative.lua_rawequal(L, -1, -2) != 0)
                {
                    kind = i;
                }

                LuaNative.lua_pop(L, 1);
            }

            LuaNative.lua_pop(L, 1);
            return kind;
        }

        /// <summary>Reads a value type from a table with its fields (missing ones are 0) or from userdata holding one.</summary>
        static object ToValue(IntPtr L, int stackPos, ValueKind kind)
        {
            if (LuaNative.lua_type(L, stackPos) == (int)LuaTypes.LUA_TUSERDATA)
            {
                object boxed = ToObject(L, stackPos);

                if (boxed != null && boxed.GetType().Name == kind.ToString())
                {
                    return boxed;
                }
            }

            if (LuaNative.lua_type(L, stackPos) != (int)LuaTypes.LUA_TTABLE)
            {
                throw new LuaException(LuaDLL.ArgError(L, stackPos, kind.ToString()));
            }

            switch (kind)
            {
                case ValueKind.Vector2:
                    return new Vector2(Field(L, stackPos, "x"), Field(L, stackPos, "y"));
                case ValueKind.Vector3:
                    return new Vector3(Field(L, stackPos, "x"), Field(L, stackPos, "y"), Field(L, stackPos, "z"));
                case ValueKind.Vector4:
                    return new Vector4(Field(L, stackPos, "x"), Field(L, stackPos, "y"), Field(L, stackPos, "z"), Field(L, stackPos, "w"));
                case ValueKind.Quaternion:
                    return new Quaternion(Field(L, stackPos, "x"), Field(L, stackPos, "y"), Field(L, stackPos, "z"), Field(L, stackPos, "w"));
                default:
                    return new Color(Field(L, stackPos, "r"), Field(L, stackPos, "g"), Field(L, stackPos, "b"), Field(L, stackPos, "a"));
            }
        }

        static float Field(IntPtr L, int stackPos, string name)
        {
            stackPos = LuaNative.lua_absindex(L, stackPos);
            LuaNative.PushString(L, name);
            LuaNative.lua_rawget(L, stackPos);
            float value = (float)LuaDLL.lua_tonumber(L, -1);
            LuaNative.lua_pop(L, 1);
            return value;
        }

        /// <summary>The Lua value type kind that type t maps to, or -1.</summary>
        internal static int KindOf(Type t)
        {
            return t == typeof(Vector2) ? 0 : t == typeof(Vector3) ? 1 : t == typeof(Vector4) ? 2 : t == typeof(Quaternion) ? 3 : t == typeof(Color) ? 4 : -1;
        }

        internal static bool IsValueTable(IntPtr L, int stackPos, Type t)
        {
            int kind = GetValueKind(L, stackPos);
            return kind == KindOf(t) || (kind < 0 && KindOf(t) >= 0);
        }
    }

    /// <summary>Checks argument types for overload selection in the generated wrappers.</summary>
    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, types[i], begin + i))
                {
                    return false;
                }
            }

            return true;
        }

        static bool CheckType(IntPtr L, Type t, int pos)
        {
            if (t == typeof(object))
            {
                return true;
            }

            switch ((LuaTypes)LuaNative.lua_type(L, pos))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
                case LuaTypes.LUA_TNUMBER:
                    return (t.IsPrimitive && t != typeof(bool)) || t.IsEnum;
                case LuaTypes.LUA_TSTRING:
                    return t == typeof(string);
                case LuaTypes.LUA_TBOOLEAN:
                    return t == typeof(bool);
                case LuaTypes.LUA_TFUNCTION:
                    return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                case LuaTypes.LUA_TTABLE:
                    return t == typeof(LuaTable) || t.IsArray || ToLua.IsValueTable(L, pos, t);
                case LuaTypes.LUA_TUSERDATA:
                    object obj = ToLua.ToObject(L, pos);
                    return obj == null || t.IsInstanceOfType(obj);
                default:
                    return false;
            }
        }
    }
}
