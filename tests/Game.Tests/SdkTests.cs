// Channel SDK. SDKManager.Initialize puts SelroTorCallback on the launcher
// object as GameLauncher.initManagers does; Lua dispatches SDKLogin / SDKLogout / SDKPay as the game's
// scripts do, and the channel-SDK stand-in (stubs/QuickSDK) answers by SendMessage to that object a frame
// later; what reaches the stand-in is read from its log lines, what reaches Lua from Lua's prints.
// Program runs of other tests leave the SDK* listeners of their (destroyed) SelroTorCallbacks in the global
// dispatcher, each asking the stand-in once more, so the checks count what changes, not totals.
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using quicksdk;
using selrotor;
using Tower;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class SdkTests : IDisposable
{
    readonly List<string> log = new List<string>();
    readonly object owner = new object();
    readonly LuaState lua = new LuaState();
    readonly SelroTorCallback callback;

    public SdkTests()
    {
        Player.Reset();
        Player.Init(TestContent.Find(), Path.Combine(Path.GetTempPath(), "sdk-tests-" + Guid.NewGuid().ToString("N")));
        SelroTor.getInstance().UserInfo(null);   // main.lua's sign-in in another test's program run
        Application.logMessageReceived += OnLog;
        GameObject launcher = new GameObject("GameLauncher");
        SDKManager.Singleton.Initialize(launcher);
        callback = launcher.GetComponent<SelroTorCallback>();
        LuaBinder.Bind(lua);
        lua.Start();
        lua.DoString(@"
            function listen(owner)
                local d = Tower.Global.g_eventDispatcher
                d:AddLuaEventListener(Tower.EEventID.LoginSuccess, function(o, p) print('LoginSuccess ' .. p:GetUserId() .. ' ' .. p:GetUserToken()) end, owner)
                for _, name in ipairs({ 'LogoutSuccess', 'PaySuccess', 'PayFailed' }) do
                    d:AddLuaEventListener(Tower.EEventID[name], function() print(name) end, owner)
                end
            end
            function dispatch(name, p) Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID[name], p) end
            function pay(withRole)
                local order = OrderInfo.New()
                order.goodsID = '1001'
                order.goodsName = '60元宝'
                order.count = 2
                order.amount = 12
                order.extrasParams = 'role-7'
                local role = GameRoleInfo.New()
                role.gameRoleID = 'role-7'
                local p = Tower.StaticParam.CPayInfoParam.New()
                p:SetOrderInfo(order)
                if withRole then p:SetRoleInfo(role) end
                dispatch('SDKPay', p)
            end");
        lua.GetFunction("listen").Call(owner);
        // SelroTorCallback.Start registers the SDK* listeners.
        Player.Frame(0.03f);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Global.g_eventDispatcher.RemoveEventListenerOfObj(owner);
        Global.g_eventDispatcher.RemoveEventListenerOfObj(callback);
        SelroTor.getInstance().UserInfo(null);
        AndroidCallObject.SignInAs(null, null, null);
        AndroidCallObject.SetPaymentsSucceedForTests(false);
        AndroidCallObject.ConfirmDialogs(false);
        lua.Dispose();
        Player.Reset();
    }

    void OnLog(string text, string stackTrace, LogType type)
    {
        log.Add(text);
    }

    int Count(Predicate<string> match)
    {
        return log.FindAll(match).Count;
    }

    void Frames(int count)
    {
        for (int i = 0; i < count && !Player.HasQuit; i++)
            Player.Frame(0.03f);
    }

    /// <summary>
    /// The account signed in on the device reaches Lua as LoginSuccess; while it is stored a second
    /// SDKLogin asks the SDK nothing, and after a logout the next one signs in again.
    /// </summary>
    [Fact]
    public void SignInReachesLuaAsLoginSuccessWithTheUser_OnceUntilLogout()
    {
        AndroidCallObject.SignInAs("u-42", "tester", "tok-1");
        lua.DoString("dispatch('SDKLogin')");
        Frames(2);
        Assert.Contains("LoginSuccess u-42 tok-1", log);
        Assert.True(SDKManager.Singleton.IsLogin());

        int signIns = Count(l => l == "AndroidCallObject: sign-in as u-42");
        lua.DoString("dispatch('SDKLogin')");
        Frames(2);
        Assert.Equal(signIns, Count(l => l == "AndroidCallObject: sign-in as u-42"));

        lua.DoString("dispatch('SDKLogout')");
        Frames(2);
        Assert.Contains("LogoutSuccess", log);
        Assert.False(SDKManager.Singleton.IsLogin());
        lua.DoString("dispatch('SDKLogin')");
        Frames(2);
        Assert.True(Count(l => l == "AndroidCallObject: sign-in as u-42") > signIns);
    }

    /// <summary>
    /// SelroTor.Pay sends the order's fields as strings (a field left nil is ""), the billing answers
    /// unpaid and Lua hears PayFailed; an order without the role info never reaches the SDK and is a
    /// PayFailed too. Only the test's own switch makes the same order paid.
    /// </summary>
    [Fact]
    public void PaymentOrderReachesTheSdkAsSelroTorPayBuildsIt_UnpaidIsPayFailed()
    {
        lua.DoString("pay(true)");
        Frames(2);
        Assert.Contains("AndroidCallObject: pay {\"count\":\"2\", \"totalMoney\":\"12\", \"productId\":\"1001\", \"productName\":\"60元宝\", "
            + "\"productDesc\":\"\", \"callBackInfo\":\"role-7\", \"callBackUrl\":\"\"} -> unpaid", log);
        Assert.Contains("PayFailed", log);
        Assert.DoesNotContain("PaySuccess", log);

        int orders = Count(l => l.StartsWith("AndroidCallObject: pay"));
        int failed = Count(l => l == "PayFailed");
        lua.DoString("pay(false)");
        Frames(2);
        Assert.True(Count(l => l == "PayFailed") > failed);
        Assert.Equal(orders, Count(l => l.StartsWith("AndroidCallObject: pay")));

        AndroidCallObject.SetPaymentsSucceedForTests(true);
        lua.DoString("pay(true)");
        Frames(2);
        Assert.Equal("PaySuccess", log.FindLast(l => l.StartsWith("Pay")));
    }

    /// <summary>
    /// The Android back key (GameManagerInCS.Update) dispatches SDKExit; with no channel exit page the
    /// game's confirm dialog asks; cancel keeps the game, OK exits through the SDK and quits.
    /// </summary>
    [Fact]
    public void BackKeyAsksToExit_CancelKeepsTheGame_OkQuits()
    {
        new GameObject("GameManagerInCS").AddComponent<GameManagerInCS>();
        Input.SetKey(KeyCode.Escape, true);
        Frames(3);
        Assert.Contains("AndroidCallObject: dialog 提示 是否退出游戏 -> 取消", log);
        Assert.False(Player.HasQuit);

        AndroidCallObject.ConfirmDialogs(true);
        Input.SetKey(KeyCode.Escape, false);
        Frames(1);
        Input.SetKey(KeyCode.Escape, true);
        Frames(5);
        Assert.Contains("AndroidCallObject: exit", log);
        Assert.True(Player.HasQuit);
    }
}
