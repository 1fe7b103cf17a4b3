namespace Tower
{
    /// <summary>
    /// Shared constants. GLOBAL_CONFIG holds t_global row ids; none of them is given elsewhere in
    /// the code, so they take ids after the rows the code reads (10002-10379).
    /// </summary>
    public static class CDefinition
    {
        public enum GLOBAL_CONFIG
        {
            DIST_DELIVERY_NPC = 19001,      //交付NPC的距离(百分之一)
            DELIVERY_NPC_MAP = 19002,       //交付NPC所在地图
            FOLLOW_MAX_DIST = 19003,        //跟随镖车的最大距离(百分之一)
        }

        //配置中用'+'分隔的字段
        public const char SPLIT_PATTERN_PLUS = '+';
    }

    /// <summary>
    /// t_global row ids, in the same free range as CDefinition.GLOBAL_CONFIG.
    /// </summary>
    public enum EGlobalConstantId
    {
        taskReceiveNpcClinetDistance = 19004,  //接任务时离NPC的距离(百分之一)
    }

    /// <summary>
    /// Game state ids carried by SwitchStateEventParam; Play is its default, 2.
    /// </summary>
    public enum EStateID
    {
        Play = 2,
    }

    /// <summary>
    /// Tip levels for LuaBrigde.ShowTip(int, string); the code passes 1 for warnings and
    /// failures, 2 for success.
    /// </summary>
    public static class ETipLevel
    {
        public const int WARNING = 1;
    }

    /// <summary>
    /// Tip styles for LuaBrigde.ShowTip(int, string), cast to int; the plain tip is 1, as CAICrossMapMove
    /// passes for the same message.
    /// </summary>
    public enum ETipStyle
    {
        tip_style_tip = 1,
    }

    /// <summary>
    /// t_language row ids. REQUIREMENT_NOT_REACH is the "target map cannot be reached" row that
    /// CAICrossMapMove and ChatWnd read as 101010 on the same failure.
    /// </summary>
    public enum ELanguage
    {
        REQUIREMENT_NOT_REACH = 101010,     //目标地图无法到达
    }
}
