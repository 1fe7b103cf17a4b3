/*
 * Links a GameObject hierarchy to the BaseWindow that owns it. Window is set from inside the
 * assembly, and GetOwnerWindow looks on the object first, then up its parents.
 */
using UnityEngine;
using System.Collections.Generic;/// <summary>
/// UI界面属性注入
/// </summary>
[DisallowMultipleComponent]
public class WindowHolder : MonoBehaviour
{
    /// <summary>
    /// 窗口对象
    /// </summary>
    public BaseWindow Window { get; internal set; }

    /// <summary>
    /// 初始脚本时调用
    /// </summary>
    public void Start()
    {
    }

    /// <summary>
    /// 获取指定GameObject对应的窗口，会自动查找
    /// </summary>
    /// <param name="obj">GameObject</param>
    /// <returns></returns>
    public static BaseWindow GetOwnerWindow(GameObject obj)
    {
        WindowHolder holder = obj.GetComponent<WindowHolder>();
        if (holder != null)
        {
            return holder.Window;
        }
        // GetComponentInParent also checks obj itself, but that already failed, so only ancestors'
        // holders can be found here.
        holder = obj.GetComponentInParent<WindowHolder>();
        if (holder != null)
        {
            return holder.Window;
        }
        return null;
    }
}
