using UnityEngine;

/// <summary>
/// 窗口分组
/// </summary>
public class WindowGroup : MonoBehaviour
{
    /// <summary>
    /// 层级（用于排序，数字越大，越往上排序）
    /// </summary>
    public enum Layer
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
        /// 无交互的ND1、暂用于显示小地图弧形时间条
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
        /// 切换场景的loading层，滚动字幕层，通用弹出层
        /// </summary>
        Loading = 6,
        /// <summary>
        /// 游戏提示层
        /// </summary>
        Notice = 7,
    }

    // 分组
    [Header("分组")]
    public int group;

    // 互斥（我打开时要关闭的窗口）
    [Header("互斥（我打开时要关闭的窗口）")]
    public int[] rejection;

    // 依赖（我关闭时要关闭的窗口）
    [Header("依赖（我关闭时要关闭的窗口）")]
    public int[] dependent;

    // 是否能隐藏（隐藏层级比我低的）
    [Header("是否能隐藏")]
    public bool canBeHide;

    // 层级
    [Header("层级")]
    public Layer layer = Layer.Popup;

    /// <summary>
    /// int型的层级
    /// </summary>
    public int layerToInt { get { return (int)layer; } }
}
