// Stand-in for tolua's LuaBaseRef, LuaFunction, LuaTable and LuaDelegate: C# handles on Lua values
// held in the registry. One Lua value has one handle object while it is referenced (so the same Lua
// function given twice is the same LuaFunction); AddRef/Dispose count its users.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        protected LuaState luaState;
        protected int reference;
        int refCount = 1;

        internal LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        internal void AddRef()
        {
            refCount++;
        }

        internal void PushValue(IntPtr L)
        {
            LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, reference);
        }

        public LuaState GetLuaState()
        {
            return luaState;
        }

        /// <summary>Drops one user; the Lua value is released when the last one is gone.</summary>
        public virtual void Dispose()
        {
            if (refCount > 0 && --refCount == 0)
            {
                luaState.ReleaseRef(reference);
            }
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        /// <summary>Stack tops saved by BeginPCall, one per call in progress (calls may nest).</summary>
        readonly Stack<int> oldTops = new Stack<int>();
        int argCount;
        int stackPos;

        internal LuaFunction(int reference, LuaState state) : base(reference, state)
        {
        }

        IntPtr L
        {
            get { return luaState.L; }
        }

        /// <summary>Starts a call: pushes the error handler and the function; arguments follow with Push.</summary>
        public void BeginPCall()
        {
            if (L == IntPtr.Zero)
            {
                throw new LuaException("the LuaState of this function is disposed");
            }

            oldTops.Push(LuaNative.lua_gettop(L));
            luaState.PushTraceback();
            PushValue(L);
            argCount = 0;
        }

        public void Push(object obj)
        {
            ToLua.Push(L, obj);
            argCount++;
        }

        /// <summary>Engine objects convert to bool, so they need their own overload.</summary>
        public void Push(UnityEngine.Object obj)
        {
            ToLua.Push(L, (object)obj);
            argCount++;
        }

        public void Push(string str)
        {
            ToLua.Push(L, str);
            argCount++;
        }

        public void Push(bool b)
        {
            ToLua.Push(L, b);
            argCount++;
        }

        public void Push(int n)
        {
            ToLua.Push(L, n);
            argCount++;
        }

        public void Push(double d)
        {
            ToLua.Push(L, d);
            argCount++;
        }

        public void PushObject(object obj)
        {
            Push(obj);
        }

        public void PushArgs(object[] args)
        {
            if (args == null)
            {
                return;
            }

            for (int i = 0; i < args.Length; i++)
            {
                Push(args[i]);
            }
        }

        /// <summary>Runs the call; the results are then read in order with the Check methods. A Lua error throws LuaException.</summary>
        public void PCall()
        {
            int oldTop = oldTops.Peek();
            int args = argCount;
            argCount = 0;

            if (LuaNative.lua_pcallk(L, args, LuaNative.LUA_MULTRET, oldTop + 1, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                string error = LuaNative.ToString(L, -1) ?? "error object is not a string";
                LuaNative.lua_settop(L, oldTop);
                oldTops.Pop();
                throw new LuaException(error);
            }

            stackPos = oldTop + 2;
        }

        /// <summary>Ends the call: drops its results.</summary>
        public void EndPCall()
        {
            if (oldTops.Count > 0)
            {
                LuaNative.lua_settop(L, oldTops.Pop());
            }
        }

        public double CheckNumber()
        {
            return LuaDLL.luaL_checknumber(L, NextResult());
        }

        public bool CheckBoolean()
        {
            return LuaDLL.luaL_checkboolean(L, NextResult());
        }

        public object CheckObject(Type t)
        {
            return ToLua.CheckObject(L, NextResult(), t);
        }

        public Vector3 CheckVector3()
        {
            return ToLua.ToVector3(L, NextResult());
        }

        /// <summary>The next result as any C# value (see ToLua.ToVarObject).</summary>
        public object CheckVariant()
        {
            return ToLua.ToVarObject(L, NextResult());
        }

        public void Call()
        {
            BeginPCall();
            PCall();
            EndPCall();
        }

        public void Call<T1>(T1 arg1)
        {
            BeginPCall();
            Push((object)arg1);
            PCall();
            EndPCall();
        }

        /// <summary>Calls the function with args and drops whatever it returns (no result objects are made).</summary>
        public void NoGCVoidLuaFuncCall(params object[] args)
        {
            BeginPCall();
            PushArgs(args);
            PCall();
            EndPCall();
        }

        int NextResult()
        {
            if (oldTops.Count == 0 || stackPos > LuaNative.lua_gettop(L))
            {
                throw new LuaException("no result left to read: read results between PCall and EndPCall");
            }

            return stackPos++;
        }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(int reference, LuaState state) : base(reference, state)
        {
        }

        /// <summary>The length of the array part (#t without metamethods).</summary>
        public int Length
        {
            get
            {
                IntPtr L = luaState.L;
                PushValue(L);
                int n = (int)LuaNative.lua_rawlen(L, -1);
                LuaNative.lua_pop(L, 1);
                return n;
            }
        }

        /// <summary>t[1..#t], each as ToLua.ToVarObject reads it.</summary>
        public object[] ToArray()
        {
            IntPtr L = luaState.L;
            PushValue(L);
            object[] list = new object[(int)LuaNative.lua_rawlen(L, -1)];

            for (int i = 0; i < list.Length; i++)
            {
                LuaNative.lua_rawgeti(L, -1, i + 1);
                list[i] = ToLua.ToVarObject(L, -1);
                LuaNative.lua_pop(L, 1);
            }

            LuaNative.lua_pop(L, 1);
            return list;
        }

        /// <summary>The function stored under name, or null.</summary>
        public LuaFunction GetLuaFunction(string name)
        {
            IntPtr L = luaState.L;
            int top = LuaNative.lua_gettop(L);
            PushValue(L);
            luaState.GetField(-1, name);
            LuaFunction func = LuaNative.lua_type(L, -1) == (int)LuaTypes.LUA_TFUNCTION ? (LuaFunction)luaState.GetRef(-1) : null;
            LuaNative.lua_settop(L, top);
            return func;
        }
    }

    /// <summary>A registry reference to any other Lua value (a coroutine, for LuaCoroutine).</summary>
    internal class LuaValueRef : LuaBaseRef
    {
        internal LuaValueRef(int reference, LuaState state) : base(reference, state)
        {
        }
    }

    /// <summary>The target of a delegate built by DelegateFactory: the Lua function it calls.</summary>
    public class LuaDelegate
    {
        public LuaFunction func = null;

        public LuaDelegate(LuaFunction func)
        {
            this.func = func;
        }
    }
}
