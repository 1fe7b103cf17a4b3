// Stand-in for tolua's LuaState, on KeraLua's Lua 5.4. C# objects live in Lua as full userdata that
// hold a handle into this state's object table; each registered class is one Lua table that is both
// the class's static table (named in its module) and the metatable of its instances. __index and
// __newindex walk the class and then its base classes (BeginClass(type, baseType)), finding functions
// (RegFunction) and field getters/setters (RegVar). Every C# function reaches Lua through one
// trampoline. A Lua error is never raised from C#: raising it (a longjmp) across C# frames breaks
// .NET (inside a catch block it hangs; elsewhere the next error aborts the process). The trampoline
// returns the error a wrapped function recorded with a marker instead, and a small Lua function
// around each C# function raises it with Lua's own error().
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        static readonly Dictionary<LuaCSFunction, int> functionIds = new Dictionary<LuaCSFunction, int>();
        static readonly LuaNative.NativeFunction trampoline = Trampoline;
        static readonly IntPtr trampolinePtr = Marshal.GetFunctionPointerForDelegate(trampoline);

        /// <summary>Keys of the hidden fields of a class table.</summary>
        const string GetKey = ".get", SetKey = ".set", BaseKey = ".base";

        KeraLua.Lua lua;
        internal IntPtr L;

        readonly List<object> objects = new List<object> { null };
        readonly Stack<int> freeHandles = new Stack<int>();
        readonly Dictionary<object, int> handles = new Dictionary<object, int>(new HandleComparer());
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<int, LuaBaseRef> refCache = new Dictionary<int, LuaBaseRef>();
        readonly List<LuaFunction> delayDispose = new List<LuaFunction>();
        int uboxRef, refMapRef, tracebackRef, errorMarkRef, wrapRef, indexRef;
        int openTables;
        internal int[] valueTypeRefs = new int[0];

        public LuaState()
        {
            lua = new KeraLua.Lua(true);
            L = lua.Handle;
            states[L] = this;

            // The error marker, the maker of the Lua function that calls a C# function and raises the
            // error it returns with the marker, and t[k] for reading fields under pcall.
            const string wrapper = @"
local mark = {}
local function check(...)
    if rawequal((...), mark) then error(select(2, ...), 0) end
    return ...
end
return mark, function(f) return function(...) return check(f(...)) end end, function(t, k) return t[k] end";
            LoadChunk(System.Text.Encoding.UTF8.GetBytes(wrapper), "@LuaState");
            LuaNative.lua_pcallk(L, 0, 3, 0, IntPtr.Zero, IntPtr.Zero);
            indexRef = LuaNative.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
            wrapRef = LuaNative.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
            errorMarkRef = LuaNative.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);

            // ubox: handle -> userdata, weak values, so one object has one userdata while Lua holds it.
            LuaNative.lua_newtable(L);
            LuaNative.lua_newtable(L);
            LuaNative.PushString(L, "v");
            LuaNative.lua_setfield(L, -2, "__mode");
            LuaNative.lua_setmetatable(L, -2);
            uboxRef = LuaNative.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
            // refmap: Lua value -> registry reference, so one Lua function has one LuaFunction.
            LuaNative.lua_newtable(L);
            refMapRef = LuaNative.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
            PushFunction(Traceback);
            tracebackRef = LuaNative.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);

            PushFunction(Print);
            LuaNative.lua_setglobal(L, "print");
            AddSearcher();
        }

        /// <summary>Runs the Lua side of the runtime: the value types Vector2, Vector3, Vector4, Quaternion and Color (with New).</summary>
        public void Start()
        {
            const string chunk = @"
local function valuetype(name, fields, defaults)
    local mt = {}
    mt.__index = mt
    function mt.New(...)
        local v = {}
        for i, f in ipairs(fields) do v[f] = select(i, ...) or defaults[i] end
        return setmetatable(v, mt)
    end
    rawset(_G, name, mt)
    return mt
end
return valuetype('Vector2', {'x', 'y'}, {0, 0}),
    valuetype('Vector3', {'x', 'y', 'z'}, {0, 0, 0}),
    valuetype('Vector4', {'x', 'y', 'z', 'w'}, {0, 0, 0, 0}),
    valuetype('Quaternion', {'x', 'y', 'z', 'w'}, {0, 0, 0, 1}),
    valuetype('Color', {'r', 'g', 'b', 'a'}, {0, 0, 0, 1})";
            int top = LuaNative.lua_gettop(L);
            LoadChunk(System.Text.Encoding.UTF8.GetBytes(chunk), "@LuaState.Start");
            Call(top, 0, 5);
            int[] refs = new int[5];

            for (int i = refs.Length - 1; i >= 0; i--)
            {
                refs[i] = LuaNative.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
            }

            valueTypeRefs = refs;
            LuaNative.lua_settop(L, top);
        }

        public void OpenLibs(LuaCSFunction open)
        {
            open(L);
        }

        public void DoFile(string fileName)
        {
            byte[] buffer = LuaFileUtils.Instance.ReadFile(fileName);

            if (buffer == null)
            {
                throw new LuaException(string.Format("cannot open {0}", fileName));
            }

            Run(buffer, "@" + fileName);
        }

        public void DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            Run(System.Text.Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        /// <summary>The global function called name ("a.b.c" walks tables), or null.</summary>
        public LuaFunction GetFunction(string name)
        {
            return GetGlobal(name, LuaTypes.LUA_TFUNCTION) as LuaFunction;
        }

        /// <summary>The global table called name ("a.b.c" walks tables), or null.</summary>
        public LuaTable GetTable(string name)
        {
            return GetGlobal(name, LuaTypes.LUA_TTABLE) as LuaTable;
        }

        public void LuaGetField(int index, string key)
        {
            LuaNative.lua_getfield(L, index, key);
        }

        public void LuaSetField(int index, string key)
        {
            LuaNative.lua_setfield(L, index, key);
        }

        public void LuaSetTop(int newTop)
        {
            LuaNative.lua_settop(L, newTop);
        }

        public int LuaGC(LuaGCOptions what, int data)
        {
            return lua.GarbageCollector((KeraLua.LuaGC)(int)what, data);
        }

        /// <summary>Disposes func at the next frame step (see LuaLooper), not while it may still be running.</summary>
        public void DelayDispose(LuaFunction func)
        {
            if (func != null)
            {
                delayDispose.Add(func);
            }
        }

        public void Dispose()
        {
            if (L == IntPtr.Zero)
            {
                return;
            }

            lua.Close();
            states.Remove(L);
            L = IntPtr.Zero;
            objects.Clear();
            handles.Clear();
            refCache.Clear();
            delayDispose.Clear();
        }

        // ---- registration (what the generated Register methods and LuaBinder call) ----

        /// <summary>Opens the module table name inside the current one (null: the global table).</summary>
        public void BeginModule(string name)
        {
            if (name == null)
            {
                LuaNative.lua_pushglobaltable(L);
            }
            else
            {
                PushSubTable(name);
            }

            openTables++;
        }

        public void EndModule()
        {
            CloseTable();
        }

        /// <summary>Opens the class table of t, named name (or t's name) in the current module, whose base is baseType.</summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            PushClass(t);
            int cls = LuaNative.lua_gettop(L);

            if (baseType != null)
            {
                LuaNative.PushString(L, BaseKey);
                PushClass(baseType);
                LuaNative.lua_rawset(L, cls);
            }

            SetClassInCurrent(name ?? TypeName(t));
            openTables++;
        }

        public void EndClass()
        {
            CloseTable();
        }

        /// <summary>Opens the table of enum t; its values are userdata of that class, so they compare equal by value.</summary>
        public void BeginEnum(Type t)
        {
            BeginClass(t, null);
            RegFunction("__tostring", EnumToString);
        }

        public void EndEnum()
        {
            CloseTable();
        }

        /// <summary>Opens a plain table of static functions called name in the current module.</summary>
        public void BeginStaticLibs(string name)
        {
            PushSubTable(name);
            openTables++;
        }

        public void EndStaticLibs()
        {
            CloseTable();
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            if (openTables == 0)
            {
                PushFunction(func);
                LuaNative.lua_setglobal(L, name);
                return;
            }

            LuaNative.PushString(L, name);
            PushFunction(func);
            LuaNative.lua_rawset(L, -3);
        }

        /// <summary>A field or property of the open class: get runs on reading it, set (null: read-only) on writing it.</summary>
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null)
            {
                SetAccessor(GetKey, name, get);
            }

            if (set != null)
            {
                SetAccessor(SetKey, name, set);
            }
        }

        // ---- internals ----

        internal static LuaState Get(IntPtr L)
        {
            LuaState state;

            if (states.TryGetValue(L, out state))
            {
                return state;
            }

            // A coroutine: find its main thread.
            LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, LuaNative.LUA_RIDX_MAINTHREAD);
            IntPtr main = LuaNative.lua_tothread(L, -1);
            LuaNative.lua_pop(L, 1);

            if (!states.TryGetValue(main, out state))
            {
                throw new LuaException("no LuaState for this lua_State");
            }

            return state;
        }

        /// <summary>Pushes func for Lua: a C closure over the trampoline, inside the Lua function that raises its errors.</summary>
        internal void PushFunction(LuaCSFunction func)
        {
            int id = FunctionId(func);
            LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, wrapRef);
            LuaNative.lua_pushinteger(L, id);
            LuaNative.lua_pushcclosure(L, trampolinePtr, 1);
            LuaNative.lua_pcallk(L, 1, 1, 0, IntPtr.Zero, IntPtr.Zero);
        }

        static int FunctionId(LuaCSFunction func)
        {
            int id;

            if (!functionIds.TryGetValue(func, out id))
            {
                id = functions.Count;
                functions.Add(func);
                functionIds.Add(func, id);
            }

            return id;
        }

        static int Trampoline(IntPtr L)
        {
            int id = (int)LuaNative.lua_tointegerx(L, LuaNative.lua_upvalueindex(1), out _);
            int results = 0;
            LuaDLL.pendingError = null;

            try
            {
                results = functions[id](L);
            }
            catch (Exception e)
            {
                LuaDLL.toluaL_exception(L, e);
            }

            string error = LuaDLL.pendingError;

            if (error != null)
            {
                // The Lua function around this one raises the message.
                LuaDLL.pendingError = null;
                LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, Get(L).errorMarkRef);
                LuaNative.PushString(L, error);
                return 2;
            }

            return results;
        }

        /// <summary>Pushes obj as userdata: the same userdata for the same object while Lua holds it.</summary>
        internal void PushUserObject(object obj)
        {
            int h;

            if (handles.TryGetValue(obj, out h))
            {
                LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, uboxRef);

                if (LuaNative.lua_rawgeti(L, -1, h) == (int)LuaTypes.LUA_TUSERDATA)
                {
                    LuaNative.lua_remove(L, -2);
                    return;
                }

                LuaNative.lua_pop(L, 2);
            }
            else
            {
                h = freeHandles.Count > 0 ? freeHandles.Pop() : objects.Count;

                if (h == objects.Count)
                {
                    objects.Add(obj);
                }
                else
                {
                    objects[h] = obj;
                }

                handles[obj] = h;
            }

            unsafe
            {
                *(int*)LuaNative.lua_newuserdatauv(L, (UIntPtr)sizeof(int), 0) = h;
            }

            PushClass(obj.GetType());
            LuaNative.lua_setmetatable(L, -2);
            LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, uboxRef);
            LuaNative.lua_pushvalue(L, -2);
            LuaNative.lua_rawseti(L, -2, h);
            LuaNative.lua_pop(L, 1);
        }

        /// <summary>The object behind the userdata at pos, or null when pos holds no userdata of this runtime.</summary>
        internal object ToUserObject(int pos)
        {
            int h = HandleAt(L, pos);
            return h > 0 && h < objects.Count ? objects[h] : null;
        }

        /// <summary>The handle in the userdata at pos, or 0 when pos holds no userdata of this runtime.</summary>
        static unsafe int HandleAt(IntPtr L, int pos)
        {
            if (LuaNative.lua_type(L, pos) != (int)LuaTypes.LUA_TUSERDATA || LuaNative.lua_rawlen(L, pos) != sizeof(int))
            {
                return 0;
            }

            return *(int*)LuaNative.lua_touserdata(L, pos);
        }

        /// <summary>The LuaFunction or LuaTable of the value at pos: one object per Lua value, counted by AddRef/Dispose.</summary>
        internal LuaBaseRef GetRef(int pos)
        {
            pos = LuaNative.lua_absindex(L, pos);
            LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, refMapRef);
            LuaNative.lua_pushvalue(L, pos);
            LuaNative.lua_rawget(L, -2);
            int isnum;
            int reference = (int)LuaNative.lua_tointegerx(L, -1, out isnum);
            LuaNative.lua_pop(L, 1);
            LuaBaseRef obj;

            if (isnum != 0 && refCache.TryGetValue(reference, out obj))
            {
                LuaNative.lua_pop(L, 1);
                obj.AddRef();
                return obj;
            }

            LuaNative.lua_pushvalue(L, pos);
            reference = LuaNative.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
            LuaNative.lua_pushvalue(L, pos);
            LuaNative.lua_pushinteger(L, reference);
            LuaNative.lua_rawset(L, -3);
            LuaNative.lua_pop(L, 1);

            if (LuaNative.lua_type(L, pos) == (int)LuaTypes.LUA_TFUNCTION)
            {
                obj = new LuaFunction(reference, this);
            }
            else
            {
                obj = new LuaTable(reference, this);
            }

            refCache[reference] = obj;
            return obj;
        }

        internal void ReleaseRef(int reference)
        {
            if (L == IntPtr.Zero)
            {
                return;
            }

            LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, refMapRef);
            LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, reference);
            LuaNative.lua_pushnil(L);
            LuaNative.lua_rawset(L, -3);
            LuaNative.lua_pop(L, 1);
            LuaNative.luaL_unref(L, LuaIndexes.LUA_REGISTRYINDEX, reference);
            refCache.Remove(reference);
        }

        /// <summary>Pushes the message handler that adds a traceback to errors.</summary>
        internal void PushTraceback()
        {
            LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, tracebackRef);
        }

        /// <summary>Disposes the functions given to DelayDispose (run once a frame by LuaLooper).</summary>
        internal void Collect()
        {
            if (delayDispose.Count == 0)
            {
                return;
            }

            LuaFunction[] list = delayDispose.ToArray();
            delayDispose.Clear();

            foreach (LuaFunction func in list)
            {
                func.Dispose();
            }
        }

        /// <summary>Calls global name (a function or a callable table) with args, if Lua defines it; errors are logged.</summary>
        internal void CallGlobalIfDefined(string name, params double[] args)
        {
            if (L == IntPtr.Zero)
            {
                return;
            }

            int top = LuaNative.lua_gettop(L);
            PushTraceback();
            LuaNative.lua_pushglobaltable(L);

            if (GetField(-1, name) == (int)LuaTypes.LUA_TNIL)
            {
                LuaNative.lua_settop(L, top);
                return;
            }

            LuaNative.lua_remove(L, -2);

            foreach (double arg in args)
            {
                LuaNative.lua_pushnumber(L, arg);
            }

            if (LuaNative.lua_pcallk(L, args.Length, 0, top + 1, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                Debugger.LogError(LuaNative.ToString(L, -1));
            }

            LuaNative.lua_settop(L, top);
        }

        /// <summary>Runs a helper chunk with arg as its one argument; returns the function it returns.</summary>
        internal LuaFunction RunHelper(string chunk, string chunkName, LuaCSFunction arg)
        {
            int top = LuaNative.lua_gettop(L);
            LoadChunk(System.Text.Encoding.UTF8.GetBytes(chunk), chunkName);
            PushFunction(arg);
            Call(top, 1, 1);
            LuaFunction func = ToLua.ToLuaFunction(L, -1);
            LuaNative.lua_settop(L, top);
            return func;
        }

        /// <summary>
        /// Pushes t[key] of the value at index, read under pcall (a failing __index reads as nil: a Lua
        /// error outside pcall would end the process); returns its type.
        /// </summary>
        internal int GetField(int index, string key)
        {
            index = LuaNative.lua_absindex(L, index);
            LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, indexRef);
            LuaNative.lua_pushvalue(L, index);
            LuaNative.PushString(L, key);

            if (LuaNative.lua_pcallk(L, 2, 1, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                LuaNative.lua_pop(L, 1);
                LuaNative.lua_pushnil(L);
            }

            return LuaNative.lua_type(L, -1);
        }

        /// <summary>Loads bytes as a chunk and leaves it on the stack; throws LuaException on a syntax error.</summary>
        internal void LoadChunk(byte[] buffer, string chunkName)
        {
            int skip = buffer.Length >= 3 && buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF ? 3 : 0;

            if (skip > 0)
            {
                byte[] rest = new byte[buffer.Length - skip];
                Array.Copy(buffer, skip, rest, 0, rest.Length);
                buffer = rest;
            }

            if (LuaNative.luaL_loadbufferx(L, buffer, (UIntPtr)buffer.Length, chunkName, null) != 0)
            {
                string error = LuaNative.ToString(L, -1);
                LuaNative.lua_pop(L, 1);
                throw new LuaException(error);
            }
        }

        void Run(byte[] buffer, string chunkName)
        {
            int top = LuaNative.lua_gettop(L);
            LoadChunk(buffer, chunkName);
            Call(top, 0, 0);
            LuaNative.lua_settop(L, top);
        }

        /// <summary>Calls the function at top + 1 with the args values pushed after it, under the traceback handler; throws LuaException on error.</summary>
        void Call(int top, int args, int results)
        {
            PushTraceback();
            LuaNative.lua_insert(L, top + 1);

            if (LuaNative.lua_pcallk(L, args, results, top + 1, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                string error = LuaNative.ToString(L, -1);
                LuaNative.lua_settop(L, top);
                throw new LuaException(error);
            }

            LuaNative.lua_remove(L, top + 1);
        }

        object GetGlobal(string name, LuaTypes type)
        {
            int top = LuaNative.lua_gettop(L);
            LuaNative.lua_pushglobaltable(L);

            foreach (string key in name.Split('.'))
            {
                GetField(-1, key);
                LuaNative.lua_remove(L, -2);
            }

            object result = LuaNative.lua_type(L, -1) == (int)type ? GetRef(-1) : null;
            LuaNative.lua_settop(L, top);
            return result;
        }

        /// <summary>Pushes the class table of t, making it (and those of its bases) on first use.</summary>
        internal void PushClass(Type t)
        {
            int reference;

            if (classRefs.TryGetValue(t, out reference))
            {
                LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, reference);
                return;
            }

            LuaNative.lua_createtable(L, 0, 8);
            int cls = LuaNative.lua_gettop(L);
            LuaNative.lua_newtable(L);
            LuaNative.lua_setfield(L, cls, GetKey);
            LuaNative.lua_newtable(L);
            LuaNative.lua_setfield(L, cls, SetKey);
            PushFunction(ClassIndex);
            LuaNative.lua_setfield(L, cls, "__index");
            PushFunction(ClassNewIndex);
            LuaNative.lua_setfield(L, cls, "__newindex");
            PushFunction(GcObject);
            LuaNative.lua_setfield(L, cls, "__gc");
            LuaNative.lua_pushvalue(L, cls);
            LuaNative.lua_setmetatable(L, cls);
            LuaNative.lua_pushvalue(L, cls);
            classRefs[t] = LuaNative.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);

            if (t.BaseType != null)
            {
                LuaNative.PushString(L, BaseKey);
                PushClass(t.BaseType);
                LuaNative.lua_rawset(L, cls);
            }

            if (t == typeof(Array))
            {
                LuaNative.lua_pushvalue(L, cls);
                openTables++;
                RegVar("Length", ArrayLength, null);
                CloseTable();
            }
        }

        void PushSubTable(string name)
        {
            PushCurrent(-1);

            if (RawGetField(L, -1, name) != (int)LuaTypes.LUA_TTABLE)
            {
                LuaNative.lua_pop(L, 1);
                LuaNative.lua_newtable(L);
                LuaNative.PushString(L, name);
                LuaNative.lua_pushvalue(L, -2);
                LuaNative.lua_rawset(L, -4);
            }

            LuaNative.lua_remove(L, -2);
        }

        /// <summary>Pushes the table that registrations go to: the open one (at index), or the global table.</summary>
        void PushCurrent(int index)
        {
            if (openTables > 0)
            {
                LuaNative.lua_pushvalue(L, index);
            }
            else
            {
                LuaNative.lua_pushglobaltable(L);
            }
        }

        /// <summary>Sets current[name] to the class table on top of the stack (the open table is just under it).</summary>
        void SetClassInCurrent(string name)
        {
            PushCurrent(-2);
            LuaNative.PushString(L, name);
            LuaNative.lua_pushvalue(L, -3);
            LuaNative.lua_rawset(L, -3);
            LuaNative.lua_pop(L, 1);
        }

        void CloseTable()
        {
            if (openTables > 0)
            {
                LuaNative.lua_pop(L, 1);
                openTables--;
            }
        }

        void SetAccessor(string kind, string name, LuaCSFunction func)
        {
            int id = FunctionId(func);
            RawGetField(L, -1, kind);
            LuaNative.PushString(L, name);
            LuaNative.lua_pushinteger(L, id);
            LuaNative.lua_rawset(L, -3);
            LuaNative.lua_pop(L, 1);
        }

        /// <summary>Pushes t[key] of the table at idx without metamethods (class tables are their own metatables).</summary>
        static int RawGetField(IntPtr L, int idx, string key)
        {
            idx = LuaNative.lua_absindex(L, idx);
            LuaNative.PushString(L, key);
            return LuaNative.lua_rawget(L, idx);
        }

        static string TypeName(Type t)
        {
            int tick = t.Name.IndexOf('`');
            return tick < 0 ? t.Name : t.Name.Substring(0, tick);
        }

        /// <summary>__index of every class: own and inherited functions, then getters; array elements by 0-based index.</summary>
        static int ClassIndex(IntPtr L)
        {
            bool isUserdata = LuaNative.lua_type(L, 1) == (int)LuaTypes.LUA_TUSERDATA;

            if (isUserdata && LuaNative.lua_type(L, 2) == (int)LuaTypes.LUA_TNUMBER)
            {
                Array array = Get(L).ToUserObject(1) as Array;

                if (array != null)
                {
                    ToLua.Push(L, array.GetValue((int)LuaNative.lua_tointegerx(L, 2, out _)));
                    return 1;
                }
            }

            LuaNative.lua_settop(L, 2);

            if (isUserdata)
            {
                if (LuaNative.lua_getmetatable(L, 1) == 0)
                {
                    return 0;
                }
            }
            else
            {
                LuaNative.lua_pushvalue(L, 1);
            }

            while (LuaNative.lua_type(L, 3) == (int)LuaTypes.LUA_TTABLE)
            {
                LuaNative.lua_pushvalue(L, 2);

                if (LuaNative.lua_rawget(L, 3) != (int)LuaTypes.LUA_TNIL)
                {
                    return 1;
                }

                LuaNative.lua_pop(L, 1);
                int id = FindAccessor(L, GetKey);

                if (id >= 0)
                {
                    LuaNative.lua_settop(L, 1);
                    return functions[id](L);
                }

                RawGetField(L, 3, BaseKey);
                LuaNative.lua_remove(L, 3);
            }

            return 0;
        }

        /// <summary>__newindex of every class: the setter of the field, found in the class or its bases.</summary>
        static int ClassNewIndex(IntPtr L)
        {
            bool isUserdata = LuaNative.lua_type(L, 1) == (int)LuaTypes.LUA_TUSERDATA;
            LuaNative.lua_settop(L, 3);

            if (isUserdata)
            {
                if (LuaNative.lua_getmetatable(L, 1) == 0)
                {
                    LuaNative.lua_pushnil(L);
                }
            }
            else
            {
                LuaNative.lua_pushvalue(L, 1);
            }

            bool readOnly = false;

            while (LuaNative.lua_type(L, 4) == (int)LuaTypes.LUA_TTABLE)
            {
                int id = FindAccessor(L, SetKey);

                if (id >= 0)
                {
                    LuaNative.lua_settop(L, 3);
                    LuaNative.lua_remove(L, 2);
                    return functions[id](L);
                }

                readOnly = readOnly || FindAccessor(L, GetKey) >= 0;
                RawGetField(L, 4, BaseKey);
                LuaNative.lua_remove(L, 4);
            }

            string key = LuaNative.ToString(L, 2);

            if (readOnly)
            {
                throw new LuaException(string.Format("field or property {0} is read-only", key));
            }

            if (!isUserdata)
            {
                LuaNative.lua_settop(L, 3);
                LuaNative.lua_rawset(L, 1);
                return 0;
            }

            throw new LuaException(string.Format("field or property {0} does not exist", key));
        }

        /// <summary>The id of the accessor for the key at 2 in the kind table of the class at 3 or 4 (the top table), or -1.</summary>
        static int FindAccessor(IntPtr L, string kind)
        {
            if (LuaNative.lua_type(L, 2) != (int)LuaTypes.LUA_TSTRING)
            {
                return -1;
            }

            RawGetField(L, -1, kind);
            int id = -1;

            if (LuaNative.lua_type(L, -1) == (int)LuaTypes.LUA_TTABLE)
            {
                LuaNative.lua_pushvalue(L, 2);
                LuaNative.lua_rawget(L, -2);
                int isnum;
                long value = LuaNative.lua_tointegerx(L, -1, out isnum);
                id = isnum != 0 ? (int)value : -1;
                LuaNative.lua_pop(L, 1);
            }

            LuaNative.lua_pop(L, 1);
            return id;
        }

        /// <summary>__gc of every class: frees the handle unless a newer userdata took over the object.</summary>
        static int GcObject(IntPtr L)
        {
            int h = HandleAt(L, 1);

            if (h == 0)
            {
                return 0;
            }

            LuaState state = Get(L);
            LuaNative.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, state.uboxRef);
            bool replaced = LuaNative.lua_rawgeti(L, -1, h) != (int)LuaTypes.LUA_TNIL;
            LuaNative.lua_pop(L, 2);

            if (!replaced && h > 0 && h < state.objects.Count && state.objects[h] != null)
            {
                int current;

                if (state.handles.TryGetValue(state.objects[h], out current) && current == h)
                {
                    state.handles.Remove(state.objects[h]);
                }

                state.objects[h] = null;
                state.freeHandles.Push(h);
            }

            return 0;
        }

        static int EnumToString(IntPtr L)
        {
            object value = ToLua.ToObject(L, 1);
            LuaNative.PushString(L, value != null ? value.ToString() : "nil");
            return 1;
        }

        static int ArrayLength(IntPtr L)
        {
            Array array = (Array)ToLua.ToObject(L, 1);
            LuaNative.lua_pushinteger(L, array.Length);
            return 1;
        }

        static int Traceback(IntPtr L)
        {
            string msg = LuaNative.lua_type(L, 1) == (int)LuaTypes.LUA_TSTRING ? LuaNative.ToString(L, 1) : null;

            if (msg == null)
            {
                LuaNative.lua_settop(L, 1);
                return 1;
            }

            LuaNative.luaL_traceback(L, L, msg, 1);
            return 1;
        }

        /// <summary>Lua's print, sent to the engine's log.</summary>
        static int Print(IntPtr L)
        {
            int n = LuaNative.lua_gettop(L);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int i = 1; i <= n; i++)
            {
                LuaNative.lua_pushglobaltable(L);
                RawGetField(L, -1, "tostring");
                LuaNative.lua_remove(L, -2);
                LuaNative.lua_pushvalue(L, i);
                LuaNative.lua_pcallk(L, 1, 1, 0, IntPtr.Zero, IntPtr.Zero);

                if (i > 1)
                {
                    sb.Append('\t');
                }

                sb.Append(LuaNative.ToString(L, -1));
                LuaNative.lua_pop(L, 1);
            }

            Debugger.Log(sb.ToString());
            return 0;
        }

        /// <summary>Puts a searcher that reads through LuaFileUtils.Instance second in package.searchers.</summary>
        void AddSearcher()
        {
            LuaNative.lua_getglobal(L, "package");
            LuaNative.lua_getfield(L, -1, "searchers");
            int n = (int)LuaNative.lua_rawlen(L, -1);

            for (int i = n; i >= 2; i--)
            {
                LuaNative.lua_rawgeti(L, -1, i);
                LuaNative.lua_rawseti(L, -2, i + 1);
            }

            PushFunction(Searcher);
            LuaNative.lua_rawseti(L, -2, 2);
            LuaNative.lua_pop(L, 2);
        }

        static int Searcher(IntPtr L)
        {
            string name = LuaNative.ToString(L, 1);
            string fileName = name.Replace('.', '/') + ".lua";
            byte[] buffer = LuaFileUtils.Instance.ReadFile(fileName);

            if (buffer == null)
            {
                LuaNative.PushString(L, "\n\tno file '" + fileName + "' in LuaFileUtils");
                return 1;
            }

            Get(L).LoadChunk(buffer, "@" + fileName);
            LuaNative.PushString(L, fileName);
            return 2;
        }

        /// <summary>Keys of the object table: enum values by value (one userdata per value), everything else by reference.</summary>
        sealed class HandleComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b)
            {
                return a is Enum ? a.Equals(b) : ReferenceEquals(a, b);
            }

            public int GetHashCode(object o)
            {
                return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
