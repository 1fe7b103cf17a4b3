/*
 * Exercises the bridge between C# and Lua. Each test makes a fresh LuaState with the wrapped Tower
 * types registered, runs a Lua chunk, then reads its results back in C#. Results come back through
 * a fixed call sequence: BeginPCall, then any pushes, then PCall, then one Check call per return
 * value in order, then EndPCall and Dispose. Every state is disposed in a finally block, so a
 * failed assertion does not leak it.
 */
using System;
using LuaInterface;
using Tower;
using Xunit;

public class LuaTests
{
    /// <summary>
    /// Binds the wrapped types and then starts the state. Each test owns and disposes its own
    /// state, so globals set by one chunk never reach another test.
    /// </summary>
    static LuaState NewBoundState()
    {
        LuaState lua = new LuaState();
        LuaBinder.Bind(lua);
        lua.Start();
        return lua;
    }

    [Fact]
    public void ScriptSetsAndReadsAPropertyAndCallsAMethodOfWrappedClasses()
    {
        LuaState lua = NewBoundState();
        try
        {
            // Writes 41 through the wrapped field and reads it back. It then adds a listener that
            // stores p.value + 1 and dispatches once, so heard becomes 42. Finally it removes the
            // listeners owned by param, and results() hands the three values to C#.
            lua.DoString(@"
                local dispatcher = Tower.Global.g_eventDispatcher
                param = Tower.IntParam.New()
                param.value = 41
                readBack = param.value
                dispatcher:AddLuaEventListener(Tower.EEventID.SplashEnd, function(owner, p) heard = p.value + 1 end, param)
                dispatcher:DispatchEvent(Tower.EEventID.SplashEnd, param)
                dispatcher:RemoveEventListenerOfObj(param)
                function results() return readBack, heard, param end");

            LuaFunction results = lua.GetFunction("results");
            results.BeginPCall();
            results.PCall();
            // Check calls consume the return values in the order results() gives them: readBack,
            // heard, then param.
            double readBack = results.CheckNumber();
            double heard = results.CheckNumber();
            // CheckObject gives back the very IntParam that Lua created, which the last assertion
            // relies on to see the field Lua set.
            IntParam param = (IntParam)results.CheckObject(typeof(IntParam));
            results.EndPCall();
            results.Dispose();

            Assert.Equal(41, readBack);
            Assert.Equal(42, heard);
            // The object Lua made is the C# object, and the value Lua set is in its field.
            Assert.Equal(41, param.value);
        }
        finally
        {
            lua.Dispose();
        }
    }

    [Fact]
    public void WrongArgumentToAWrappedFunctionIsALuaErrorThatPcallCatches()
    {
        LuaState lua = NewBoundState();
        try
        {
            // Passing a string where an event id is expected raises a Lua error inside the
            // wrapper. pcall turns that error into ok = false plus a message, and setting
            // afterwards proves the chunk kept running.
            lua.DoString(@"
                local dispatcher = Tower.Global.g_eventDispatcher
                ok, err = pcall(function() dispatcher:DispatchEvent('not an event id', Tower.IntParam.New()) end)
                afterwards = 'still running'
                function results() return ok, err, afterwards end");

            LuaFunction results = lua.GetFunction("results");
            results.BeginPCall();
            results.PCall();
            bool ok = results.CheckBoolean();
            // CheckVariant returns an object, so the error message and the later string are cast.
            string err = (string)results.CheckVariant();
            string afterwards = (string)results.CheckVariant();
            results.EndPCall();
            results.Dispose();

            Assert.False(ok);
            // The colon call passes the dispatcher as argument #1, which makes the event id
            // argument #2.
            Assert.Contains("bad argument #2", err);
            Assert.Equal("still running", afterwards);
        }
        finally
        {
            lua.Dispose();
        }
    }

    [Fact]
    public void LuaFunctionCalledFromCSharpReturnsItsValue()
    {
        LuaState lua = NewBoundState();
        try
        {
            lua.DoString("function addAndName(a, b) return a + b, 'sum' end");

            LuaFunction func = lua.GetFunction("addAndName");
            func.BeginPCall();
            // Arguments are pushed in parameter order, so a = 40 and b = 2.5, and the function
            // returns 42.5 and 'sum'.
            func.Push(40);
            func.Push(2.5);
            func.PCall();
            // The int 40 comes back as part of a Lua number, read here as a double.
            double sum = func.CheckNumber();
            string name = (string)func.CheckVariant();
            func.EndPCall();
            func.Dispose();

            Assert.Equal(42.5, sum);
            Assert.Equal("sum", name);
        }
        finally
        {
            lua.Dispose();
        }
    }

    /// <summary>
    /// A tween's getter made by DelegateFactory from a Lua function gives back what the function returns.
    /// </summary>
    [Fact]
    public void GetterDelegateFromALuaFunctionReturnsItsValue()
    {
        LuaState lua = NewBoundState();
        try
        {
            lua.DoString("function getter() return 0.5 end");
            // CreateDelegate's result must be cast to the getter type. Invoking it calls into Lua,
            // and 0.5 converts to float exactly, so the equality check is exact.
            var getter = (DG.Tweening.Core.DOGetter<float>)DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<float>), lua.GetFunction("getter"));
            Assert.Equal(0.5f, getter());
        }
        finally
        {
            lua.Dispose();
        }
    }

    [Fact]
    public void LuaErrorInACalledFunctionThrowsLuaException()
    {
        LuaState lua = NewBoundState();
        try
        {
            lua.DoString("function fail() error('boom') end");
            LuaFunction func = lua.GetFunction("fail");
            // Call does not use the PCall sequence above; it reports a Lua error by throwing
            // LuaException, whose message carries the text given to error().
            LuaException e = Assert.Throws<LuaException>(() => func.Call());
            Assert.Contains("boom", e.Message);
        }
        finally
        {
            lua.Dispose();
        }
    }
}
