// UI framework (jobs J28-J29): a click reaching a Lua listener through LuaUIListener and the
// ZUIEventListener components, a ZUI tween driven from Lua over the engine's frames, and the
// window layers WindowManager builds from UILayer.
using System;
using System.IO;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection
{
}

[Collection("Engine")]
public class UiTests : IDisposable
{
    public UiTests()
    {
        string root = Path.Combine(Path.GetTempPath(), "ui-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "content"));
        Player.Reset();
        Player.Init(Path.Combine(root, "content"), Path.Combine(root, "persistent"));
    }

    public void Dispose()
    {
        Player.Reset();
    }

    static LuaState NewBoundState(string script)
    {
        LuaState lua = new LuaState();
        LuaBinder.Bind(lua);
        lua.Start();
        lua.DoString(script);
        return lua;
    }

    static void Click(GameObject go)
    {
        PointerEventData data = new PointerEventData(EventSystem.current);
        data.pointerPress = go;
        ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
    }

    static object[] Results(LuaState lua, int count)
    {
        LuaFunction results = lua.GetFunction("results");
        results.BeginPCall();
        results.PCall();
        object[] values = new object[count];
        for (int i = 0; i < count; i++)
        {
            values[i] = results.CheckVariant();
        }
        results.EndPCall();
        results.Dispose();
        return values;
    }

    /// <summary>
    /// LuaUIListener.SetListener puts a ZUIClickListener on the object; a click sent through the
    /// event system calls the Lua function with (param, object). Clearing the listener (nil)
    /// stops the clicks, and setting a function again brings them back.
    /// </summary>
    [Fact]
    public void ClickReachesTheLuaListenerUntilItIsCleared()
    {
        LuaState lua = NewBoundState(@"
            clicks = 0
            function onClick(param, go, evt) clicks = clicks + 1; lastParam = param; lastGo = go end
            function results() return clicks, lastParam, lastGo end");
        try
        {
            GameObject button = new GameObject("btnOk");
            // With this component on the object the listener plays no click sound of its own.
            button.AddComponent<UISoundPlayOption>();

            LuaUIListener.SetListener(button, ZUIEventType.Click, lua.GetFunction("onClick"), "ok");
            Click(button);
            object[] r = Results(lua, 3);
            Assert.Equal(1.0, Convert.ToDouble(r[0]));
            Assert.Equal("ok", r[1]);
            Assert.Same(button, r[2]);

            LuaUIListener.SetListener(button, ZUIEventType.Click, null, null);
            Click(button);
            Assert.Equal(1.0, Convert.ToDouble(Results(lua, 1)[0]));

            LuaUIListener.SetListener(button, ZUIEventType.Click, lua.GetFunction("onClick"), "again");
            Click(button);
            r = Results(lua, 2);
            Assert.Equal(2.0, Convert.ToDouble(r[0]));
            Assert.Equal("again", r[1]);
        }
        finally
        {
            lua.Dispose();
        }
    }

    /// <summary>
    /// A Lua script sets a ZUITweenPosition's Duration and OnComplete and begins it; over the
    /// engine's frames the object moves from 'from' to 'to', and OnComplete runs once at the end.
    /// </summary>
    [Fact]
    public void TweenBegunFromLuaMovesOverFramesAndCompletesOnce()
    {
        LuaState lua = NewBoundState(@"
            done = 0
            function play(tween)
                tween.Duration = 1
                tween.OnComplete = function() done = done + 1 end
                tween:Begin()
            end
            function results() return done end");
        try
        {
            GameObject go = new GameObject("moving");
            ZUITweenPosition tween = go.AddComponent<ZUITweenPosition>();
            tween.from = new Vector3(0f, 0f, 0f);
            tween.to = new Vector3(100f, 20f, 0f);

            LuaFunction play = lua.GetFunction("play");
            play.Call(tween);
            play.Dispose();

            for (int i = 0; i < 5; i++) Player.Frame(0.1f);
            Assert.InRange(go.transform.localPosition.x, 40f, 60f);
            Assert.False(tween.IsFinished());
            Assert.Equal(0.0, Convert.ToDouble(Results(lua, 1)[0]));

            for (int i = 0; i < 8; i++) Player.Frame(0.1f);
            Assert.Equal(100f, go.transform.localPosition.x, 3);
            Assert.Equal(20f, go.transform.localPosition.y, 3);
            Assert.True(tween.IsFinished());
            Assert.Equal(1.0, Convert.ToDouble(Results(lua, 1)[0]));
        }
        finally
        {
            lua.Dispose();
        }
    }

    /// <summary>
    /// WindowManager builds one layer object per UILayer value under [GlobalUI_Root]/GlobalCanavs,
    /// in the enum's order (later ones draw on top) and named by it, which is the path
    /// HangPointManager looks the Effect layer up by; AddToLayer parents objects into a layer.
    /// </summary>
    [Fact]
    public void WindowLayersFollowTheUILayerOrderAndTakeObjects()
    {
        // A program run earlier in the process (main.lua builds the UI root) left its WindowManager, whose
        // root went with Player.Reset: the test starts from none, as the program does.
        typeof(WindowManager).GetField("mSingleton", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        WindowManager manager = WindowManager.Singleton;
        Assert.NotNull(GameObject.Find("[GlobalUI_Root]/GlobalCanavs/Effect"));

        Transform canvas = GameObject.Find("[GlobalUI_Root]/GlobalCanavs").transform;
        string[] names = Enum.GetNames(typeof(UILayer));
        Assert.Equal(names.Length, canvas.childCount);
        for (int i = 0; i < names.Length; i++)
        {
            Assert.Equal(names[i], canvas.GetChild(i).name);
        }
        Assert.True(canvas.Find("Popup").GetSiblingIndex() > canvas.Find("HUD").GetSiblingIndex());

        GameObject panel = new GameObject("panel");
        Assert.False(manager.HasWindowLayer(UILayer.Popup));
        manager.AddToLayer(UILayer.Popup, panel);
        Assert.Equal("Popup", panel.transform.parent.name);
        Assert.True(manager.HasWindowLayer(UILayer.Popup));
        Assert.False(manager.HasWindowLayer(UILayer.Notice));
    }
}
