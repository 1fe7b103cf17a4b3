/*
 * Bridges the game to a native iOS SDK in two parts. SelroToriOS wraps imported native functions
 * behind a lazily created singleton. SnakedkCallbackiOS is the Unity component that receives
 * native messages; its capitalised string handlers parse JSON payloads into typed objects and pass
 * them to lower-case typed handlers, which fill shared parameter objects and dispatch game events.
 * Requests flow the other way: the component subscribes to the game's SDK events in Start and
 * calls the singleton, and several of the singleton's wrappers reach native code only on an iPhone
 * player. Login state is the singleton's stored user, set on login success and cleared on logout
 * or exit success.
 */
using selrotor;
using System;
using System.Runtime.InteropServices;
using Tower;
using UnityEngine;

namespace selrotor
{
    /// <summary>
    /// Holds both the string entry points that take the native payloads and the typed handlers they
    /// delegate to; the typed handlers are also called directly from C#.
    /// </summary>
    public class SnakedkCallbackiOS : MonoBehaviour
    {
        /// <summary>
        /// 登录成功回调。
        /// </summary>
        /// <param name="data">登录返回值</param>
        public void onLoginSuccess(String data)
        {
            // The login parameter is a shared object written through its setters on every
            // successful login.
            StaticParam.CLoginParam loginParam = StaticParam.sLoginParam;
            try
            {
                // Both id and token are read from the nested "data" object, which is serialised
                // and reparsed; for {"data":{"uuid":"u1","token":"t1"}} the stored id is u1 and
                // the token t1.
                SimpleJSON.JSONClass jsonData = SimpleJSON.JSONNode.Parse(data) as SimpleJSON.JSONClass;
                String userInfoData = jsonData["data"].ToString();
                SimpleJSON.JSONClass userInfo = SimpleJSON.JSONNode.Parse(userInfoData) as SimpleJSON.JSONClass;
                loginParam.SetUserId(userInfo["uuid"].Value);
                loginParam.SetUserToken(userInfo["token"].Value);
                loginParam.SetChannelId(SelroToriOS.getInstance().GetChannelType());

                UserInfo olduser = new UserInfo();
                olduser.uid = loginParam.GetUserId();
                olduser.token = loginParam.GetUserToken();
                UserInfo user = SelroToriOS.getInstance().UserInfo();
                // Storing the user makes IsLogin return true, so _Login and ReCheck stop starting
                // new logins.
                SelroToriOS.getInstance().UserInfo(olduser);
                Global.g_eventDispatcher.DispatchEvent(EEventID.LoginSuccess, loginParam);
            }
            catch(Exception e)
            {
                // A parse or lookup failure becomes a LoginFailed event with a fixed message.
                Debug.LogError(e.ToString());
                ErrorMsg msg = new ErrorMsg();
                msg.errMsg = "登录异常";
                StaticParam.CErrorMsgParam param = StaticParam.sErrorMsgParam;
                param.SetErrorMessage(msg);
                Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, param);
            }
        }

