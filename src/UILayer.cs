/// <summary>
/// 界面层级。WindowManager builds one child of GlobalCanavs per value, named by ToString(), in
/// declaration order, so later values draw on top; HangPointManager finds the "Effect" child by
/// that name. The names and numbers are those of WindowGroup.Layer, the same layers as Lua sees them.
/// </summary>
public enum UILayer
{
    /// <summary>
    /// 背景特效层
    /// </summary>
    Effect = 1,
    /// <summary>
    /// 主界面，场景
    /// </summary>
    Hold = 2,
    /// <summary>
    /// 无交互的HUD
    /// </summary>
    HUD = 3,
    /// <summary>
    /// 弹出界面
    /// </summary>
    Popup = 4,
    /// <summary>
    /// 引导层
    /// </summary>
    Guide = 5,
    /// <summary>
    /// 切换场景的loading层
    /// </summary>
    Loading = 6,
    /// <summary>
    /// 游戏提示层
    /// </summary>
    Notice = 7,
}
