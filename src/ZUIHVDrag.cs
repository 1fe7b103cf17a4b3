/*
 * Hands a drag on a nested scroll view to the outer ScrollRect when the pointer first moves across
 * the inner view's scroll axis. Update tracks a press from mouse button 0 or the first touch. It
 * waits detectDeltaTime, judges the direction once and latches that decision in selected. The drag
 * callbacks forward to OutterScroll only after doOutterDrag has set enableOutter, and releasing
 * all input restores both views.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ZUIHVDrag : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler {
	public ScrollRect OutterScroll;
	public ScrollRect InnerScroll;
	/// <summary>
	/// Seconds to wait before judging direction; it is compared in milliseconds, so 0.05 means 50
	/// ms.
	/// </summary>
	public float detectDeltaTime = 0.05f;

	/// <summary>
	/// Press time in milliseconds (DateTime ticks divided by 10000).
	/// </summary>
	private long orgTime;
	private Vector3 orgPos = Vector2.zero;
	private bool isDown;
	private bool enableOutter;
	private bool innerIsHor;
	/// <summary>
	/// Set once the direction has been judged, so the check runs a single time per press.
	/// </summary>
	private bool selected;

	void Awake() {
		if (InnerScroll == null) {
			InnerScroll = GetComponent<ScrollRect>();
		}
		if (InnerScroll != null) {
			innerIsHor = InnerScroll.horizontal;
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (InnerScroll == null || OutterScroll == null) {
			return;
		}

		// With no button or touch held, every flag resets and both views are enabled for the next
		// press.
		if (!Input.GetMouseButton(0) && Input.touchCount <= 0) {
			isDown = false;
			selected = false;
			enableOutter = false;
			InnerScroll.enabled = true;
			OutterScroll.enabled = true;
		}

		if (selected) {
			return;
		}

		if (isDown) {
			long currTime = DateTime.Now.Ticks/10000;
			// Example: a press at 1000 ms is first judged at 1050 ms or later.
			if (currTime - orgTime >= detectDeltaTime*1000) {
				Vector3 currPos = Vector3.zero;
			    if (Input.GetMouseButton(0)) {
			        currPos = Input.mousePosition;
			    } else if (Input.touchCount > 0) {
			        Touch myTouch = Input.GetTouch(0);
					currPos = myTouch.position;
			    }

				Vector3 offset = (currPos-orgPos).normalized;
				if (innerIsHor) {
					if (Mathf.Abs(offset.y) > Mathf.Abs(offset.x)) {
						doOutterDrag();
					}
				} else {
					if (Mathf.Abs(offset.x) > Mathf.Abs(offset.y)) {
						doOutterDrag();
					}
				}

				// No movement yet, so the timer restarts and judging is retried on a later frame
				// instead of latching.
				if (offset == Vector3.zero) {
					orgTime = DateTime.Now.Ticks/10000;
					return;
				}
				selected = true;
			}
		}

		if (!isDown) {
			if (Input.GetMouseButtonDown(0)) {
				orgTime = DateTime.Now.Ticks/10000;
				orgPos = Input.mousePosition;
				isDown = true;
			} else if (Input.touchCount > 0) {
				Touch myTouch = Input.GetTouch(0);
				if (myTouch.phase == TouchPhase.Began) {
					orgTime = DateTime.Now.Ticks/10000;
					orgPos = Input.GetTouch(0).position;
					isDown = true;
				}
			}
		}
	}

	/// <summary>
	/// Begin is always forwarded because the direction may be undecided when the drag starts.
	/// </summary>
	public void OnBeginDrag (PointerEventData eventData) {
		OutterScroll.OnBeginDrag(eventData);
    }

    public void OnDrag (PointerEventData eventData) {
        if (enableOutter) {
			OutterScroll.OnDrag(eventData);
		}
    }

    public void OnEndDrag (PointerEventData eventData) {
        if (enableOutter) {
			OutterScroll.OnEndDrag(eventData);
		}
    }

    /// <summary>
    /// The inner view stays disabled until Update re-enables it on release.
    /// </summary>
    void doOutterDrag() {
		enableOutter = true;
		OutterScroll.enabled = true;
		InnerScroll.enabled = false;
	}
}
