/*
 * Bridges Lua scripts to Unity UI events. Each setter takes a GameObject and a LuaFunction, stores
 * the function in a static map keyed by the object's instance ID, and wires a C# closure into the
 * matching UI component; the closure forwards event data and a caller-supplied param to Lua. A
 * replaced function is not disposed at once but queued in disposeList, and the queue is flushed by
 * the first such call made in a later frame. gameObjectMap links every stored key back to its
 * GameObject, so ClearNullListeners can find destroyed objects, drop their entries from the maps
 * and queue their functions. The static collections are unsynchronised, so calls belong on one
 * thread.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using LuaInterface;
using DG.Tweening;

/// <summary>
/// Holds only static members, so registrations kept in its maps persist across scene loads until
/// they are replaced or swept by ClearNullListeners.
/// </summary>
public class LuaUIListener
{
    /// <summary>
    /// Functions waiting to be disposed. Entries may be null, for example an unset slot of a
    /// list-proxy array, and disposeLuaFunc skips those.
    /// </summary>
    static List<LuaFunction> disposeList = new List<LuaFunction>();
    /// <summary>
    /// Maps an instance ID to its GameObject for every key stored in the per-event maps, with one
    /// entry even when several maps use the key. Unity's overloaded == makes a destroyed object
    /// compare equal to null, which is how the sweep detects dead owners.
    /// </summary>
    static Dictionary<int, GameObject> gameObjectMap = new Dictionary<int, GameObject>();
    /// <summary>
    /// Per-event-type tables of Lua handlers. SetListener creates one inner dictionary per
    /// ZUIEventType on first use, and the outer dictionary compares keys with ZUIEventTypeCompare.
    /// </summary>
    static Dictionary<ZUIEventType, Dictionary<int, LuaFunction>> evtListenerMap = new Dictionary<ZUIEventType, Dictionary<int, LuaFunction>>(new ZUIEventTypeCompare());
    /// <summary>
    /// Click listener components created by AddClickListener, keyed by the component's own instance
    /// ID, which is also the handle returned to Lua.
    /// </summary>
    static Dictionary<int, ZUIClickListener> clickMap = new Dictionary<int, ZUIClickListener>();
    /// <summary>
    /// Each map from here on holds at most one LuaFunction per GameObject instance ID for one kind
    /// of UI callback. The setter for that kind replaces the entry and queues the old function for
    /// disposal.
    /// </summary>
    static Dictionary<int, LuaFunction> btnMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> longPressMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> longTriggerMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> tglMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> inputTxtMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> sbMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> srMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> tableMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> checkMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> dragBeginMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> dragEndMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> dropMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> dragInMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> dragOutMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> frameAniMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> imgTextMap = new Dictionary<int, LuaFunction>();
    /// <summary>
    /// Keeps three functions per list, in the order show, hide, refresh. All three are queued
    /// together when they are replaced or swept.
    /// </summary>
    static Dictionary<int, LuaFunction[]> listProxyMap = new Dictionary<int, LuaFunction[]>();
    static Dictionary<int, LuaFunction> DropDowdProxyMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> DropDowdClickProxyMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> ZUIRichTextClickProxyMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> RichTextMap = new Dictionary<int, LuaFunction>();
    static Dictionary<int, LuaFunction> tweenMap = new Dictionary<int, LuaFunction>();


    /// <summary>
    /// Scratch buffer for keys to delete. A Dictionary can't be changed while it is being
    /// enumerated, so keys are gathered first and removed afterwards. The buffer is cleared after
    /// each pass so it starts empty.
    /// </summary>
    static List<int> toRemoveList = new List<int>();
    /// <summary>
    /// Frame number of the most recent public call that may have queued functions. disposeLuaFunc
    /// does nothing while Time.frameCount still equals it.
    /// </summary>
    static int removeFrame = 0;

    /// <summary>
    /// Disposes every queued function, but only when called in a frame later than removeFrame.
    /// Example: a setter in frame 100 queues the old handler and sets removeFrame to 100, a second
    /// setter in frame 100 skips the flush, and the first setter call in frame 101 disposes it. A
    /// function replaced from inside its own callback is therefore not disposed while that callback
    /// is still running. Nothing flushes the queue unless one of these methods is called.
    /// </summary>
    private static void disposeLuaFunc()
    {
        if (Time.frameCount == removeFrame) return;
        int count = disposeList.Count;
        for (int i = 0; i < count; i++)
        {
            if (disposeList[i] != null)
            {
                disposeList[i].Dispose();
            }
        }
        // Clearing after the loop keeps the next flush from disposing the same functions a second
        // time.
        disposeList.Clear();
    }

    /// <summary>
    /// Registers func as the handler for one ZUIEventType on go, keyed by go's instance ID inside
    /// that type's inner map. The previous handler for the same object and type is queued for
    /// disposal, and a null func clears the event instead. The installed closure calls Lua with
    /// param, the sender and the event data; for Click it then plays the click sound.
    /// </summary>
    public static void SetListener(GameObject go, ZUIEventType type, LuaFunction func, object param)
    {
        // Flushes functions queued in earlier frames, then marks this frame so anything queued
        // below survives until a later frame. Every setter in this class begins with this pair.
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;
        if (!evtListenerMap.ContainsKey(type))
        {
            evtListenerMap.Add(type, new Dictionary<int, LuaFunction>());
        }

        Dictionary<int, LuaFunction> lis = evtListenerMap[type];
        int key = go.GetInstanceID();
        // Removing the old entry first is what lets the Add below succeed, since Dictionary.Add
        // throws on an existing key.
        if (lis.ContainsKey(key))
        {
            disposeList.Add(lis[key]);
            lis.Remove(key);
        }

        if (func != null)
        {
            lis.Add(key, func);
            // Only the first registration of an object adds it here; later registrations from any
            // map reuse the same entry.
            if (!gameObjectMap.ContainsKey(key))
            {
                gameObjectMap.Add(key, go);
            }
            go.OverWriteEventListener(type, (obj, evt) =>
            {
                func.NoGCVoidLuaFuncCall(param, obj, evt);
                if (type == ZUIEventType.Click)
                {
                    UISoundPlayOption.PlaySound(obj, "snd_ui_click");
                }
            });
        }
        else
        {
            // With a null func the map entry is already gone, and the component's listener for
            // this type is cleared too.
            go.ClearEventListener(type, true);
        }
    }

    /// <summary>
    /// Simulates a pointer event on obj from code. Only Click is handled; any other type builds the
    /// event data and returns without sending anything.
    /// </summary>
    public static void InvokeEvent(GameObject obj, ZUIEventType type)
    {
        if (obj == null) return;
        // The synthetic event places the pointer at the object's transform position and marks obj
        // as the pressed object, for handlers that read those fields.
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = obj.transform.position;
        eventData.pointerPress = obj;
        switch (type)
        {
            case ZUIEventType.Click:
                // ExecuteEvents.Execute delivers only to pointer-click handlers on obj itself and
                // does not bubble up to parents.
                ExecuteEvents.Execute(obj, eventData, ExecuteEvents.pointerClickHandler);
                break;
        }
    }

    /// <summary>
    /// Adds a new ZUIClickListener component on each call, so two calls on one object give two
    /// components with separate handles. It returns the component's instance ID as the handle for
    /// RemoveClickListener, and a null obj yields 0. Lua receives param and that same ID, not the
    /// clicked object.
    /// </summary>
    public static int AddClickListener(GameObject obj, LuaFunction func, object param)
    {
        if (obj == null) return 0;
        ZUIClickListener lis = obj.AddComponent<ZUIClickListener>();
        lis.overWriteCallBack((go, evt) =>
        {
            func.NoGCVoidLuaFuncCall(param, lis.GetInstanceID());
        });
        // The handle is the component's ID rather than the GameObject's, so several listeners on
        // one object get distinct keys.
        clickMap.Add(lis.GetInstanceID(), lis);
        return lis.GetInstanceID();
    }

    /// <summary>
    /// Destroys the listener component behind a handle, and an unknown handle is ignored. Unity
    /// carries out Destroy at the end of the current frame.
    /// </summary>
    public static void RemoveClickListener(int id)
    {
        if (clickMap.ContainsKey(id))
        {
            GameObject.Destroy(clickMap[id]);
        }
    }

    /// <summary>
    /// Starts the ZUIWordsTyper on go typing content and calls func once with param when typing
    /// finishes. The function is stored in no map and is disposed right after that one call, so the
    /// sweep never sees it. Nothing happens if go has no ZUIWordsTyper.
    /// </summary>
    public static void SetWordsTyperFinishCallBack(GameObject go , string content, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        ZUIWordsTyper typer = go.GetComponent<ZUIWordsTyper>();
        if (typer != null)
        {
            typer.DoType(content , () => {
                func.NoGCVoidLuaFuncCall(param);
                func.Dispose();
            });
        }
    }

    /// <summary>
    /// Makes func the runtime click handler of go's Button. Lua receives param and go, and the
    /// click sound plays afterwards. The old function is queued even when go has no Button; in that
    /// case nothing new is stored.
    /// </summary>
    public static void SetBtnClickListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (btnMap.ContainsKey(key))
        {
            disposeList.Add(btnMap[key]);
            btnMap.Remove(key);
        }
        Button btn = go.GetComponent<Button>();
        if (btn != null)
        {
            if (func != null)
            {
                // RemoveAllListeners drops listeners added from code, including the closure from
                // an earlier call. Persistent listeners set up in the Inspector stay.
                btn.onClick.RemoveAllListeners();
                btnMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                btn.onClick.AddListener(() =>
                {
                    func.NoGCVoidLuaFuncCall(param, go);
                    UISoundPlayOption.PlaySound(go, "snd_ui_click");
                });
            }
            else
            {
                btn.onClick.RemoveAllListeners();
            }
        }
    }

    /// <summary>
    /// Sets the ZUIButtonLongPress trigger callback along with a hold time. It is kept in
    /// longTriggerMap, apart from SetLongPressListener's callback, so one object can have both. Lua
    /// receives only param. With a null func the trigger is cleared, but time is still passed on.
    /// </summary>
    public static void SetLongTriggerListener(GameObject go, LuaFunction triggerFunc, float time, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (longTriggerMap.ContainsKey(key))
        {
            disposeList.Add(longTriggerMap[key]);
            longTriggerMap.Remove(key);
        }
        ZUIButtonLongPress longPress = go.GetComponent<ZUIButtonLongPress>();
        if (longPress != null)
        {
            if (triggerFunc != null)
            {
                longTriggerMap.Add(key, triggerFunc);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                longPress.SetLongPressTrigger(() =>
                {
                    triggerFunc.NoGCVoidLuaFuncCall(param);
                }, time);
            }
            else
            {
                longPress.SetLongPressTrigger(null, time);
            }
        }
    }

    /// <summary>
    /// Sets the other ZUIButtonLongPress callback through SetCallBack and stores it in
    /// longPressMap; clearing passes null. As with the trigger variant, only param reaches Lua.
    /// </summary>
    public static void SetLongPressListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (longPressMap.ContainsKey(key))
        {
            disposeList.Add(longPressMap[key]);
            longPressMap.Remove(key);
        }
        ZUIButtonLongPress longPress = go.GetComponent<ZUIButtonLongPress>();
        if (longPress != null)
        {
            if (func != null)
            {
                longPressMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                longPress.SetCallBack(() =>
                {
                    func.NoGCVoidLuaFuncCall(param);
                });
            }
            else
            {
                longPress.SetCallBack(null);
            }
        }
    }

    /// <summary>
    /// Forwards Toggle value changes to Lua as param, go and the new bool. Code-added listeners are
    /// cleared first, so each change calls one Lua function.
    /// </summary>
    public static void SetTglChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (tglMap.ContainsKey(key))
        {
            disposeList.Add(tglMap[key]);
            tglMap.Remove(key);
        }
        Toggle tgl = go.GetComponent<Toggle>();
        if (tgl != null)
        {
            if (func != null)
            {
                tgl.onValueChanged.RemoveAllListeners();
                tglMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                tgl.onValueChanged.AddListener((value)=>
                {
                    func.NoGCVoidLuaFuncCall(param, go , value);
                });
            }
            else
            {
                tgl.onValueChanged.RemoveAllListeners();
            }
        }
    }

    /// <summary>
    /// Same pattern for InputField.onValueChanged: on every edit Lua gets param, go and the current
    /// text string.
    /// </summary>
    public static void SetInputTextChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (inputTxtMap.ContainsKey(key))
        {
            disposeList.Add(inputTxtMap[key]);
            inputTxtMap.Remove(key);
        }
        InputField input = go.GetComponent<InputField>();
        if (input != null)
        {
            if (func != null)
            {
                input.onValueChanged.RemoveAllListeners();
                inputTxtMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                input.onValueChanged.AddListener((str) =>
                {
                    func.NoGCVoidLuaFuncCall(param, go, str);
                });
            }
            else
            {
                input.onValueChanged.RemoveAllListeners();
            }
        }
    }

    /// <summary>
    /// Scrollbar value changes reach Lua as param, go and the new float value; the local named
    /// input holds the Scrollbar.
    /// </summary>
    public static void SetScrollBarChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (sbMap.ContainsKey(key))
        {
            disposeList.Add(sbMap[key]);
            sbMap.Remove(key);
        }
        Scrollbar input = go.GetComponent<Scrollbar>();
        if (input != null)
        {
            if (func != null)
            {
                input.onValueChanged.RemoveAllListeners();
                sbMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                input.onValueChanged.AddListener((value) =>
                {
                    func.NoGCVoidLuaFuncCall(param, go, value);
                });
            }
            else
            {
                input.onValueChanged.RemoveAllListeners();
            }
        }
    }
    /// <summary>
    /// ScrollRect changes reach Lua as param, go and the Vector2 normalized scroll position that
    /// onValueChanged supplies.
    /// </summary>
    public static void SetScrollRectChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (srMap.ContainsKey(key))
        {
            disposeList.Add(srMap[key]);
            srMap.Remove(key);
        }
        ScrollRect rect = go.GetComponent<ScrollRect>();
        if (rect != null)
        {
            if (func != null)
            {
                rect.onValueChanged.RemoveAllListeners();
                srMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                rect.onValueChanged.AddListener((pos) =>
                {
                    func.NoGCVoidLuaFuncCall(param, go, pos);
                });
            }
            else
            {
                rect.onValueChanged.RemoveAllListeners();
            }
        }
    }

    /// <summary>
    /// Assigns ZUITable.ChangeIndexCallback directly, so any earlier delegate is overwritten rather
    /// than added to. Lua gets param, go and the new index.
    /// </summary>
    public static void SetTableChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (tableMap.ContainsKey(key))
        {
            disposeList.Add(tableMap[key]);
            tableMap.Remove(key);
        }
        ZUITable table = go.GetComponent<ZUITable>();
        if (table != null)
        {
            if (func != null)
            {
                tableMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                table.ChangeIndexCallback = (idx) => {
                    func.NoGCVoidLuaFuncCall(param, go, idx);
                };
            }
            else
            {
                table.ChangeIndexCallback = null;
            }
        }
    }

    /// <summary>
    /// Works with either a ZUICheckBox or a ZUICheckBoxGroup on go, and only the single box is
    /// wired when both exist. The single box passes go to Lua while the group passes the box that
    /// changed, so Lua's second argument depends on the component. Both cases share checkMap, so
    /// one object holds one check handler.
    /// </summary>
    public static void SetCheckChangeListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (checkMap.ContainsKey(key))
        {
            disposeList.Add(checkMap[key]);
            checkMap.Remove(key);
        }
        ZUICheckBox checkBox = go.GetComponent<ZUICheckBox>();
        ZUICheckBoxGroup checkBoxGroup = go.GetComponent<ZUICheckBoxGroup>();
        if (checkBox != null)
        {
            if (func != null)
            {
                checkMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                checkBox.OnValueChanged = (value) => {
                    func.NoGCVoidLuaFuncCall(param, go, value);
                };
            }
            else
            {
                checkBox.OnValueChanged = null;
            }
        }else if(checkBoxGroup != null)
        {
            if (func != null)
            {
                checkMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                // This closure ignores go and forwards box, which tells Lua which member of the
                // group changed.
                checkBoxGroup.OnValueChanged = (box, value) =>
                {
                    func.NoGCVoidLuaFuncCall(param, box, value);
                };
            }
            else
            {
                checkBoxGroup.OnValueChanged = null;
            }
        }
    }

    /// <summary>
    /// Sets the ZUIDrag begin-drag callback, and Lua receives param and go. The end-drag setter
    /// below uses a separate map, so both can exist on one object.
    /// </summary>
    public static void SetDragBeginListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (dragBeginMap.ContainsKey(key))
        {
            disposeList.Add(dragBeginMap[key]);
            dragBeginMap.Remove(key);
        }
        ZUIDrag drag = go.GetComponent<ZUIDrag>();
        if (drag != null)
        {
            if (func != null)
            {
                dragBeginMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                drag.SetBeginDragCallBack(() => {
                    func.NoGCVoidLuaFuncCall(param, go);
                });
            }
            else
            {
                drag.SetBeginDragCallBack(null);
            }
        }
    }

    /// <summary>
    /// End-drag counterpart stored in dragEndMap; a null func clears only the end callback.
    /// </summary>
    public static void SetDragEndListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (dragEndMap.ContainsKey(key))
        {
            disposeList.Add(dragEndMap[key]);
            dragEndMap.Remove(key);
        }
        ZUIDrag drag = go.GetComponent<ZUIDrag>();
        if (drag != null)
        {
            if (func != null)
            {
                dragEndMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                drag.SetEndDragCallBack(() => {
                    func.NoGCVoidLuaFuncCall(param, go);
                });
            }
            else
            {
                drag.SetEndDragCallBack(null);
            }
        }
    }

    /// <summary>
    /// This setter and the next two hook ZUIDrop callbacks that supply an id. Here the drop event
    /// is forwarded as param, go, id.
    /// </summary>
    public static void SetDropListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (dropMap.ContainsKey(key))
        {
            disposeList.Add(dropMap[key]);
            dropMap.Remove(key);
        }
        ZUIDrop drop = go.GetComponent<ZUIDrop>();
        if (drop != null)
        {
            if (func != null)
            {
                dropMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                drop.SetOnDropCallBack((id) => {
                    func.NoGCVoidLuaFuncCall(param, go, id);
                });
            }
            else
            {
                drop.SetOnDropCallBack(null);
            }
        }
    }

    /// <summary>
    /// Drag-enter callback of ZUIDrop, stored in dragInMap and forwarded as param, go, id.
    /// </summary>
    public static void SetDragEnterListener(GameObject go, LuaFunction func, object param) {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (dragInMap.ContainsKey(key))
        {
            disposeList.Add(dragInMap[key]);
            dragInMap.Remove(key);
        }
        ZUIDrop drop = go.GetComponent<ZUIDrop>();
        if (drop != null)
        {
            if (func != null)
            {
                dragInMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                drop.SetOnDragEnterCallBack((id) =>
                {
                    func.NoGCVoidLuaFuncCall(param, go, id);
                });
            }
            else
            {
                drop.SetOnDragEnterCallBack(null);
            }
        }
    }

    /// <summary>
    /// Drag-exit callback of ZUIDrop, stored in dragOutMap. This setter takes no param, so Lua
    /// receives only go and id.
    /// </summary>
    public static void SetDragOutListener(GameObject go, LuaFunction func)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (dragOutMap.ContainsKey(key))
        {
            disposeList.Add(dragOutMap[key]);
            dragOutMap.Remove(key);
        }
        ZUIDrop drop = go.GetComponent<ZUIDrop>();
        if (drop != null)
        {
            if (func != null)
            {
                dragOutMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                drop.SetOnDragExitCallBack((id) =>
                {
                    func.NoGCVoidLuaFuncCall(go, id);
                });
            }
            else
            {
                drop.SetOnDragExitCallBack(null);
            }
        }
    }

    /// <summary>
    /// Initializes the ZUIFrameAnimation with frames, atlas and frameRate, and gives Lua a callback
    /// for setting each frame's image. With a null func the animation is not initialized again;
    /// only its SetImgeFunc is cleared.
    /// </summary>
    public static void SetFrameAniProxy(GameObject go, string[] frames, string atlas, float frameRate, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (frameAniMap.ContainsKey(key))
        {
            disposeList.Add(frameAniMap[key]);
            frameAniMap.Remove(key);
        }
        ZUIFrameAnimation ani = go.GetComponent<ZUIFrameAnimation>();
        if (ani != null)
        {
            if (func != null)
            {
                frameAniMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                ani.Initialize(frames, atlas, (img, at, sp) =>
                {
                    // The component supplies (img, at, sp), but Lua receives param, img, sp, at,
                    // with the last two swapped.
                    func.NoGCVoidLuaFuncCall(param, img, sp, at);
                }, frameRate);
            }
            else
            {
                ani.SetImgeFunc = null;
            }
        }
    }

    /// <summary>
    /// ZUIImageRichText image callback: Lua is called with param, the image, the atlas and the
    /// name.
    /// </summary>
    public static void SetImageTextProxy(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (imgTextMap.ContainsKey(key))
        {
            disposeList.Add(imgTextMap[key]);
            imgTextMap.Remove(key);
        }
        ZUIImageRichText imgText = go.GetComponent<ZUIImageRichText>();
        if (imgText != null)
        {
            if (func != null)
            {
                imgTextMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                imgText.SetSetImageDelegate((img, atlas, name) => {
                    func.NoGCVoidLuaFuncCall(param, img, atlas, name);
                });
            }
            else
            {
                imgText.SetSetImageDelegate(null);
            }
        }
    }

    /// <summary>
    /// Plays the WindowEffect show transition and then calls func once with go first and param
    /// second, the reverse of most setters here, before disposing it. The function is stored
    /// nowhere. If go lacks a WindowEffect or func is null, nothing happens.
    /// </summary>
    public static void DoWindowEffectShow(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        WindowEffect eff = go.GetComponent<WindowEffect>();
        if (eff != null && func != null)
        {
            eff.Show(() => {
                func.NoGCVoidLuaFuncCall(go, param);
                func.Dispose();
            });
        }
    }

    /// <summary>
    /// Hide counterpart of DoWindowEffectShow, with the same go-first argument order, one-shot call
    /// and disposal.
    /// </summary>
    public static void DoWindowEffectHide(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        WindowEffect eff = go.GetComponent<WindowEffect>();
        if (eff != null && func != null)
        {
            eff.Hide(() => {
                func.NoGCVoidLuaFuncCall(go, param);
                func.Dispose();
            });
        }
    }

    /// <summary>
    /// Gives a ZUIList three Lua callbacks, for showing, hiding and refreshing cells. Each closure
    /// passes funcParam, the list, the cell object, the index and only the first element of the
    /// cell's param array. The old array is queued whether or not obj still has a ZUIList, and the
    /// new one is stored only when it does.
    /// </summary>
    public static void SetListProxy(GameObject obj, object funcParam, LuaFunction onShow, LuaFunction onHide, LuaFunction onRefresh)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (obj == null) return;

        int key = obj.GetInstanceID();
        if (listProxyMap.ContainsKey(key))
        {
            LuaFunction[] funcs = listProxyMap[key];
            // Every element of the old array is queued; null elements are skipped later by
            // disposeLuaFunc.
            foreach (LuaFunction f in funcs)
            {
                disposeList.Add(f);
            }
            listProxyMap.Remove(key);
        }

        ZUIList list = obj.GetComponent<ZUIList>();
        
        if (list != null)
        {
            list.SetProxyActions((lst, go, idx, param) => {
                onShow.NoGCVoidLuaFuncCall(funcParam, lst, go, idx ,param[0]);
            }, (lst, go, idx, param) => {
                onHide.NoGCVoidLuaFuncCall(funcParam, lst, go, idx, param[0]);
            }, (lst, go, idx, param) => {
                onRefresh.NoGCVoidLuaFuncCall(funcParam, lst, go, idx, param[0]);
            });
            listProxyMap.Add(key, new LuaFunction[] { onShow, onHide, onRefresh });

            if (!gameObjectMap.ContainsKey(key))
            {
                gameObjectMap.Add(key, obj);
            }
        }
    }

    /// <summary>
    /// ZUIDropdown selection changes reach Lua as param and the chosen index; the object itself is
    /// not passed.
    /// </summary>
    public static void SetDropDowdChangge(GameObject obj, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (obj == null) return;

        int key = obj.GetInstanceID();
        if (DropDowdProxyMap.ContainsKey(key))
        {
            disposeList.Add(DropDowdProxyMap[key]);
            DropDowdProxyMap.Remove(key);
        }
        ZUIDropdown dd = obj.GetComponent<ZUIDropdown>();
        if (dd != null)
        {
            if (func != null)
            {
                DropDowdProxyMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, obj);
                }
                dd.SetChangge((index) => {
                    func.NoGCVoidLuaFuncCall(param, index);
                });
            }
            else
            {
                dd.SetChangge(null);
            }
        }
    }

    /// <summary>
    /// ZUIDropdown click callback, stored apart from the change callback so both can be set. Lua
    /// receives only param.
    /// </summary>
    public static void SetDropDowdClick(GameObject obj, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (obj == null) return;

        int key = obj.GetInstanceID();
        if (DropDowdClickProxyMap.ContainsKey(key))
        {
            disposeList.Add(DropDowdClickProxyMap[key]);
            DropDowdClickProxyMap.Remove(key);
        }
        ZUIDropdown dd = obj.GetComponent<ZUIDropdown>();
        if (dd != null)
        {
            if (func != null)
            {
                DropDowdClickProxyMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, obj);
                }
                dd.SetClick(() => {
                    func.NoGCVoidLuaFuncCall(param);
                });
            }
            else
            {
                dd.SetClick(null);
            }
        }
    }

    /// <summary>
    /// ZUIRichText click callback: Lua gets param and whatever data the component passes with the
    /// click. It uses a map separate from SetRichTextProxy, so one ZUIRichText can have both a
    /// click handler and an image handler.
    /// </summary>
    public static void SetRichTextClick(GameObject obj, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (obj == null) return;

        int key = obj.GetInstanceID();
        if (ZUIRichTextClickProxyMap.ContainsKey(key))
        {
            disposeList.Add(ZUIRichTextClickProxyMap[key]);
            ZUIRichTextClickProxyMap.Remove(key);
        }
        ZUIRichText rt = obj.GetComponent<ZUIRichText>();
        if (rt != null)
        {
            if (func != null)
            {
                ZUIRichTextClickProxyMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, obj);
                }
                rt.SetClick((data) => {
                    func.NoGCVoidLuaFuncCall(param, data);
                });
            }
            else
            {
                rt.SetClick(null);
            }
        }
    }

    /// <summary>
    /// Image callback of ZUIRichText, with the same argument order as SetImageTextProxy: param,
    /// image, atlas, name.
    /// </summary>
    public static void SetRichTextProxy(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        int key = go.GetInstanceID();
        if (RichTextMap.ContainsKey(key))
        {
            disposeList.Add(RichTextMap[key]);
            RichTextMap.Remove(key);
        }
        ZUIRichText rt = go.GetComponent<ZUIRichText>();
        if (rt != null)
        {
            if (func != null)
            {
                RichTextMap.Add(key, func);
                if (!gameObjectMap.ContainsKey(key))
                {
                    gameObjectMap.Add(key, go);
                }
                rt.SetSetImageDelegate((img, atlas, name) => {
                    func.NoGCVoidLuaFuncCall(param, img, atlas, name);
                });
            }
            else
            {
                rt.SetSetImageDelegate(null);
            }
        }
    }

    /// <summary>
    /// Sets the tween's OnComplete to call Lua with param. The key is the ID of the tween's
    /// GameObject, so two ZUITween components on one object share one slot in tweenMap.
    /// </summary>
    public static void SetTweenFinishCallBack(ZUITween tween, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (tween == null) return;
        // Keying by the owning GameObject lets the sweep test the object for destruction, just as
        // for the other maps.
        int key = tween.gameObject.GetInstanceID();
        if (tweenMap.ContainsKey(key))
        {
            disposeList.Add(tweenMap[key]);
            tweenMap.Remove(key);
        }

        if (func != null)
        {
            tweenMap.Add(key, func);
            if (!gameObjectMap.ContainsKey(key))
            {
                gameObjectMap.Add(key, tween.gameObject);
            }
            // Plain assignment replaces any earlier OnComplete delegate.
            tween.OnComplete = () => {
                func.NoGCVoidLuaFuncCall(param);
            };
        }
        else
        {
            tween.OnComplete = null;
        }
    }

    /// <summary>
    /// Sets UGUIEventListener.onBeginDrag on go to call Lua with param. The two UGUI setters store
    /// nothing in the maps, so the sweep never queues their functions. A null func leaves any
    /// existing handler untouched.
    /// </summary>
    public static void SetUGUIBeginDragListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        if (func != null)
        {
            UGUIEventListener listener = UGUIEventListener.Get(go);
            listener.onBeginDrag = (o, value) => {
                func.NoGCVoidLuaFuncCall(param);
            };
        }
    }

    /// <summary>
    /// End-drag counterpart; it assigns onEndDrag in the same untracked way.
    /// </summary>
    public static void SetUGUIEndDragListener(GameObject go, LuaFunction func, object param)
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        if (go == null) return;

        if (func != null)
        {
            UGUIEventListener listener = UGUIEventListener.Get(go);
            listener.onEndDrag = (o, value) => {
                func.NoGCVoidLuaFuncCall(param);
            };
        }
    }

    /// <summary>
    /// Sweeps registrations whose GameObject has been destroyed or is absent from gameObjectMap.
    /// Their keys are removed from every map and from gameObjectMap, and their functions are queued
    /// for disposal in a later frame. Click listener components, one-shot callbacks and UGUI drag
    /// handlers are not touched.
    /// </summary>
    public static void ClearNullListeners()
    {
        disposeLuaFunc();
        removeFrame = Time.frameCount;

        // List proxies are handled inline because their values are arrays. Keys are collected in
        // toRemoveList and removed after enumeration ends.
        var et = listProxyMap.GetEnumerator();
        while (et.MoveNext())
        {
            int key = et.Current.Key;
            GameObject go = null;
            // TryGetValue leaves go null for an absent key, so such a key counts as dead too.
            gameObjectMap.TryGetValue(key, out go);
            if (go == null)
            {
                toRemoveList.Add(key);
                if (et.Current.Value != null)
                {
                    for(int i = 0; i < et.Current.Value.Length; i++)
                    {
                        disposeList.Add(et.Current.Value[i]);
                    }
                }
                
            }
        }
        et.Dispose();

        for (int i = 0; i < toRemoveList.Count; i++)
        {
            int key = toRemoveList[i];
            listProxyMap.Remove(key);
            // Removing the key from gameObjectMap here makes every later map that holds the same
            // key find no entry and drop it as well. Example: an object with a list proxy and a
            // button handler is destroyed; this pass removes its key, and
            // removeNullListener(btnMap) then sees no entry and drops the button handler too.
            gameObjectMap.Remove(key);
        }
        toRemoveList.Clear();

        // Each event type's inner map goes through the same sweep.
        var ie = evtListenerMap.Values.GetEnumerator();
        while(ie.MoveNext())
        {
            removeNullListener(ie.Current);
        }
        ie.Dispose();

        // Every single-function map declared above is swept here; list proxies were handled inline
        // before this.
        removeNullListener(btnMap);
        removeNullListener(tglMap);
        removeNullListener(inputTxtMap);
        removeNullListener(sbMap);
        removeNullListener(srMap);
        removeNullListener(tableMap);
        removeNullListener(checkMap);
        removeNullListener(dragBeginMap);
        removeNullListener(dragEndMap);
        removeNullListener(dragInMap);
        removeNullListener(dragOutMap);
        removeNullListener(dropMap);
        removeNullListener(frameAniMap);
        removeNullListener(imgTextMap);
        removeNullListener(longPressMap);
        removeNullListener(longTriggerMap);
        removeNullListener(DropDowdProxyMap);
        removeNullListener(DropDowdClickProxyMap);
        removeNullListener(ZUIRichTextClickProxyMap);
        removeNullListener(RichTextMap);
        removeNullListener(tweenMap);
    }

    /// <summary>
    /// Sweeps one map. Keys whose GameObject is absent or destroyed are collected and their
    /// functions queued; after enumeration those keys are removed from both this map and
    /// gameObjectMap. It relies on toRemoveList being empty on entry, which each user of the buffer
    /// ensures by clearing it afterwards.
    /// </summary>
    private static void removeNullListener(Dictionary<int, LuaFunction> map)
    {
        var et = map.GetEnumerator();
        while (et.MoveNext())
        {
            int key = et.Current.Key;
            GameObject go = null;
            // A key already removed from gameObjectMap earlier in the sweep leaves go null here,
            // so it is treated as dead.
            if (gameObjectMap.ContainsKey(key))
            {
                go = gameObjectMap[key];
            }
            if (go == null)
            {
                toRemoveList.Add(key);
                disposeList.Add(map[key]);
            }
        }
        et.Dispose();

        for (int i = 0; i < toRemoveList.Count; i++)
        {
            int key = toRemoveList[i];
            map.Remove(key);
            gameObjectMap.Remove(key);
        }
        toRemoveList.Clear();
    }

    /// <summary>
    /// Asks the ZUIList to remove cells using a Lua predicate evaluated per view. For each view,
    /// the first element of the view's params is pushed, the function is called, and its boolean
    /// result is returned to RemoveCell. condition is neither stored nor disposed here.
    /// </summary>
    public static void RemoveCellForLua(ZUIList list, LuaFunction condition)
    {
        list.RemoveCell((view) => {
            // BeginPCall, Push, PCall, CheckBoolean and EndPCall must run in this order, because
            // the result is read from the Lua stack after the call.
            condition.BeginPCall();
            object[] param = view.GetParams();
            condition.Push(param[0]);
            condition.PCall();
            bool result;
            try
            {
                // If CheckBoolean throws, the finally still runs EndPCall so the Lua stack is
                // restored before the exception leaves the predicate.
                result = condition.CheckBoolean();
            }
            finally
            {
                condition.EndPCall();
            }
            return result;
        });

    }
}
