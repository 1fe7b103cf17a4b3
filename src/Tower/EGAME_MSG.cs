namespace Tower
{
    /// <summary>
    /// Protocol ids of the requests CBattleService sends. Each one is the MsgID.eMsgID of its
    /// Message class.
    /// </summary>
    public enum EGAME_MSG
    {
        REQ_USE_SKILL = (int)Message.ReqUseSkill.MsgID.eMsgID,               //使用技能
        REQ_IN_PLACE_REVIVE = (int)Message.ReqReviveUseProp.MsgID.eMsgID,    //原地复活
        REQ_NORMAL_REVIVE = (int)Message.ReqReviveNormal.MsgID.eMsgID,       //回城复活
        REQ_PICKUP_GOODS = (int)Message.ReqPickupGoods.MsgID.eMsgID,         //拾取物品
        REQ_DART = (int)Message.ReqDart.MsgID.eMsgID,                        //冲刺
    }
}