        /// <summary>
        /// Dispatches LoginFailed with the given message; unlike onLogoutFailed, it starts no new
        /// login.
        /// </summary>
        public void onLoginFailed(ErrorMsg errMsg)
        {
            StaticParam.CErrorMsgParam failedParam = StaticParam.sErrorMsgParam;
            failedParam.SetErrorMessage(errMsg);
            Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, failedParam);
        }

        public void onLogoutSuccess()
        {
            SelroToriOS.getInstance().UserInfo(null);
            Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutSuccess, null);
        }

        /// <summary>
        /// Forwards the ready-made error parameter, then calls _Login, which starts a login only if
        /// no user is stored.
        /// </summary>
        public void onLogoutFailed(StaticParam.CErrorMsgParam errorParam)
        {
            Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutFailed, errorParam);
            _Login(null);
        }

        private void OnAccountSwitch(String data)
        {
            Debug.LogError("snake onAccountSwitch 不应被回调");
        }

        public void onPaySuccess(PayResult payResult)
        {
            StaticParam.CPayResultParam resultParam = StaticParam.sPayResultParam;
            // Only extraParam is copied into the shared pay result; the order ids in payResult are
            // not carried into the event.
            resultParam.GetPayResult().extraParam = payResult.extraParam;
            Global.g_eventDispatcher.DispatchEvent(EEventID.PaySuccess, resultParam);
        }

        public void onPayFailed(PayResult payResult)
        {
            StaticParam.CPayResultParam resultParam = StaticParam.sPayResultParam;
            resultParam.GetPayResult().extraParam = payResult.extraParam;
            Global.g_eventDispatcher.DispatchEvent(EEventID.PayFailed, resultParam);
        }

        public void onExitSuccess()
        {
            Debug.Log("退出成功");
            // Clearing the user before quitting leaves IsLogin false for anything still running.
            SelroToriOS.getInstance().UserInfo(null);
            Application.Quit();
        }

        public void onExitFailed()
        {
        }

        public void onShowTipsCancel()
        {
        }

        public void OnLoginSuccess(string msg)
        {
            SimpleJSON.JSONNode data = SimpleJSON.JSONNode.Parse(msg);
            UserInfo userInfo = new UserInfo();
            userInfo.uid = data["uuid"].Value;
            userInfo.token = data["token"].Value;

            // The raw message is passed on, and onLoginSuccess looks for the user fields under a
            // "data" member inside it.
            this.onLoginSuccess(msg);
            Debug.Log("登录成功");
        }

        public void OnLoginFailed(string msg)
        {
            // Reads errorMsg from the JSON payload and hands a typed ErrorMsg to onLoginFailed.
            SimpleJSON.JSONNode data = SimpleJSON.JSONNode.Parse(msg);
            ErrorMsg errMsg = new ErrorMsg();
            errMsg.errMsg = data["errorMsg"].Value;
            this.onLoginFailed(errMsg);
            Debug.Log("登录失败");
        }

        public void OnLogoutSuccess(string msg)
        {
            // The native message text is not used; only the cleared user and the event matter.
            this.onLogoutSuccess();
        }

        /// <summary>
        /// String overload of onLogoutFailed: the raw text becomes the error message, wrapped in
        /// the shared error parameter, and the call resolves to the typed overload, which
        /// dispatches it.
        /// </summary>
        public void onLogoutFailed(String msg)
        {
            StaticParam.CErrorMsgParam msgParam = StaticParam.sErrorMsgParam;
            ErrorMsg errorMsg = new ErrorMsg();
            errorMsg.errMsg = msg;
            msgParam.SetErrorMessage(errorMsg);
            this.onLogoutFailed(msgParam);
        }

        public void OnPaySuccess(string msg)
        {
            // cpOrderId, orderId and extraParam are each read into a PayResult, e.g.
            // {"cpOrderId":"c1","orderId":"o1","extraParam":"x"} gives c1, o1 and x.
            SimpleJSON.JSONNode data = SimpleJSON.JSONNode.Parse(msg);
            PayResult payResult = new PayResult();
            payResult.cpOrderId = data["cpOrderId"].Value;
            payResult.orderId = data["orderId"].Value;
            payResult.extraParam = data["extraParam"].Value;
            this.onPaySuccess(payResult);
            Debug.Log("购买成功");
        }

        public void OnPayFailed(string msg)
        {
            // Same mapping as OnPaySuccess, ending in a PayFailed event.
            SimpleJSON.JSONNode data = SimpleJSON.JSONNode.Parse(msg);
            PayResult payResult = new PayResult();
            payResult.cpOrderId = data["cpOrderId"].Value;
            payResult.orderId = data["orderId"].Value;
            payResult.extraParam = data["extraParam"].Value;
            this.onPayFailed(payResult);
            Debug.Log("购买失败");
        }

        public void OnExitSuccess(string msg)
        {
            // A native exit success clears the stored user and quits the app.
            this.onExitSuccess();
        }
        public void OnExitFailed(string msg)
        {
            this.onExitFailed();
        }


        public void onShowTipsOK()
        {
            // OK on the native exit dialog calls the SDK exit directly.
            SelroToriOS.getInstance().ExitGame();
        }

        private void Start()
        {
            // The exit request goes to _ExitGame; login, logout and pay go to the same-named
            // methods.
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogin, _Login, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogout, _Logout, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKPay, _Pay, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKExit, _ExitGame, this);
        }

        public void _Login(IParam param)
        {
            // Starts a native login with an empty transaction string, only when no user is stored.
            if(SelroToriOS.getInstance().UserInfo() == null)
            {
                SelroToriOS.getInstance().OnLogin(string.Empty);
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
            SelroToriOS.getInstance().OnLogout();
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
                // The built result is passed straight to the typed overload, which dispatches
                // PayFailed.
                this.onPayFailed(payResult);
                return;
            }
            // Pay repeats the null checks and catches exceptions from the native call.
            SelroToriOS.getInstance().Pay(orderInfo, gameRoleInfo);
        }

        public void _ExitGame(IParam param)
        {
            // ExitGame calls native code only on an iPhone player, so elsewhere this branch has no
            // effect.
            if(SelroToriOS.getInstance().HasExitConfirm())
            {
                SelroToriOS.getInstance().ExitGame();
            }
            else
            {
                SelroToriOS.getInstance().ShowTips("提示", "是否退出游戏", "退出", "取消", "onShowTipsOK", "onShowTipsCancel");
            }
        }

        public void ReCheck()
        {
            // Starts a login when the singleton reports no stored user.
            if(!SelroToriOS.getInstance().IsLogin())
            {
                _Login(null);
            }
        }
    }

    /// <summary>
    /// SelroTor接口类
    /// </summary>
    public class SelroToriOS : SDKInterface
    {
        /// <summary>
        /// Created on the first getInstance call; the class is not a MonoBehaviour, so it is built
        /// with new.
        /// </summary>
        private static SelroToriOS _instance;

        /// <summary>
        /// These functions are resolved from the statically linked native library ("__Internal"),
        /// which exists only in an iOS build; this is why several wrappers check the platform
        /// first.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void initialize(string gameObj);

        [DllImport("__Internal")]
        private static extern bool isSdkInited();

        [DllImport("__Internal")]
        private static extern bool supportUserCenter();

        [DllImport("__Internal")]
        private static extern bool hasExitConfirm();

        [DllImport("__Internal")]
        private static extern int login(string trans);

        [DllImport("__Internal")]
        private static extern int logout();

        [DllImport("__Internal")]
        private static extern void switchAccount();//切换登录


        [DllImport("__Internal")]
        private static extern int getAppID();

        [DllImport("__Internal")]
        private static extern int getChannelID();


        [DllImport("__Internal")]
        private static extern void pay(string productID, string productName, string productDesc, int count, double amount, string callbackUrl, string extras);

        [DllImport("__Internal")]
        private static extern int getCurrentChannelType();

        [DllImport("__Internal")]
        public static extern void updateRoleInfo(string serverID, string serverName, string gameRoleName, string gameRoleID, string gameUserBalance, string vipLevel, string gameUserLevel, string partyName);



        [DllImport("__Internal")]
        public static extern void exitGame();

        [DllImport("__Internal")]
        public static extern void showToolbar(int positionOption);

        [DllImport("__Internal")]
        public static extern void HideToolbar();

        [DllImport("__Internal")]
        public static extern int enterUserCenter(string trans);

        [DllImport("__Internal")]
        private static extern string deviceModel();

        [DllImport("__Internal")]
        public static extern int getInitStatus();

        [DllImport("__Internal")]
        public static extern bool isLowMemory();

        [DllImport("__Internal")]
        public static extern int getURLFileSize(string url);

        [DllImport("__Internal")]
        public static extern long getPathFreeSpace();

        [DllImport("__Internal")]
        public static extern void installApp(string path);

        [DllImport("__Internal")]
        public static extern void showTips(string title, string content, string ok, string cancel, string okCall, string cancelCall);



        /// <summary>
        /// The stored user; null means logged out, and the callback component sets and clears it
        /// through UserInfo.
        /// </summary>
        private UserInfo m_userInfo;

        public SelroToriOS()
        {
        }

        /// <summary>
        /// Creates the instance on first use; later calls return that same object.
        /// </summary>
        public static SelroToriOS getInstance()
        {
            if(_instance == null)
            {
                _instance = new SelroToriOS();
            }

            return _instance;
        }

        public void init()
        {
        }

        /// <summary>
        /// SDK初始化接口。
        /// 在Start方法中调用
        /// </summary>

        public void selroTorCallback(SnakedkCallbackiOS gameObj)
        {
            // The callback GameObject's name is passed to native initialize, and only on an iPhone
            // player.
            string name = gameObj.gameObject.name;
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                initialize(name);
            }
        }

        public void OnLogin(string trans)
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                login(trans);
            }
        }

        public void OnLogout()
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                logout();
            }
        }

        /// <summary>
        /// 确认当前渠道是否需要游戏弹出确认窗口
        /// </summary>
        /// <returns>当前渠道是否需要游戏弹出确认窗口， 返回true表示不需要弹出确认；返回false表示需要弹出确认。</returns>
        public bool HasExitConfirm()
        {

            return hasExitConfirm();
        }

        /// <summary>
        /// 当前渠道是否支持用户中心功能。
        /// </summary>
        public bool SupportUserCenter()
        {
            // Off an iPhone player the && stops before the native call, so the result is false.
            return Application.platform == RuntimePlatform.IPhonePlayer && supportUserCenter();
        }

        public void OnUserCenter(string trans)
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                enterUserCenter(trans);
            }
        }

        public void AccountSwitch()
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                switchAccount();
            }
        }

        /// <summary>
        /// 支付充值。
        /// </summary>
        /// <param name="orderInfo">充值信息。</param>
        public void Pay(OrderInfo orderInfo, GameRoleInfo gameRoleInfo)
        {
            if(orderInfo == null || gameRoleInfo == null)
            {
                return;
            }
            try
            {
                // Order fields map in order to the native pay arguments: goods id, name,
                // description, count, amount, callback URL and extras.
                pay(orderInfo.goodsID, orderInfo.goodsName,
                        orderInfo.goodsDesc, orderInfo.count, orderInfo.amount,
                        orderInfo.callbackUrl, orderInfo.extrasParams);
            }
            catch(Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// 上报游戏数据信息，该方法游戏角色创建成功、登陆成功、角色升级时调用。
        /// 调用时间点： 1.游戏角色创建和游戏角色等级变化后 2.进入游戏场景，角色登陆成功后
        /// </summary>
        /// <param name="gameRoleInfo">角色信息。</param>
        public void SetExtraData(GameRoleInfo gameRoleInfo)
        {
            // Reporting needs a role object with non-empty role and server ids; otherwise the
            // method returns without calling native code.
            if(gameRoleInfo == null)
            {
                return;
            }

            if(string.IsNullOrEmpty(gameRoleInfo.gameRoleID))
            {
                return;
            }

            if(string.IsNullOrEmpty(gameRoleInfo.serverID))
            {
                return;
            }

            Debug.LogError(gameRoleInfo.ToString());
            try
            {
                updateRoleInfo(gameRoleInfo.serverID, gameRoleInfo.serverName, gameRoleInfo.gameRoleName,
                        gameRoleInfo.gameRoleID, gameRoleInfo.gameRoleBalance, gameRoleInfo.vipLevel,
                        gameRoleInfo.gameRoleLevel, gameRoleInfo.partyName);
            }
            catch(Exception e)
            {
                Debug.LogError(e);
            }
        }

        public void ExitGame()
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {

                if(HasExitConfirm())
                {
                    //直接退出
                }

                exitGame();
            }
        }

        public override void Initialize()
        {
        }

        public override bool IsLowMemory()
        {
            return isLowMemory();
        }

        public override void InstallApp(string path)
        {
            installApp(path);
        }

        public override bool IsLogin()
        {
            return m_userInfo != null;
        }

        /// <summary>
        /// The native channel number is returned as text, so 12 becomes "12".
        /// </summary>
        public override string GetChannelType()
        {
            return getChannelID().ToString();
        }

        public override string GetChannelName()
        {
            return "snake_ChannelName";
        }

        public override string GetChannelVersion()
        {
            return "0";
        }

        /// <summary>
        /// isCreate is not used; creation and later updates are reported the same way through
        /// SetExtraData.
        /// </summary>
        public override void UpdateRoleInfo(GameRoleInfo roleInfo, bool isCreate)
        {
            SetExtraData(roleInfo);
        }

        public override string GetAppId()
        {
            return getAppID().ToString();
        }

        public override int GetURLFileSize(string url)
        {
            // Reports 0 for every URL without calling native code.
            return 0;
        }

        public override bool IsDiskLowMemory()
        {
            // Free space is compared with 1024 * 1024 = 1,048,576 in whatever unit
            // getPathFreeSpace returns, so 500000 counts as low and 2000000 does not.
            long amount = getPathFreeSpace();
            Debuger.Log("磁盘内存剩余：", amount);
            return amount < 1024 * 1024;
        }

        public override void UnityLog(string log)
        {
            Debuger.Log(log);
        }

        public void UserInfo(UserInfo userInfo)
        {
            // The setter and getter are overloads that share the name UserInfo; passing null marks
            // the user as logged out for IsLogin and _Login.
            this.m_userInfo = userInfo;
        }

        public UserInfo UserInfo()
        {
            return this.m_userInfo;
        }

        public void ShowTips(String title, String content, String ok, String cancel, String okCall, String cancelCall)
        {
            // okCall and cancelCall are method names on the callback component, such as
            // onShowTipsOK and onShowTipsCancel.
            showTips(title, content, ok, cancel, okCall, cancelCall);
        }
    }
}
