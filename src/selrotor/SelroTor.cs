/*
 * Wraps a native Android SDK for a Unity game as a lazily created singleton. Most calls are
 * forwarded by method name and arguments through quicksdk.AndroidCallObject. Structured data such
 * as orders, role details and notification batches is first packed into SimpleJSON objects and
 * sent as text. Login state lives only in this object: it is set when the caller passes a UserInfo
 * and read by IsLogin. Local notifications are rebuilt from configuration beans plus optional
 * extras, using dates saved in PlayerPrefs to skip or shorten entries, and are then registered
 * with the native side one by one.
 */
using System;
using UnityEngine;
using quicksdk;
using SimpleJSON;
using System.Collections.Generic;
using Data.Beans;

namespace selrotor
{
    public class SelroTor : SDKInterface
    {
        /// <summary>
        /// Notification ids that cancelSpecailNotifications cancels together.
        /// </summary>
        private const int fixed_id0 = 111000;
        private const int fixed_id1 = 111001;
        private const int fixed_id2 = 111002;
        /// <summary>
        /// Created on the first getInstance call. The public constructor still allows separate
        /// instances, and those do not share this one's login state.
        /// </summary>
        private static SelroTor _instance = null;
        private UserInfo m_userInfo = null;
        /// <summary>
        /// Set to true by initNotification.
        /// </summary>
        public bool IsNotifyInit;

        public SelroTor()
        {
        }

        public static SelroTor getInstance()
        {
            if (_instance == null)
                _instance = new SelroTor();
            return _instance;
        }

        public void setListener(SelroTorCallback gameObj)
        {
            // Only the name of the callback's GameObject is sent to the native "gameInitSuccess"
            // method; the callback object itself is not kept.
            SDKCall("gameInitSuccess", gameObj.gameObject.name);
        }

        /// <summary>
        /// This generic overload returns the native method's result as T, while the non-generic
        /// overload below discards any result.
        /// </summary>
        private T SDKCall<T>(string method, params object[] param)
        {
            return quicksdk.AndroidCallObject.Singleton.AndroidCallMethod<T>(method, param);
        }

        private void SDKCall(string method, params object[] param)
        {
            quicksdk.AndroidCallObject.Singleton.AndroidCallMethod(method, param);
        }

        /// <summary>
        /// 发起登陆
        /// </summary>
        public void Login(string trans)
        {
            SDKCall("login", trans);
        }

        /// <summary>
        /// 发起注销
        /// </summary>
        public void Logout()
        {
            SDKCall("logout");
        }

        /// <summary>
        /// 是否支持渠道的个人中心
        /// </summary>
        /// <returns></returns>
        public bool SupportUserCenter()
        {
            return SDKCall<bool>("isSupportUserCenter");
        }

        /// <summary>
        /// 是否有退出确认界面
        /// </summary>
        /// <returns></returns>
        public bool HasExitConfirm()
        {
            return SDKCall<bool>("hasExitConfirm");
        }

        /// <summary>
        /// 打开渠道的个人中心
        /// </summary>
        public void UserCenter(string trans)
        {
            SDKCall("userCenter", trans);
        }

        /// <summary>
        /// 账号切换
        /// </summary>
        public void AccountSwitch()
        {
            SDKCall("accountSwitch");
        }

