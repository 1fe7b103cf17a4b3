/*
 * Decides whether a press on this element should start a ZUIDrag drag or be passed on to a
 * ScrollRect, based on which way the pointer moves shortly after the press. When only one of
 * Vertical and Horizontal is set, Update records the press time and position. Once detectDeltaTime
 * has passed, it checks the movement direction; movement along the allowed axis enables ZUIDrag
 * and starts its drag with the stored event data. Otherwise ZUIDrag stays disabled, and this
 * component forwards drag events to the ScrollRect, so the list scrolls instead.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 拖动控件
/// </summary>
[DisallowMultipleComponent]
[RequireComponent(typeof(ZUIDrag))]
public class ZUIDragDirection : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{

    /// <summary>
    /// 方位
    /// </summary>
    public bool Vertical = true, Horizontal = true;

    /// <summary>
    /// 总响应开始时间（按下后直至第二阶段的总时间）（单位秒）
    /// </summary>
    public float detectDeltaTime = 0.15f;

    /// <summary>
    /// Looked up among the parents in Awake when left unassigned. It may stay null, in which case
    /// drag events are not forwarded anywhere.
    /// </summary>
    public ScrollRect Scroll;

    /// <summary>
    /// Press time in milliseconds, taken from DateTime.Now ticks.
    /// </summary>
    private long orgTime;
    private Vector3 orgPos = Vector2.zero;
    private ZUIDrag drag;
    private PointerEventData mouseData;

    private bool isDown;
    /// <summary>
    /// This flag is static and so shared by every instance. Once any instance starts a drag, no
    /// instance begins detection again until all mouse buttons and touches are released.
    /// </summary>
    private static bool triggered;

    void Awake()
    {
        drag = GetComponent<ZUIDrag>();
        if (Scroll == null)
        {
            Scroll = GetComponentInParent<ScrollRect>();
        }
    }
    void Start()
    {

    }

    void Update()
    {

        if (drag == null)
        {
            return;
        }
        if (Vertical && Horizontal)
        {
            // With both axes allowed, the gating is skipped entirely and ZUIDrag keeps whatever
            // enabled state it has.
            return;
        }
        if (!Input.GetMouseButton(0) && Input.touchCount <= 0)
        {

            // On the frame the mouse button comes up, ZUIDrag is left enabled; it is disabled on
            // the next idle frame.
            if (!Input.GetMouseButtonUp(0))
            {
                drag.enabled = false;
            }


            triggered = false;
            isDown = false;
        }
        if (isDown)
        {
            if (!triggered)
            {
                var dateTime = DateTime.Now;

                // For example, with detectDeltaTime at 0.15 this passes once 150 ms have elapsed
                // since the press.
                if (dateTime.Ticks / TimeSpan.TicksPerMillisecond - orgTime >= detectDeltaTime * 1000)
                {
                    Vector3 pos = Vector3.zero;
                    if (Input.GetMouseButton(0))
                    {
                        pos = Input.mousePosition;
                    }
                    else if (Input.touchCount > 0)
                    {
                        var touch = Input.GetTouch(0);
                        pos = touch.position;
                    }
                    // A unit vector: |dir.x| < 0.5 means the movement lies within 30 degrees of
                    // vertical, e.g. a move of (1, 3) normalises to (0.32, 0.95). A pointer that
                    // has not moved gives a zero vector, which passes both tests.
                    Vector3 dir = (pos - orgPos).normalized;

                    if (Mathf.Abs(dir.x) < 0.5f && Vertical)
                    {
                        doDrag();
                    }
                    if (Mathf.Abs(dir.y) < 0.5f && Horizontal)
                    {
                        doDrag();
                    }
                    // Detection runs once per press. A press that did not trigger must be
                    // released, and a new press must start, before detection runs again.
                    isDown = false;
                }
            }
        }

        if (!isDown & !triggered)
        {
            if (Input.GetMouseButtonDown(0))
            {
                orgTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                orgPos = Input.mousePosition;


                isDown = true;

            }
            else if (Input.touchCount > 0)
            {
                var touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    orgTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    orgPos = Input.GetTouch(0).position;
                    isDown = true;
                }
            }

            if (isDown)
            {
                //按下点必须在控件范围内
                var canvas = gameObject.GetComponentInParent<Canvas>();
                if (canvas != null)
                {
                    // Presses outside this element's rectangle are discarded. A null worldCamera,
                    // as on an overlay canvas, makes the test work in plain screen space.
                    if (!RectTransformUtility.RectangleContainsScreenPoint(GetComponent<RectTransform>(), orgPos, canvas.worldCamera))
                    {
                        isDown = false;
                    }
                }

            }
        }


    }
    #region 接口实现



    public void OnBeginDrag(PointerEventData eventData)
    {

        // Stored so that doDrag can later call ZUIDrag.OnBeginDrag with the same event data once
        // the direction is known.
        mouseData = eventData;
        if (Scroll != null)
        {
            // Begin is always forwarded, because the direction is usually not decided yet when the
            // drag begins.
            Scroll.OnBeginDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Once ZUIDrag is enabled, the scroll view stops receiving updates, so the element moves
        // while the list stays put.
        if (!drag.enabled)
        {
            if (Scroll != null)
            {
                Scroll.OnDrag(eventData);
            }
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!drag.enabled)
        {
            if (Scroll != null)
            {
                Scroll.OnEndDrag(eventData);
            }
        }
    }

    #endregion
    #region 方法

    private void doDrag()
    {
        triggered = true;
        if (drag != null)
        {
            // Enabling must come first, since ZUIDrag.OnBeginDrag returns early while disabled.
            drag.enabled = true;
            // mouseData stays null until the first OnBeginDrag; in that case ZUIDrag is only
            // enabled here and no proxy is created.
            if (mouseData != null)
            {
                drag.OnBeginDrag(mouseData);

            }
        }
    }

    #endregion
}
