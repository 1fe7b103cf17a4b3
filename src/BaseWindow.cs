/*
 * Base component for UI windows opened by WindowManager. The manager calls create, which records
 * the name, marks the window open, runs cacheComponnents then onOpen, and plays an attached
 * WindowEffect. Close plays that effect's hide, then runs onClose and clearComponnents and
 * destroys the GameObject. Child windows are kept per integer id. OnDestroy closes any children
 * still open, clears the map, and shows the parent again, since the parent may have hidden itself
 * when it opened this child.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面基类
/// </summary>
public class BaseWindow : MonoBehaviour
{
    #region 数据成员

    /// <summary>
    /// Holds children by a caller-chosen id. Opening a child with an id already in use closes and
    /// replaces the previous child.
    /// </summary>
    protected Dictionary<int, BaseWindow> childMap = new Dictionary<int, BaseWindow>();

    public BaseWindow ParentWindow { get; protected set; }

    public bool IsOpen { get; protected set; }

    public UILayer Layer { get; internal set; }

    public string WinName { get; internal set; }
    #endregion


    public BaseWindow GetChild(int id = 0)
    {
        if (childMap.ContainsKey(id))
        {
            return childMap[id];
        }
        return null;
    }

    #region 窗口消息触发
    /// <summary>
    /// 打开回调（由管理器调用）
    /// </summary>
    internal void create(string name)
    {
        WinName = name;
        IsOpen = true;
        // Components are cached before onOpen runs, so overrides of onOpen can already use them.
        cacheComponnents();
        // 打开界面
        onOpen();
        // 开启动画表现
        WindowEffect eff = GetComponent<WindowEffect>();
        if (eff != null)
        {
            // onOpenEffectEnd runs only when a WindowEffect is present. Without one it is never
            // called.
            eff.Show(onOpenEffectEnd);
        }
    }
    #endregion

    //=========================================================================

    #region 窗口生命周期回调

    /// <summary>
    /// 窗口缓存组件
    /// </summary>
    protected virtual void cacheComponnents()
    {
    }

    protected virtual void clearComponnents()
    {
    }

    /// <summary>
    /// 窗口打开时
    /// </summary>
    protected virtual void onOpen()
    {
    }

    /// <summary>
    /// 窗口打开动画结束
    /// </summary>
    protected virtual void onOpenEffectEnd()
    {
    }

    /// <summary>
    /// 窗口关闭动画开始
    /// </summary>
    protected virtual void onCloseEffectBegin()
    {
    }

    /// <summary>
    /// 窗口关闭
    /// </summary>
    protected virtual void onClose()
    {
    }

    /// <summary>
    /// 窗口显示
    /// </summary>
    protected virtual void onShow()
    {
    }

    /// <summary>
    /// 窗口隐藏
    /// </summary>
    protected virtual void onHide()
    {
    }
    #endregion


    /// <summary>
    /// 显示窗口
    /// </summary>
    private void show()
    {
        // The activeSelf check keeps onShow from firing for a window that is already visible.
        if (this.gameObject != null && !this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
            onShow();
        }
    }

    /// <summary>
    /// 隐藏窗口
    /// </summary>
    private void hide()
    {
        if (this.gameObject != null && this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
            onHide();
        }
    }

    #region 窗口方法
    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void Close()
    {
        WindowManager.Singleton.removeRef(this.WinName);
        // 关闭动画表现
        WindowEffect eff = GetComponent<WindowEffect>();
        if (eff != null)
        {
            // IsOpen is cleared in OnDestroy. If the window was destroyed while the hide effect
            // was playing, this callback skips the teardown.
            eff.Hide(()=>
            {
                // 可能主动提前关闭掉
                if(IsOpen)
                {
                    onClose();
                    clearComponnents();
                    GameObject.DestroyImmediate(this.gameObject);
                }
            });
        }
        else
        {
            onClose();
            clearComponnents();
            GameObject.DestroyImmediate(this.gameObject);
        }
    }

    #endregion

    #region 消息回调

    public virtual void OnRecieveMessage(int msgId, params object[] data)
    {

    }

    #endregion

    protected virtual void OnDestroy()
    {
        IsOpen = false;
        // 子窗口关闭
        foreach (BaseWindow win in childMap.Values)
        {
            if (win != null && win.IsOpen)
            {
                WindowManager.Singleton.Close(win.WinName);
            }
        }

        childMap.Clear();
        WindowManager.Singleton.removeRef(WinName);
        if (ParentWindow != null)
        {
            // Restores a parent that was hidden by OpenChild with hideOwn. show does nothing if
            // the parent is already active.
            ParentWindow.show();
        }
        ParentWindow = null;
    }

    #region 子窗口操作
    public T OpenChild<T>(string childName, string insName = "", bool hideOwn = false, int id = 0) where T : BaseWindow
    {
        if (childMap.ContainsKey(id))
        {
            if (childMap[id] != null && childMap[id].IsOpen)
            {
                WindowManager.Singleton.Close(childMap[id].WinName);
            }
            childMap.Remove(id);
        }
        T child = WindowManager.Singleton.Open<T>(childName, Layer, insName ,false , string.Empty);
        child.ParentWindow = this;
        childMap.Add(id, child);
        if (hideOwn)
        {
            // The parent is hidden only after the child has opened, and it reappears when the
            // child is destroyed.
            hide();
        }
        return child;
    }

    public void OpenChild(string childName, string insName = "", bool hideOwn = false, int id = 0)
    {
        // Untyped overload for callers that do not need the child instance back.
        OpenChild<BaseWindow>(childName, insName, hideOwn, id);
    }
    #endregion
}
