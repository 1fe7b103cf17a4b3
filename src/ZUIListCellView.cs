/*
 * Base for list cells. It holds the shown GameObject, the index and a parameter array, and
 * subclasses fill the empty hooks. recycle clears the object and the data, so IsShowing turns
 * false.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class ZUIListCellView
{
    public GameObject ShowObj { get;internal set; }
    protected object[] datas;

    public bool IsShowing
    {
        get { return ShowObj != null; }
    }

    public int Index { get;internal set; }
    protected Transform getChild(string name)
    {
        return ShowObj.transform.Find(name);
    }

    public virtual void CacheComponents()
    {

    }

    public virtual void ClearComponents()
    {

    }

    public virtual void Show()
    {

    }

    public virtual void Refresh()
    {

    }

    public virtual void Hide()
    {
    }

    /// <summary>
    /// A null array or out-of-range index logs an error and returns default(T); a stored value of
    /// another type throws on the cast.
    /// </summary>
    public T GetParam<T>(int idx = 0)
    {
        if (datas != null && datas.Length > idx)
        {
            return (T) datas[idx];
        }
        Debug.LogError("idx越界，返回默认值");
        return default(T);
    }

    public object[] GetParams()
    {
        return datas;
    }
    
    public void SetParam(params object[] data)
    {
        datas = data;
    }

    /// <summary>
    /// Clearing ShowObj is what makes IsShowing false for the recycled cell.
    /// </summary>
    internal void recycle()
    {
        datas = null;
        ShowObj = null;
    }
}
