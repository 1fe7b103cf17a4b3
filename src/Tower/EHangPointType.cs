/*
 * Lists the kinds of overhead name label, each comment naming the window used for that kind.
 */
namespace Tower
{
    /// <summary> 头顶挂点(名字条)的种类, HangPointManager 每种一个池 </summary>
    public enum EHangPointType
    {
        Playe,      //玩家 wnd_hangPoint
        Pet,        //宠物 Wnd_hangPoint_pet
        Collection, //采集物 wnd_hangPoint_collection
        Npc,        //NPC wnd_hangPoint_npc
        Good,       //掉落物 Wnd_hangPoint_good
        Escort,     //镖车 wnd_hangPoint_yb
        Transfor,   //传送门 wnd_hangPoint_transfor
    }
}
