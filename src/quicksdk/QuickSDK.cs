using System;
using UnityEngine;
using SimpleJSON;

namespace quicksdk
{
    /// <summary>
    /// QuickSDK's game-side entry. Every request goes to the Java side through AndroidCallObject,
    /// which answers by a message to the QuickSDKListener's GameObject.
    /// </summary>
    public class QuickSDK
    {
        private static QuickSDK _instance;
        private UserInfo m_userInfo;

        public static QuickSDK getInstance()
        {
            if (_instance == null)
                _instance = new QuickSDK();
            return _instance;
        }

        /// <summary>
        /// Names the GameObject that receives the SDK's answers. QuickSDKListener calls it when it
        /// wakes.
        /// </summary>
        public void setListener(QuickSDKListener listener)
        {
            AndroidCallObject.Singleton.AndroidCallMethod("gameInitSuccess", listener.gameObject.name);
        }

        public void UserInfo(UserInfo userInfo)
        {
            m_userInfo = userInfo;
        }

        public UserInfo UserInfo()
        {
            return m_userInfo;
        }

        public bool IsLogin()
        {
            return m_userInfo != null;
        }

        /// <summary>
        /// The channel number; a channel id that is not a number counts as 0.
        /// </summary>
        public int channelType()
        {
            int type;
            int.TryParse(AndroidCallObject.Singleton.AndroidCallMethod<string>("GetChannelId"), out type);
            return type;
        }

        public void login()
        {
            AndroidCallObject.Singleton.AndroidCallMethod("login", "quicksdk");
        }

        public void logout()
        {
            AndroidCallObject.Singleton.AndroidCallMethod("logout");
        }

        public bool isChannelHasExitDialog()
        {
            return AndroidCallObject.Singleton.AndroidCallMethod<bool>("hasExitConfirm");
        }

        public void exit()
        {
            AndroidCallObject.Singleton.AndroidCallMethod("exit");
        }

        /// <summary>
        /// okCall and cancelCall name the listener methods the dialog's buttons call.
        /// </summary>
        public void ShowTips(string title, string content, string ok, string cancel, string okCall, string cancelCall)
        {
            AndroidCallObject.Singleton.AndroidCallMethod("OnShowTips", title, content, ok, cancel, okCall, cancelCall);
        }

        /// <summary>
        /// Sends the order as JSON with the same keys SelroTor.Pay uses; the role is not part of
        /// the order.
        /// </summary>
        public void pay(OrderInfo orderInfo, GameRoleInfo gameRoleInfo)
        {
            if (orderInfo == null || gameRoleInfo == null)
                return;
            JSONClass json = new JSONClass();
            json.Add("count", orderInfo.count.ToString());
            json.Add("totalMoney", orderInfo.amount.ToString());
            json.Add("productId", orderInfo.goodsID == null ? string.Empty : orderInfo.goodsID);
            json.Add("productName", orderInfo.goodsName == null ? string.Empty : orderInfo.goodsName);
            json.Add("productDesc", orderInfo.goodsDesc == null ? string.Empty : orderInfo.goodsDesc);
            json.Add("callBackInfo", orderInfo.extrasParams == null ? string.Empty : orderInfo.extrasParams);
            json.Add("callBackUrl", orderInfo.callbackUrl == null ? string.Empty : orderInfo.callbackUrl);
            AndroidCallObject.Singleton.AndroidCallMethod("pay", json.ToString());
        }
    }
}
