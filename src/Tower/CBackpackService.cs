/*
 * A lazily created singleton that, once InitService runs, listens on the global dispatcher for the
 * currency-changed network message. It deserializes the message bytes and applies the new currency
 * value to the role singleton. UninitService removes every listener registered with this instance
 * as owner.
 */
using Message;

namespace Tower
{
class CBackpackService
{
    private static CBackpackService instance;

    public CBackpackService()
    {
    }

    public

    static

    CBackpackService GetInstance()
    {
        if (instance == null)
        {
            instance = new CBackpackService();
        }

        return instance;
    }


#region EventCallback


    private void ResCurrencyChanged(IParam param)
    {
        StaticParam.CNetworkByte data = param as StaticParam.CNetworkByte;
        // Only network-byte params are decoded. Any other param type is logged with its runtime
        // type name and otherwise ignored.
        if( data != null) {
            Message.ResCurrencyChanged msg = MessageTools.deserialize<Message.ResCurrencyChanged>(data.m_content, data.m_len);

            CRole.GetInstance().CurrencyChanged(msg.Currency, msg.value);

        } else {
            Debuger.Err("CBackpackService 参数类型不是OneParam. info: ", param.GetType().FullName);
        }
    }

#endregion


    // 初始化
    public void InitService()
    {

        // 监听网络消息事件
        Global.g_eventDispatcher.AddEventListener((EEventID)EMessageID.MSG_RES_CurrencyChanged, ResCurrencyChanged, this);

    }

    // 销毁
    public void UninitService()
    {
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }
}
}//namespace Tower
