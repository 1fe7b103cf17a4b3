/*
 * Unity component that receives the SDK's results as string messages and turns them into game
 * events, and also forwards the game's SDK requests to the SelroTor singleton. Login success
 * parses a JSON reply, fills the shared login parameter, stores a new user on the singleton and
 * dispatches LoginSuccess. Login failure, logout failure and account switch call _Login again
 * afterwards, and the two failures dispatch their failure event first. Pay and exit requests go
 * the other way: _Pay checks its parameter before calling the SDK, and _Exit either exits directly
 * or shows a native dialog whose buttons call back by method name.
 */
using selrotor;
using System;
using Tower;
using UnityEngine;

namespace selrotor
{
    /// <summary>
    /// SDK回调对象，由SDK触发，通知游戏端SDK回调信息。
    /// </summary>
    public class SelroTorCallback : MonoBehaviour
    {
        /// <summary>
        /// 登录成功回调。
        /// </summary>
        /// <param name="data">登录返回值</param>
        public void OnLoginSuccess(String data)
        {
            // The login parameter is a shared object from StaticParam, so each login writes into
            // the same instance through its setters.
            StaticParam.CLoginParam loginParam = StaticParam.sLoginParam;
            try
            {
                SimpleJSON.JSONClass jsonData = SimpleJSON.JSONNode.Parse(data) as SimpleJSON.JSONClass;
                // The user fields sit in a nested "data" object that is turned back into text and
                // parsed again, while the token is read from the top level; for
                // {"data":{"uuid":"u1"},"token":"t1"} the id becomes u1 and the token t1.
                String userInfoData = jsonData["data"].ToString();
                SimpleJSON.JSONClass userInfo = SimpleJSON.JSONNode.Parse(userInfoData) as SimpleJSON.JSONClass;
                loginParam.SetUserId(userInfo["uuid"].Value);
                loginParam.SetUserToken(jsonData["token"].Value);
                loginParam.SetChannelId(SelroTor.getInstance().GetChannelType());

                UserInfo olduser = new UserInfo();
                olduser.uid = loginParam.GetUserId();
                olduser.token = loginParam.GetUserToken();
                UserInfo user = SelroTor.getInstance().UserInfo();
                // A non-null user on the singleton is what _Login treats as logged in, so it is
                // stored before LoginSuccess goes out.
                SelroTor.getInstance().UserInfo(olduser);
                Global.g_eventDispatcher.DispatchEvent(EEventID.LoginSuccess, loginParam);
            }
            catch(Exception e)
            {
                // Any parse or lookup failure, such as a missing "data" member, is reported as
                // LoginFailed with a fixed message.
                Debug.LogError(e.ToString());
                ErrorMsg msg = new ErrorMsg();
                msg.errMsg = "登录异常";
                StaticParam.CErrorMsgParam param = StaticParam.sErrorMsgParam;
                param.SetErrorMessage(msg);
                Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, param);
            }
        }
        /// <summary>
        /// 用户登陆失败回调。
        /// </summary>
        /// <param name="data">登录返回值</param>
        private void OnLoginFailed(String data)
        {
            Debug.Log(" 登录失败: " + data);

            ErrorMsg errMsg = new ErrorMsg();
            // A null or empty payload leaves errMsg unset; a payload that fails to parse is logged
            // and the event is still dispatched.
            if(data != null && data.Length > 0)
            {
                try
                {
                    SimpleJSON.JSONClass json = SimpleJSON.JSON.Parse(data) as SimpleJSON.JSONClass;
                    errMsg.errMsg = json["errorMsg"].Value;
                }
                catch(Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }

            StaticParam.CErrorMsgParam failedParam = StaticParam.sErrorMsgParam;
            failedParam.SetErrorMessage(errMsg);
            Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, failedParam);
            // With no stored user, _Login starts a new SDK login, so a failure is followed by
            // another login attempt.
            _Login(null);
        }
        /// <summary>
        /// 注销成功回调。
        /// </summary>
        private void OnLogoutSuccess()
        {
            Debug.Log(" 登出成功");
            // Clearing the stored user makes the next _Login call start a new SDK login.
            SelroTor.getInstance().UserInfo(null);
            Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutSuccess, null);
        }
        /// <summary>
        /// 注销失败回调。
        /// </summary>
        private void OnLogoutFailed(String data)
        {
            Debug.Log(" 登出失败");
            StaticParam.CErrorMsgParam msgParam = StaticParam.sErrorMsgParam;
            ErrorMsg errorMsg = new ErrorMsg();
            errorMsg.errMsg = data;
            msgParam.SetErrorMessage(errorMsg);
            Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutFailed, msgParam);
            _Login(null);
        }
        /// <summary>
        /// 切换账号回调。
        /// </summary>
        private void OnAccountSwitch(String data)
        {
            Debug.Log(" 切换账号");
            Debug.LogError("snake onAccountSwitch 不应被回调");
            _Login(null);
        }
        /// <summary>
        /// 支付成功回调。
        /// </summary>
        private void OnPaySuccess(String data)
        {
            // Without order data there is nothing to pass on, so no PaySuccess event is sent.
            if(data == null || data.Length == 0)
            {
                Debug.LogError("收到购买成功的回调，但是订单信息为空");
                return;
            }
            Debug.Log("购买成功" );
            StaticParam.CPayResultParam resultParam = StaticParam.sPayResultParam;
            // The raw callback text becomes extraParam on the shared pay result that listeners
            // read.
            resultParam.GetPayResult().extraParam = data;
            Global.g_eventDispatcher.DispatchEvent(EEventID.PaySuccess, resultParam);
        }
        /// <summary>
        /// 支付失败回调。
        /// </summary>
        private void OnPayFailed(String data)
        {
            Debug.LogError("购买失败" + data);
            StaticParam.CPayResultParam resultParam = StaticParam.sPayResultParam;
            // Failures clear extraParam so a listener does not see the data of an earlier success.
            resultParam.GetPayResult().extraParam = null;
            Global.g_eventDispatcher.DispatchEvent(EEventID.PayFailed, resultParam);
        }

        /// <summary>
        /// 退出游戏成功回调
        /// </summary>
        private void OnExitSuccess()
        {
            Debug.Log("退出成功");
            SelroTor.getInstance().UserInfo(null);
            Application.Quit();
        }

        /// <summary>
        /// 退出游戏失败回调
        /// </summary>
        private void OnExitFailed(String data)
        {
            Debug.LogError("退出失败");

        }

        private void Start()
        {
            // Each SDK request event from the game is routed to the matching underscore method
            // below, with this component as the listener's owner.
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogin, _Login, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogout, _Logout, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKPay, _Pay, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKExit, _Exit, this);
        }

        public void _Login(IParam param)
        {
            // A new SDK login is requested only when no user is stored.
            if(SelroTor.getInstance().UserInfo() == null)
            {
                SelroTor.getInstance().Login("new_Login");
            }
            else
            {
                try
                {
                }
                catch(Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }

        public void _Logout(IParam param)
        {
            SelroTor.getInstance().Logout();
        }

        public void _Pay(IParam param)
        {
            // The parameter must be a pay info object; anything else is logged and dropped without
            // a PayFailed event.
            if(param == null || !(param is StaticParam.CPayInfoParam))
            {
                Debug.LogError("请求支付，但是支付信息为空");
                return;
            }
            StaticParam.CPayInfoParam product = param as StaticParam.CPayInfoParam;
            OrderInfo orderInfo = product.GetOrderInfo();
            GameRoleInfo gameRoleInfo = product.GetRoleInfo();
            if(orderInfo == null || gameRoleInfo == null)
            {
                Debug.LogError("支付失败，订单信息：" + orderInfo + " 角色信息：" + gameRoleInfo);
                PayResult payResult = new PayResult();
                payResult.orderId = "-1";
                payResult.extraParam = orderInfo != null ? orderInfo.extrasParams : null;
                payResult.cpOrderId = orderInfo != null ? orderInfo.cpOrderID : "0";
                // Missing order or role info is reported through OnPayFailed, which dispatches
                // PayFailed with extraParam cleared.
                OnPayFailed("订单信息为空");
                return;
            }
            SelroTor.getInstance().Pay(orderInfo, gameRoleInfo);
        }

        public void _Exit(IParam param)
        {
            // When the channel handles exit confirmation itself the SDK exit is called directly;
            // otherwise a native dialog asks first.
            if(SelroTor.getInstance().HasExitConfirm())
            {
                SelroTor.getInstance().Exit();
            }
            else
            {
                // The last two arguments name the methods on this component that the dialog's OK
                // and cancel buttons trigger.
                SelroTor.getInstance().ShowTips("提示", "是否退出游戏", "退出", "取消", "onShowTipsOK", "onShowTipsCancel");
            }
        }

        /// <summary>
        /// Pressing OK in the dialog exits through the SDK; cancel does nothing.
        /// </summary>
        public void onShowTipsOK()
        {
            SelroTor.getInstance().Exit();
        }

        public void onShowTipsCancel()
        {
        }

        public void ReCheck()
        {
        }
    }

}
