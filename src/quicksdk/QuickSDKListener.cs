/*
 * Turns the SDK's JSON callback strings into UserInfo, ErrorMsg and PayResult objects and hands
 * each to one abstract on* handler that a game subclass implements. Registration with
 * quicksdk.QuickSDK happens in Unity's Awake, before any of these methods can be reached through
 * the listener. Each public On* method parses with SimpleJSON and calls exactly one handler. The
 * init and tips handlers have no On* counterpart in this class.
 */
using System;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Receives QuickSDK's answers. The Java side sends JSON text to the On* methods below, which
/// turn it into the SDK's data classes and call the matching on* callback of the game's subclass.
/// </summary>
public abstract class QuickSDKListener : MonoBehaviour
{
    public abstract void onInitSuccess();
    public abstract void onInitFailed(ErrorMsg message);
    public abstract void onLoginSuccess(UserInfo userInfo);
    public abstract void onLoginFailed(ErrorMsg errMsg);
    public abstract void onLogoutSuccess();
    public abstract void onLogoutFailed();
    public abstract void onPaySuccess(PayResult payResult);
    public abstract void onPayFailed(PayResult payResult);
    public abstract void onPayCancel(PayResult payResult);
    public abstract void onExitSuccess();
    public abstract void onExitFailed();
    public abstract void onShowTipsOK();
    public abstract void onShowTipsCancel();

    /// <summary>
    /// Registers this object as the receiver of the SDK's answers.
    /// </summary>
    protected void Awake()
    {
        quicksdk.QuickSDK.getInstance().setListener(this);
    }

    /// <summary>
    /// {"data":{"uuid","userName"},"token"}
    /// </summary>
    public void OnLoginSuccess(string json)
    {
        // The uuid inside data is stored as uid, and token sits at the top level beside data. For
        // example, {"data":{"uuid":"7","userName":"a"},"token":"t"} gives uid "7", userName "a"
        // and token "t".
        JSONNode node = JSON.Parse(json);
        UserInfo user = new UserInfo();
        user.uid = node["data"]["uuid"].Value;
        user.userName = node["data"]["userName"].Value;
        user.token = node["token"].Value;
        onLoginSuccess(user);
    }

    public void OnLoginFailed(string json)
    {
        onLoginFailed(ToErrorMsg(json));
    }

    /// <summary>
    /// Takes no text, unlike the failure variants.
    /// </summary>
    public void OnLogoutSuccess()
    {
        onLogoutSuccess();
    }

    /// <summary>
    /// The JSON text is not read, because onLogoutFailed takes no arguments.
    /// </summary>
    public void OnLogoutFailed(string json)
    {
        onLogoutFailed();
    }

    public void OnPaySuccess(string json)
    {
        onPaySuccess(ToPayResult(json));
    }

    public void OnPayFailed(string json)
    {
        onPayFailed(ToPayResult(json));
    }

    public void OnPayCancel(string json)
    {
        onPayCancel(ToPayResult(json));
    }

    public void OnExitSuccess()
    {
        onExitSuccess();
    }

    /// <summary>
    /// The JSON text is not read, because onExitFailed takes no arguments.
    /// </summary>
    public void OnExitFailed(string json)
    {
        onExitFailed();
    }

    private static ErrorMsg ToErrorMsg(string json)
    {
        ErrorMsg msg = new ErrorMsg();
        // Null or empty text never reaches Parse, which throws on empty input, so errMsg keeps
        // whatever default ErrorMsg gives it.
        if (!string.IsNullOrEmpty(json))
            msg.errMsg = JSON.Parse(json)["errorMsg"].Value;
        return msg;
    }

    private static PayResult ToPayResult(string json)
    {
        // Parse throws on empty text, so null or empty becomes "{}" and all three fields are read
        // from an empty object.
        JSONNode node = JSON.Parse(string.IsNullOrEmpty(json) ? "{}" : json);
        PayResult result = new PayResult();
        result.orderId = node["orderId"].Value;
        result.cpOrderId = node["cpOrderId"].Value;
        result.extraParam = node["extraParam"].Value;
        return result;
    }
}
