// Stand-in for tolua's LuaLooper and LuaCoroutine. LuaLooper steps a LuaState with the frame: it calls
// the Lua globals UpdateBeat(deltaTime, unscaledDeltaTime), LateUpdateBeat(), CoUpdateBeat() and
// FixedUpdateBeat(fixedDeltaTime) when the scripts define them, and disposes the functions given to
// LuaState.DelayDispose. LuaCoroutine gives Lua coroutines engine waits, run by a MonoBehaviour.
using System;
using System.Collections;
using UnityEngine;

namespace LuaInterface
{
    public class LuaLooper : MonoBehaviour
    {
        public LuaState luaState = null;

        void Update()
        {
            if (luaState != null)
            {
                luaState.CallGlobalIfDefined("UpdateBeat", Time.deltaTime, Time.unscaledDeltaTime);
            }
        }

        void LateUpdate()
        {
            if (luaState != null)
            {
                luaState.CallGlobalIfDefined("LateUpdateBeat");
                luaState.CallGlobalIfDefined("CoUpdateBeat");
                luaState.Collect();
            }
        }

        void FixedUpdate()
        {
            if (luaState != null)
            {
                luaState.CallGlobalIfDefined("FixedUpdateBeat", Time.fixedDeltaTime);
            }
        }

        void OnDestroy()
        {
            luaState = null;
        }
    }

    /// <summary>
    /// Registers the Lua globals StartCoroutine(f, ...), StopCoroutine(co), WaitForSeconds(t),
    /// WaitForEndOfFrame() and Yield(obj). The waits are called inside a Lua coroutine; it is resumed
    /// by a C# coroutine of the given MonoBehaviour once the wait is over.
    /// </summary>
    public static class LuaCoroutine
    {
        const string Chunk = @"
local wait = ...
local stopped = setmetatable({}, { __mode = 'k' })
local function resume(co, ...)
    if stopped[co] or coroutine.status(co) == 'dead' then return end
    local ok, msg = coroutine.resume(co, ...)
    if not ok then error(debug.traceback(co, msg), 0) end
end
local function waitfor(kind, arg)
    local co, main = coroutine.running()
    if main then error('wait outside a coroutine', 3) end
    wait(co, kind, arg)
    return coroutine.yield()
end
function WaitForSeconds(t) return waitfor(1, t) end
function WaitForEndOfFrame() return waitfor(2) end
function Yield(o) return waitfor(3, o) end
function StartCoroutine(f, ...) local co = coroutine.create(f) resume(co, ...) return co end
function StopCoroutine(co) if co then stopped[co] = true end end
return resume";

        public static void Register(LuaState state, MonoBehaviour behaviour)
        {
            LuaFunction resume = null;
            LuaCSFunction wait = L =>
            {
                LuaNative.lua_pushvalue(L, 1);
                LuaValueRef co = new LuaValueRef(LuaNative.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX), state);
                int kind = (int)LuaDLL.lua_tonumber(L, 2);
                object arg = ToLua.ToVarObject(L, 3);
                behaviour.StartCoroutine(Wait(resume, co, kind, arg));
                return 0;
            };
            resume = state.RunHelper(Chunk, "@LuaCoroutine", wait);
        }

        static IEnumerator Wait(LuaFunction resume, LuaValueRef co, int kind, object arg)
        {
            if (kind == 1)
            {
                yield return new WaitForSeconds(Convert.ToSingle(arg));
            }
            else if (kind == 2)
            {
                yield return new WaitForEndOfFrame();
            }
            else
            {
                yield return arg;
            }

            if (resume.GetLuaState().L != IntPtr.Zero)
            {
                try
                {
                    resume.Call(co);
                }
                catch (LuaException e)
                {
                    Debugger.LogError(e.Message);
                }
            }

            co.Dispose();
        }
    }
}
