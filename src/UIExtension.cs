/*
 * Extension helpers for Unity UI: component lookup, colored rich text on Text, shrinking a Text
 * rect to its preferred size, passing a click on to raycast hits beneath its origin, and
 * forwarding listener management to ZUIEventListener. Per-object data is kept on an OralMessage
 * component that is added when absent. The only shared state is the static list used inside
 * PenetrateEvent, which is emptied at the end of each call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems;
using System.Text.RegularExpressions;

public static class UIExtension
{
    /// <summary>
    /// 获取或者添加新的组件
    /// </summary>
    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    /// <summary>
    /// 为文本组件设置文本内容
    /// </summary>
    public static Text SetText(this Text txt, string str, Color color, float alpha = 1)
    {
        string colorStr = string.Empty;
        // Each channel is scaled to 0–255 and cast, which truncates, then written as two lowercase
        // hex digits: r=1 gives "ff", r=0.5 gives 127.5 → 127 → "7f". Alpha comes from the
        // parameter, not from color.a.
        colorStr += ((int)(color.r * 255)).ToString("x2");
        colorStr += ((int)(color.g * 255)).ToString("x2");
        colorStr += ((int)(color.b * 255)).ToString("x2");
        colorStr += ((int)(alpha * 255)).ToString("x2");
        // For example, orange at full alpha yields <color="#ff7f00ff">str</color>.
        txt.text = "<color=\"#" + colorStr + "\">" + str + "</color>";

        return txt;
    }

    /// <summary>
    /// 为文本设置文本内容
    /// </summary>
    public static Text SetText(this Text txt, string str, string color)
    {
        // The color string is inserted directly after '#', so the caller passes only the hex
        // digits.
        txt.text = "<color=\"#" + color + "\">" + str + "</color>";

        return txt;
    }

    /// <summary>
    /// 释放 Text 空白区域
    /// </summary>
    public static Text FixWithContentText(this Text txt, bool doWidth = true, bool doHeight = true, float space = 0)
    {
        Vector2 sizeDelta = txt.rectTransform.sizeDelta;
        if (doWidth)
        {
            // Subtracting the gap between the current width and the preferred width makes the rect
            // width equal to the preferred width plus space. For example, width 200, preferred 120
            // and space 10 give a width of 130.
            sizeDelta.x = sizeDelta.x - (txt.rectTransform.rect.width - LayoutUtility.GetPreferredWidth(txt.rectTransform)) + space;
            txt.rectTransform.sizeDelta = sizeDelta;
        }
        if (doHeight)
        {
            // The assigned sizeDelta still holds any width change made above, so that change is
            // kept.
            sizeDelta.y = sizeDelta.y - (txt.rectTransform.rect.height - LayoutUtility.GetPreferredHeight(txt.rectTransform)) + space;
            txt.rectTransform.sizeDelta = sizeDelta;
        }

        return txt;
    }

    /// <summary>
    /// 点击穿透(注意:上层的UI事件响应原点非第二层)
    /// </summary>
    static List<GameObject> penetrateDodingList = new List<GameObject>();
    /// <summary>
    /// Raycasts at the pointer position and finds the origin object among the hits. It then sends a
    /// click to each later hit that passes condition. The original evtData is passed through
    /// unchanged, so handlers still see the origin as pointerPress.
    /// </summary>
    public static void PenetrateEvent<T>(this Component from, PointerEventData evtData = null, Predicate<GameObject> condition = null) where T : IEventSystemHandler
    {
        if (EventSystem.current == null || from == null)
        {
            return;
        }

        if (evtData == null)
        {
            // Without event data, the transform position of from is used as the pointer position
            // and from is used as the pressed object.
            evtData = new PointerEventData(EventSystem.current);
            evtData.position = from.transform.position;
            evtData.pointerPress = from.gameObject;
        }

        // The raycast needs only the position, so it runs on fresh event data.
        PointerEventData newEvtData = new PointerEventData(EventSystem.current);
        newEvtData.position = evtData.position;

        List<RaycastResult> resList = new List<RaycastResult>();
        EventSystem.current.RaycastAll(newEvtData, resList);

        RaycastResult originRay = new RaycastResult();
        if (typeof(T) == typeof(IPointerClickHandler))
        {
            // The origin is pointerPress when that is set, otherwise from's object. If neither is
            // hit, the default result has a null gameObject and the method returns.
            originRay = resList.Find(ray => evtData.pointerPress != null ? ray.gameObject == evtData.pointerPress : ray.gameObject == from.gameObject);
        }
        else if (typeof(T) == typeof(IPointerDownHandler))
        {
        }
        if (originRay.gameObject == null)
        {
            return;
        }

        int originIdx = resList.FindIndex(r => r.gameObject == originRay.gameObject);
        for (int i = 0; i < resList.Count; i++)
        {
            RaycastResult ray = resList[i];
            // Hits at or before the origin, and any other hit on the origin object itself, are
            // skipped, so only objects behind it are clicked.
            if (i <= originIdx
                || ray.gameObject == originRay.gameObject)
            {
                continue;
            }
            if (condition == null || condition(ray.gameObject))
            {
                // One object can appear in several hits. The list makes sure each object gets the
                // click only once per call.
                if (penetrateDodingList.Contains(ray.gameObject))
                    continue;
                penetrateDodingList.Add(ray.gameObject);

                if (typeof(T) == typeof(IPointerClickHandler))
                {
                    ExecuteEvents.Execute<IPointerClickHandler>(ray.gameObject, evtData, ExecuteEvents.pointerClickHandler);
                }
                else if (typeof(T) == typeof(IPointerDownHandler))
                {
                }
            }
        }
        // Emptied so the next call starts with no objects marked.
        penetrateDodingList.Clear();
    }

    /// <summary>
    /// 事件重载
    /// </summary>
    public static void OverWriteEventListener(this GameObject obj, ZUIEventType evtType, Action<GameObject, PointerEventData> callback)
    {
        ZUIEventListener.OverWriteCallBack(obj, callback, evtType);
    }

    /// <summary>
    /// 添加事件监听
    /// </summary>
    public static void AddEventListener(this GameObject obj, ZUIEventType evtType, Action<GameObject, PointerEventData> callback)
    {
        ZUIEventListener.AddCallback(obj, callback, evtType);
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    public static void RemoveEventListener(this GameObject obj, ZUIEventType evtType, Action<GameObject, PointerEventData> callback)
    {
        ZUIEventListener.RemoveCallBack(obj, callback, evtType);
    }

    /// <summary>
    /// 清除事件监听
    /// </summary>
    public static void ClearEventListener(this GameObject obj, ZUIEventType evtType, bool disableListener = true)
    {
        // Callbacks are cleared first. The listener is then disabled, not destroyed, because
        // destroy is false.
        ZUIEventListener.ClearCallBack(obj, evtType);
        if (disableListener)
        {
            ZUIEventListener.KillEventListener(obj, evtType, false);
        }
    }

    /// <summary>
    /// 清除所有事件监听
    /// </summary>
    public static void ClearAllEventListeners(this GameObject obj, bool disableListener = true)
    {
        // Clears callbacks of every event type and optionally disables all listeners, again
        // without destroying them.
        ZUIEventListener.ClearAll(obj);
        if (disableListener)
        {
            ZUIEventListener.KillAllEventListeners(obj, false);
        }
    }

    /// <summary>
    /// 杀死一个事件监听器
    /// </summary>
    public static void KillEventListener(this GameObject obj, ZUIEventType evtType, bool destroy = false)
    {
        ZUIEventListener.KillEventListener(obj, evtType, destroy);
    }

    /// <summary>
    /// 杀死所有事件监听器
    /// </summary>
    public static void KillAllEventListeners(this GameObject obj, bool destroy = false)
    {
        ZUIEventListener.KillAllEventListeners(obj, destroy);
    }

    /// <summary>
    /// 激活一个事件监听器
    /// </summary>
    public static void AliveEventListener(this GameObject obj, ZUIEventType eventType)
    {
        ZUIEventListener.AliveEventListener(obj, eventType);
    }

    /// <summary>
    /// 激活所有事件监听器
    /// </summary>
    public static void AliveAllEventListeners(this GameObject obj)
    {
        ZUIEventListener.AliveAllEventListeners(obj);
    }

    /// <summary>
    /// 设置口头传送消息
    /// </summary>
    public static void SetOralMsg(this GameObject obj, object data)
    {
        // Stores a single unkeyed payload. Keyed entries go through AddOralMsg instead.
        OralMessage msgCptDefault = obj.GetComponent<OralMessage>();
        if (msgCptDefault == null)
        {
            msgCptDefault = obj.AddComponent<OralMessage>();
        }
        msgCptDefault.Data = data;
    }

    /// <summary>
    /// 获取口头传送消息
    /// </summary>
    public static T GetOralMsg<T>(this GameObject obj, string key = null)
    {
        // Reading also adds the component when it is missing, so a fresh object gets an empty
        // OralMessage.
        OralMessage msgCptDefault = obj.GetComponent<OralMessage>();
        if (msgCptDefault == null)
        {
            msgCptDefault = obj.AddComponent<OralMessage>();
        }
        if (string.IsNullOrEmpty(key))
        {
            // A direct cast, so a Data value of another type throws InvalidCastException.
            return (T)msgCptDefault.Data;
        }
        else
        {
            return msgCptDefault.Get<T>(key);
        }
    }

    /// <summary>
    /// 添加口头传送消息
    /// </summary>
    public static void AddOralMsg(this GameObject obj, string key, object data)
    {
        OralMessage msgCptDefault = obj.GetComponent<OralMessage>();
        if (msgCptDefault == null)
        {
            msgCptDefault = obj.AddComponent<OralMessage>();
        }
        // AddOrSet overwrites an existing entry under the same key.
        msgCptDefault.AddOrSet(key, data);
    }

    /// <summary>
    /// 获取所属的窗口
    /// </summary>
    public static BaseWindow GetOwnerWindow(this GameObject obj)
    {
        return WindowHolder.GetOwnerWindow(obj);
    }

    /// <summary>
    /// 对于 支持富文本 ， 不支持科技字体的情况下在 text中使用空格
    /// </summary>
    const string richTextTagReg = "<b>|</b>|<i>|</i>|<size=.*?>|</size>|<color=.*?>|</color>|<material=.*?>|</material>";
    public static string GetSpaceFixStr(string str, bool supportRichText)
    {
        if (supportRichText)
        {
            int idx = 0;
            string r = string.Empty;
            string s = string.Empty;
            // With rich text, matched tags are copied unchanged, so spaces inside tags such as
            // <size=...> are kept.
            var mchs = Regex.Matches(str, richTextTagReg, RegexOptions.IgnoreCase);
            // With no tags present, the whole string is treated as plain text.
            if (mchs.Count <= 0)
                return str.Replace(" ", "<color=#00000000>..</color>");
            for (int i = 0, iMax = mchs.Count; i < iMax; i++)
            {
                // Only the text between the previous tag and this tag has its spaces replaced. For
                // "a <b>b c</b>", the pieces "a " and "b c" are replaced, and "<b>" and "</b>" are
                // copied as they are.
                s = str.Substring(idx, mchs[i].Index - idx);
                r += s.Replace(" ", "<color=#00000000>..</color>");
                r += mchs[i].Value;
                // Moves past the tag so the next piece starts right after it.
                idx = mchs[i].Index + mchs[i].Length;
            }
            // Appends the text after the last tag, which may be empty.
            r += str.Substring(idx, str.Length - idx);
            return r;
        }
        else
        {
            // Each space becomes two dots in fully transparent color.
            return str.Replace(" ", "<color=#00000000>..</color>");
        }
    }
}
