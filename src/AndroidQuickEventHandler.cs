/*
 * Connects the QuickSDK channel SDK to the game's event dispatcher in both directions. Start
 * subscribes _Login, _Logout, _Pay and _Exit to the game's SDK request events, and each of these
 * calls into the SDK. The SDK answers through the overridden callbacks, which pass the outcome on
 * as game events, most of them with a parameter object taken from StaticParam. The user info
 * cached in the SDK singleton is the shared state: it is set on login success and cleared to null
 * on logout and exit success. _Login reads it to decide between a real login and replaying the
 * cached success.
 */
using System;
using String = System.String;
using Object = UnityEngine.Object;
using UnityEngine;
using Tower;

public class AndroidQuickEventHandler : QuickSDKListener
{
    public AndroidQuickEventHandler() : base()
    {
    }

    /// <summary>
    /// Runs as the Unity start message, so the four request events are only handled once the
    /// component has started; each listener is registered with this object as owner.
    /// </summary>
    private void Start()
    {
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogin, _Login, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogout, _Logout, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKPay, _Pay, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.SDKExit, _Exit, this);
    }



    public override void onInitFailed(ErrorMsg message)
    {
        Debug.LogError("初始化失败" + message.errMsg);
        Global.g_eventDispatcher.DispatchEvent(EEventID.InitFailed, null);
    }

    public override void onInitSuccess()
    {
        Debug.Log("初始化成功");
        Global.g_eventDispatcher.DispatchEvent(EEventID.InitSuccess, null);
    }

    public override void onLoginFailed(ErrorMsg errMsg)
    {
        StaticParam.CErrorMsgParam param = StaticParam.sErrorMsgParam;
        param.SetErrorMessage(errMsg);
        Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, param);

        // 直接调一下登录重试
        _Login(null);
    }

    public override void onLoginSuccess(UserInfo userInfo)
    {
        if (userInfo == null)
        {
            Debug.LogError("收到sdk登录成功回调，但是用户信息为空");
            return;
        }
        Debug.Log("登录成功");
        // Caches the user in the SDK singleton so that later _Login calls replay this success
        // instead of opening the SDK login again.
        quicksdk.QuickSDK.getInstance().UserInfo(userInfo);
        StaticParam.CLoginParam param = StaticParam.sLoginParam;
        // Appending an empty string turns the channel type into the string that SetChannelId
        // takes.
        param.SetChannelId(quicksdk.QuickSDK.getInstance().channelType() + "");
        param.SetUserId(userInfo.uid);
        param.SetUserName(userInfo.userName);
        param.SetUserToken(userInfo.token);

        Debug.Log(param.GetChannelId() + " , " + param.GetUserId() + " , " + param.GetUserName());
        Global.g_eventDispatcher.DispatchEvent(EEventID.LoginSuccess, param);
    }

    public override void onPayCancel(PayResult payResult)
    {
        Debug.Log("购买取消");
        StaticParam.CPayResultParam param = StaticParam.sPayResultParam;
        param.SetpayResult(payResult);
        Global.g_eventDispatcher.DispatchEvent(EEventID.PayCancel, param);
    }

    public override void onPayFailed(PayResult payResult)
    {
        Debug.LogError("购买失败" + payResult.ToString());
        StaticParam.CPayResultParam param = StaticParam.sPayResultParam;
        param.SetpayResult(payResult);
        Global.g_eventDispatcher.DispatchEvent(EEventID.PayFailed, param);
    }

    public override void onPaySuccess(PayResult payResult)
    {
        if (payResult == null)
        {
            Debug.LogError("收到购买成功的回调，但是订单信息为空");
            return;
        }
        Debug.Log("购买成功");
        StaticParam.CPayResultParam param = StaticParam.sPayResultParam;
        param.SetpayResult(payResult);
        Global.g_eventDispatcher.DispatchEvent(EEventID.PaySuccess, param);
    }

    public override void onLogoutFailed()
    {
        Debug.LogError("注销失败");
        Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutFailed, null);
    }
    
    public override void onLogoutSuccess()
    {
        Debug.Log("注销成功");
        // Clearing the cached user makes the next _Login go through the SDK login rather than
        // replaying an old session.
        quicksdk.QuickSDK.getInstance().UserInfo(null);
        Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutSuccess, null);
    }

    public override void onExitFailed()
    {
        Debug.LogError("退出失败");
    }

    public override void onExitSuccess()
    {
        Debug.Log("退出成功");
        quicksdk.QuickSDK.getInstance().UserInfo(null);
        Application.Quit();
    }

    // 退出游戏的对话框 - 点击确定
    public override void onShowTipsOK()
    {
        quicksdk.QuickSDK.getInstance().exit();
    }

    // 退出游戏的对话框 - 点击取消
    public override void onShowTipsCancel()
    {
    }


    /// <summary>
    /// Handler for the SDKLogin event and also used for retries; the parameter is ignored, so
    /// callers pass null.
    /// </summary>
    public void _Login(IParam param)
    {
        if (quicksdk.QuickSDK.getInstance().UserInfo() == null)
        {
            quicksdk.QuickSDK.getInstance().login();
        }
        else
        {
            this.onLoginSuccess(quicksdk.QuickSDK.getInstance().UserInfo());
        }
    }

    public void _Logout(IParam param)
    {
        quicksdk.QuickSDK.getInstance().logout();
    }

    public void _Pay(IParam param)
    {
        // Only a CPayInfoParam carries the order and role that the SDK pay call needs; anything
        // else is logged and dropped.
        if (param == null || !(param is StaticParam.CPayInfoParam))
        {
            Debug.LogError("请求支付，但是支付信息为空");
            return;
        }

        StaticParam.CPayInfoParam payInfo = (StaticParam.CPayInfoParam)param;
        OrderInfo order = payInfo.GetOrderInfo();
        GameRoleInfo role = payInfo.GetRoleInfo();

        if (order == null || role == null)
        {
            Debug.LogError("支付失败，订单信息：" + order + " 角色信息：" + role);
            // Builds a PayResult locally and sends it through onPayFailed, so listeners get the
            // same PayFailed event as for an SDK failure. For example, with an order but no role,
            // cpOrderId and extraParam come from the order; with no order they fall back to "0"
            // and null.
            PayResult result = new PayResult();
            result.orderId = "-1";
            result.extraParam = order != null ? order.extrasParams : null;
            result.cpOrderId = order != null ? order.cpOrderID : "0";
            this.onPayFailed(result);
            return;
        }

        quicksdk.QuickSDK.getInstance().pay(order, role);
    }

    public void _Exit(IParam param)
    {
        // 渠道提供退出页面处理
        if (quicksdk.QuickSDK.getInstance().isChannelHasExitDialog())
        {
            quicksdk.QuickSDK.getInstance().exit();
        }
        else
        {
            // The last two arguments name the callback methods onShowTipsOK and onShowTipsCancel
            // on this listener.
            quicksdk.QuickSDK.getInstance().ShowTips("提示", "是否退出游戏", "退出", "取消", "onShowTipsOK", "onShowTipsCancel");
        }
    }
    
    // 强制登录检查
    public void ReCheck()
    {
        if (!quicksdk.QuickSDK.getInstance().IsLogin())
        {
            this._Login(null);
        }
    }
} 