        /// <summary>
        /// 发起支付(订单信息，角色信息)
        /// </summary>
        public void Pay(OrderInfo orderInfo, GameRoleInfo gameRoleInfo)
        {
            // Returns silently when either argument is null, although only the order fields are
            // sent.
            if (orderInfo == null || gameRoleInfo == null)
            {
                return;
            }
            try
            {
                // Each nullable string is replaced by an empty string so every key is present, and
                // count and amount are converted with ToString. Any exception while building or
                // calling is logged and not rethrown.
                JSONClass rJson = new JSONClass();
                rJson.Add("count", orderInfo.count.ToString());
                rJson.Add("totalMoney", orderInfo.amount.ToString());
                rJson.Add("productId", orderInfo.goodsID == null ? string.Empty : orderInfo.goodsID);
                rJson.Add("productName", orderInfo.goodsName == null ? string.Empty : orderInfo.goodsName);
                rJson.Add("productDesc", orderInfo.goodsDesc == null ? string.Empty : orderInfo.goodsDesc);
                rJson.Add("callBackInfo", orderInfo.extrasParams == null ? string.Empty : orderInfo.extrasParams);
                rJson.Add("callBackUrl", orderInfo.callbackUrl == null ? string.Empty : orderInfo.callbackUrl);

                SDKCall("pay", rJson.ToString());
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// 设置扩展数据
        /// </summary>
        /// <param name="data"></param>
        public void SetExtraData(string data)
        {
            SDKCall("setExtraData", data);
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        public void Exit()
        {
            SDKCall("exit");
        }

        public override void Initialize()
        {
        }
        
        /// <summary>
        /// 内存是否还有足够
        /// </summary>
        /// <returns></returns>
        public override bool IsLowMemory()
        {
            return SDKCall<bool>("isLowMemory");
        }
        /// <summary>
        /// 安装应用
        /// </summary>
        public override void InstallApp(string path)
        {
            SDKCall("InstallApp", path);
        }

        /// <summary>
        /// 是否登陆
        /// </summary>
        /// <returns></returns>
        public override bool IsLogin()
        {
            // True only after UserInfo(userInfo) has stored a non-null value; no native query is
            // made.
            return m_userInfo != null;
        }

        /// <summary>
        /// 获取渠道类型
        /// </summary>
        /// <returns></returns>
        public override String GetChannelType()
        {
            Debug.Log("Snake ==> GetChannelType");
            // Forwards to the native "GetChannelId" method, while the channel name and version
            // below are constants.
            return SDKCall<String>("GetChannelId");
        }

        /// <summary>
        /// 获取渠道名称
        /// </summary>
        /// <returns></returns>
        public override String GetChannelName()
        {
            return "snake_ChannelName";
        }

        /// <summary>
        /// 获取渠道版本
        /// </summary>
        /// <returns></returns>
        public override String GetChannelVersion()
        {
            return "0";
        }

        /// <summary>
        /// 角色信息接口（必接）
        /// 该接口的功能是为了方便SDK运营后台统计游戏玩家的相关信息，开发者应该在所有相关的环节调用，
        /// 如玩家升级、获取虚拟币、消费虚拟币、进入游戏关卡等等 ，以保证SDK运营后台数据的准确性。
        /// </summary>
        public override void UpdateRoleInfo(GameRoleInfo roleInfo, bool isCreate)
        {
            // Role details reach the SDK only as extra data, because the JSON text is passed
            // through SetExtraData. isCreate does not change the payload.
            JSONClass rJson = new JSONClass();
            rJson.Add("game", "game_name");                       // 游戏名称
            rJson.Add("role_id", roleInfo.gameRoleID);                     // 游戏角色ID
            rJson.Add("role_name", roleInfo.gameRoleName);                   // 游戏角色名(必须新名称才会更新)
            rJson.Add("server_id", roleInfo.serverID);                    // 游戏服务器ID
            rJson.Add("server_name", roleInfo.serverName);                  // 游戏服务器名
            rJson.Add("role_level", roleInfo.gameRoleLevel);                    // 游戏角色等级
            rJson.Add("vip", roleInfo.vipLevel);                         // 游戏角色vip等级
            rJson.Add("balance", roleInfo.gameRoleBalance);                    // 游戏角色游戏币余额(必须新值才会更新)
            rJson.Add("party_name", roleInfo.partyName);                   // 公会名称
            rJson.Add("role_create_time", roleInfo.roleCreateTime);              // 游戏角色创建时间戳

            SetExtraData(rJson.ToString());//设置用户相关信息
        }
        /// <summary>
        /// 获取更新大小
        /// </summary>
        /// <returns></returns>
        public override int GetURLFileSize(string url)
        {
            int size = SDKCall<int>("GetURLFileSize", url);
            return size;
        }

        public override bool IsDiskLowMemory()
        {
            // Asks the native side for free space under the app's persistent data path, and
            // reports low disk when the value is under 1048576 (1024 × 1024).
            long space = SDKCall<long>("GetPathFreeSpace", Application.persistentDataPath);
            Debuger.Log("磁盘内存剩余：", space);
            return space < 1048576;
        }

        public override void UnityLog(string log)
        {
            Debuger.Log(log);
        }

        #region 对外可用接口
        /// <summary>
        /// 登录成功，保存登录信息用
        /// </summary>
        /// <param name="userInfo">登录信息</param>
        public void UserInfo(UserInfo userInfo)
        {
            // Passing null here makes IsLogin return false again.
            m_userInfo = userInfo;
        }

        /// <summary>
        /// 获取登录信息用
        /// </summary>
        /// <returns></returns>
        public UserInfo UserInfo()
        {
            return m_userInfo;
        }

        public void ShowTips(string title, string content, string ok, string cancel,string okCall, string cancelCall)
        {
            // All six strings are forwarded, in this order, to the native "OnShowTips" method.
            SDKCall("OnShowTips",title,content,ok,cancel, okCall, cancelCall);
        }

        public override String GetAppId()
        {
            return SDKCall<String>("GetAppId");
        }

        public override void initNotification(bool containSpecail = false)
        {
            // Runs in this order: clear, mark initialized, then rebuild the regular batch with no
            // extras. The special batch is added only when asked for or when running on iPhone.
            clearNotification();
            IsNotifyInit = true;
            addNotification(new List<t_notifyBean>());
            if (containSpecail || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                addSpecailNotifications();
            }
        }

        //避免在安卓上取消重排序报错
        private void intervalAddSpecailNotify(object obj)
        {
            // On Android the fixed special ids are cancelled and then added again; on other
            // platforms nothing happens.
            if (Application.platform == RuntimePlatform.Android)
            {
                cancelSpecailNotifications();
                addSpecailNotifications();
            }
        }

        public void addSpecailNotifications()
        {
        }

        public void cancelSpecailNotifications()
        {
            // Through cancelNotifications, these ids become the payload "111000+111001+111002".
            List<int> canceList = new List<int>();
            canceList.Add(fixed_id0);
            canceList.Add(fixed_id1);
            canceList.Add(fixed_id2);
            cancelNotifications(canceList);
        }

        /**
         * 初始化一批推送 
         * (会覆盖掉之前的推送)
         */
        public void addNotification(List<t_notifyBean> extraList)
        {
            Debug.LogError("mgr addnofity");

            JSONClass rJson = new JSONClass();

            JSONArray evArray = new JSONArray();
            JSONClass evJson = null;
            // Entries are copied into nlist, so the extras are appended to a separate list and not
            // to the one getAllBean returned.
            List<t_notifyBean> list = ConfigBean.getAllBean<t_notifyBean>();
            List<t_notifyBean> nlist = new List<t_notifyBean>();
            foreach (var v in list)
            {
                nlist.Add(v);
            }

            if (extraList != null)
            {
                nlist.AddRange(extraList);
            }

            int index = 0;
            int keyIndex = 0;

            // Collects ids of entries whose stored date has passed, so they are left out of both
            // the JSON batch and the setNotification calls.
            List<int> jumpIdList = new List<int>();

            foreach (var v in nlist)
            {
                int dayCount = v.t_day;
                // The stored-date key follows the entry's position in the list, not t_id. index
                // only advances for entries that are sent.
                string tagE = "dayNotify_" + keyIndex++;
                string str = PlayerPrefs.GetString(tagE, string.Empty);
                // A stored date is used only when t_is_const is 0 or more and t_day is not -1.
                // Otherwise a fresh date from TimeUtils.getNotifyTime is stored, overwriting any
                // earlier one.
                if (!string.IsNullOrEmpty(str) && v.t_is_const >= 0 && v.t_day != -1)
                {
                    try
                    {
                        DateTime time = DateTime.Parse(str);
                        DateTime nowTime = DateTime.Now;

                        // Reduces the day count by the days elapsed since the stored date. For
                        // example, t_day 3 with a stored day-of-year of 100 and today at 102 gives
                        // 1. A stored time that is not later than now marks the entry as expired.
                        dayCount -= (nowTime.DayOfYear - time.DayOfYear);
                        int ret = DateTime.Compare(time, nowTime);
                        if (ret <= 0)
                        {
                            jumpIdList.Add(v.t_id);
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                        // An unparsable date drops the entry from the JSON batch. Its id is not
                        // added to jumpIdList, so it is still registered with setNotification
                        // below.
                        Debug.LogError("转换本地存储时间错误" + str);
                        continue;
                    }
                }
                else
                {
                    DateTime save = TimeUtils.getNotifyTime(v.t_notify_time, v.t_day);
                    PlayerPrefs.SetString(tagE, save.ToString());
                }
                // index counts only the entries actually put in the batch.
                index++;
                evJson = new JSONClass();
                evJson["t_id"].AsInt = v.t_id;
                evJson["t_day"].AsInt = dayCount;
                evJson["t_notify_time"] = v.t_notify_time;
                evJson["t_content"] = v.t_content;
                // JSONArray.Add ignores the key, so each entry is simply appended.
                evArray.Add(evJson["t_id"].Value, evJson);
            }

            rJson.Add("notifies", evArray);

            String evString = string.Empty;
            Debug.LogError("tuisong info : " + rJson.ToString());
            // When no entries were sent, an empty string is passed instead of the JSON, even
            // though the "notifies" array was built.
            if (index > 0 && rJson != null)
            {
                evString = rJson.ToString();
            }

            // The batch call comes before the per-entry calls. Each non-skipped entry is then sent
            // with a fixed title, its content, its weekday and its id.
            SDKCall("initNotification", evString);

            foreach (t_notifyBean bean in nlist)
            {
                if (jumpIdList.IndexOf(bean.t_id) >= 0)
                    continue;
                SDKCall("setNotification", "主宰霸业", bean.t_content, bean.t_day_of_week, bean.t_id);
            }
        }

        /**
         * 取消一批推送
         */
        public void cancelNotifications(List<int> idList)
        {
            String logs = String.Empty;
            // Joins ids with '+', so [5, 7, 9] becomes "5+7+9". An empty list yields an empty
            // string and no native call.
            for (int i = 0; i < idList.Count; i++)
            {
                if (i < idList.Count - 1)
                {
                    logs += idList[i] + "+";
                }
                else
                {
                    logs += idList[i];
                }
            }

            if (!string.IsNullOrEmpty(logs))
                SDKCall("cancelNotifies", logs);
        }

        public void clearNotification()
        {
            // Only writes two log lines; nothing is sent to the native side.
            Debug.LogError("mQuickSDK is not null");
            Debug.LogError("android clearNotification");
        }

        #endregion
    }
}
