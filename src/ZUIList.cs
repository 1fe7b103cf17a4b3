/*
 * Lays out a scrolling list of cells from prefabs, shows only the cells whose layout rectangles
 * overlap the visible area, and can reuse the instances of cells that scroll out of view. ZUIList
 * keeps one ZUIListAdapter per cell, in order. Reposition computes each adapter's rectangle and
 * the content size, then updateView marks which adapters overlap the mask rectangle and starts a
 * coroutine that shows or hides them, optionally a few per frame. Adapters take and return
 * GameObjects through a shared ZUIListObjectPool keyed by prefab, and report show, hide and
 * refresh to the cell view, an optional ZUIListCellBehaviour and optional proxy callbacks. Cells
 * added or resized only take their place after the next Reposition.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using Tween = DG.Tweening.Tween;
using Ease = DG.Tweening.Ease;
using Sequence = DG.Tweening.Sequence;
using LuaInterface;
[DisallowMultipleComponent]
public class ZUIList : MonoBehaviour
{
	public enum Deriction
	{
		Vertical,
		Horizontal,
	}
	public enum Alignment
	{
		LeftOrTop,
		RightOrBottom,
	}
	/// <summary>
	/// Gap between neighbouring cells on each axis; it is not added before the first cell or after
	/// the last.
	/// </summary>
	public float CellSpaceX = 5;
	public float CellSpaceY = 5;
	/// <summary>
	/// Padding before the first cell and after the last, applied on both axes (x starts at
	/// BeginOffset too, and the content size adds both offsets on each axis).
	/// </summary>
	public float BeginOffset = 5;
	public float EndOffset = 5;
	/// <summary>
	/// 行数或者列数
	/// </summary>
	[TooltipAttribute("行数或者列数")]
	public int QueueNum = 1;
	public ZUIList.Deriction deriction;
	public ZUIList.Alignment alignment;
	/// <summary>
	/// Scroll位置改变多少才刷新（像素）
	/// </summary>
	[TooltipAttribute("Scroll位置改变多少才刷新（像素）")]
	public float RefreshSensitivity = 10.0f;
	/// <summary>
	/// 模板是否用于显示
	/// </summary>
	[TooltipAttribute("模板是否用于显示")]
	public bool UseTemplate = true;
	/// <summary>
	/// 循环利用Prefab
	/// </summary>
	[TooltipAttribute("循环利用Prefab(建议打开)")]
	public bool RecycleCells = true;
	/// <summary>
	/// 每帧处理数量
	/// </summary>
	[TooltipAttribute("每帧处理数量(-1不分帧)")]
	public int FrameDealNum = 1;//-1一次性全部显示
	/// <summary>
	/// 显示遮罩背景
	/// </summary>
	[TooltipAttribute("显示遮罩背景")]
	public bool ShowMaskGraphic;
	/// <summary>
	/// 内容铺不满时是否可以滑动
	/// </summary>
	[TooltipAttribute("内容铺不满时是否可以滑动(建议关闭)")]
	public bool SmallContentScrollAble = false;

	/// <summary>
	/// Holds the last scroll offset in pixels, not a normalized value; onScrollChange compares
	/// against it.
	/// </summary>
	private float lastNorlmalizedPos;
	/// <summary>
	/// List order is layout order, and each adapter's view.Index is kept equal to its position here
	/// by the add and remove methods.
	/// </summary>
	internal List<ZUIListAdapter> adapterList = new List<ZUIListAdapter>();
	/// <summary>
	/// Scratch list reused by frameShowView so sorting never reorders adapterList.
	/// </summary>
	private List<ZUIListAdapter> adapterListCopy = new List<ZUIListAdapter>();
	private ZUIListObjectPool pool = new ZUIListObjectPool();

	private ScrollRect scroll;
	private RectTransform childRoot;
	private RectTransform rootContent;
	private Tween tween;
	private Coroutine viewCoroutine;

	/// <summary>
	/// Set when updateView runs while the object is inactive or disabled, so OnEnable can do the
	/// skipped pass.
	/// </summary>
	private bool enbaleDirty;

	/// <summary>
	/// The scroll != null guard makes this run its setup once, so the listener below is added only
	/// once even though Start, Reposition and Reset all call it. It needs at least one child under
	/// this object, which becomes the scrolled content.
	/// </summary>
	void initComponents()
	{
		if (scroll != null) { return; }
		pool.doRecycle = RecycleCells;
		Mask mask = GetComponent<Mask>();
		if (mask == null)
		{
			mask = gameObject.AddComponent<Mask>();
		}
		mask.showMaskGraphic = ShowMaskGraphic;
		scroll = GetComponent<ScrollRect>();
		if (scroll == null)
		{
			scroll = gameObject.AddComponent<ZUIScrollRect>() as ScrollRect;//改用自建滚动组件可以在外面拖动滚动背景
		}
		if (childRoot == null) { childRoot = transform.GetChild(0).GetComponent<RectTransform>(); }
		if (scroll.content == null) { scroll.content = childRoot; }
		scroll.vertical = deriction == Deriction.Vertical;
		scroll.horizontal = deriction == Deriction.Horizontal;
		rootContent = GetComponent<RectTransform>();
		// Every scroll position change, including those driven by the tween in TweenToOffset,
		// comes through onScrollChange.
		scroll.onValueChanged.AddListener(onScrollChange);

	}
	/// <summary>
	/// The Image on this object is switched with the mask only while ShowMaskGraphic is off; when
	/// it is on, the Image is left as it is.
	/// </summary>
	public void ToggleMaskAndScroll(bool scrollValue, bool maskValue)
	{
		if (scroll == null) { return; }
		scroll.enabled = scrollValue;
		Mask mask = GetComponent<Mask>();
		if (mask != null)
		{
			mask.enabled = maskValue;
		}
		if (!ShowMaskGraphic)
		{
			Image mp = GetComponent<Image>();
			if (mp != null)
			{
				mp.enabled = maskValue;
			}
		}
	}
	void OnEnable()
	{
		if (enbaleDirty)
		{
			updateView();
		}
	}
	void Start()
	{
		initComponents();
	}

	/// <summary>
	/// Turns the normalized position into pixels scrolled and skips small moves. Example: range 700
	/// (content 1000, viewport 300), RefreshSensitivity 10, last value 350: pos.y 0.51 gives 357
	/// and is ignored; 0.52 gives 364 and triggers updateView.
	/// </summary>
	void onScrollChange(Vector2 pos)
	{
		float value = 0;
		if (deriction == Deriction.Horizontal) { value = pos.x * (childRoot.rect.width - rootContent.rect.width); }
		else if (deriction == Deriction.Vertical) { value = pos.y * (childRoot.rect.height - rootContent.rect.height); }
		if (Mathf.Abs(value - lastNorlmalizedPos) < RefreshSensitivity) { return; }
		lastNorlmalizedPos = value;
		updateView();
	}

	/// <summary>
	/// Adapters that will be hidden (false) sort before those that will be shown, then by index, so
	/// hidden instances go back to the pool before shown cells ask the pool for one.
	/// </summary>
	int sortRefreshIndex(ZUIListAdapter la1, ZUIListAdapter la2)
	{
		if (la1.willBeShown == la2.willBeShown)
		{
			return la1.view.Index.CompareTo(la2.view.Index);
		}
		return la1.willBeShown.CompareTo(la2.willBeShown);
	}

	/// <summary>
	/// Returns the visible area in layout coordinates, where y grows downward from the top of the
	/// content. Example: content height 1000, viewport 300, verticalNormalizedPosition 0.5 gives a
	/// rectangle at y = 700 * 0.5 = 350, height 300.
	/// </summary>
	Rect getMaskRect()
	{
		if (deriction == Deriction.Vertical)
		{
			return new Rect(0, (childRoot.rect.height - rootContent.rect.height) *
					(1 - scroll.verticalNormalizedPosition), rootContent.rect.width, rootContent.rect.height);
		}
		else if (deriction == Deriction.Horizontal)
		{
			return new Rect((childRoot.rect.width - rootContent.rect.width) * scroll.horizontalNormalizedPosition,
			0, rootContent.rect.width, rootContent.rect.height);
		}
		return new Rect();
	}

	public void Reposition()
	{
		Reposition(true);
	}

	/// <summary>
	/// Order matters: positions first, then every instance goes back to the pool so the next show
	/// pass places it again, since setupView only positions an instance when it first takes one.
	/// </summary>
	public void Reposition(bool resetOffset)
	{
		initComponents();
		updatePositions();
		foreach (ZUIListAdapter adapter in adapterList)
		{
			// This path returns instances without calling the view's Hide, the behaviour's Hide or
			// the hide proxy.
			adapter.recycle();
		}
		bool canScroll = true;
		if (deriction == Deriction.Horizontal) { canScroll = childRoot.rect.width > rootContent.rect.width; }
		else if (deriction == Deriction.Vertical) { canScroll = childRoot.rect.height > rootContent.rect.height; }
		// Snaps to the aligned edge: LeftOrTop gives vertical 1 (top) or horizontal 0 (left);
		// RightOrBottom gives vertical 0 or horizontal 1.
		if (resetOffset || (!canScroll && !SmallContentScrollAble))
		{
			float value = alignment == Alignment.LeftOrTop ? 1 : 0;
			if (deriction == Deriction.Vertical)
			{
				scroll.verticalNormalizedPosition = value;
			}
			else if (deriction == Deriction.Horizontal)
			{
				scroll.horizontalNormalizedPosition = 1 - value;
			}
			lastNorlmalizedPos = 0;
		}
		updateView();
		// Scrolling and the mask stay on for content that fits the viewport only when
		// SmallContentScrollAble is set.
		canScroll |= SmallContentScrollAble;
		ToggleMaskAndScroll(canScroll, canScroll);
	}

	public void RefreshView()
	{
		for (int i = 0; i < adapterList.Count; i++)
		{
			adapterList[i].refreshView();
		}
	}
	/// <summary>
	/// A null func refreshes every cell; otherwise each cell whose params match is refreshed.
	/// </summary>
	public void RefreshView(Func<object[], bool> func)
	{
		for (int i = 0; i < adapterList.Count; i++)
		{
			if (func == null || func(adapterList[i].view.GetParams()))
			{
				adapterList[i].refreshView();
			}
		}
	}
	public void RefreshView(int idx)
	{
		if (idx >= 0 && adapterList.Count > idx)
		{
			adapterList[idx].refreshView();
		}
	}
	/// <summary>
	/// Only the first matching cell is refreshed, unlike the params overload.
	/// </summary>
	public void RefreshView(Func<ZUIListCellView, bool> condition)
	{
		ZUIListAdapter adapter = adapterList.Find((ZUIListAdapter x) => { return condition(x.view); });
		if (adapter != null)
		{
			adapter.refreshView();
		}
	}
	/// <summary>
	/// The Lua condition receives only the first element of each cell's params, and only the first
	/// match is refreshed.
	/// </summary>
	public void RefreshViewForLua(LuaFunction conditon)
	{
		ZUIListAdapter adapter = adapterList.Find((ZUIListAdapter x) => { return uLuaTools.NoGCLuaFuncCall<bool>(conditon, new object[] { x.view.GetParams()[0] });
		});
		if (adapter != null)
		{
			adapter.refreshView();
		}
	}
	/// <summary>
	/// Decides visibility for all adapters at once, then restarts the show coroutine, so a newer
	/// pass replaces one still in progress.
	/// </summary>
	void updateView()
	{
		if (gameObject.activeInHierarchy && enabled)
		{
			enbaleDirty = false;
			Rect maskRect = getMaskRect();
			foreach (var adapter in adapterList)
			{
				adapter.calculateView(maskRect);
			}
			if (viewCoroutine != null) { StopCoroutine(viewCoroutine); }
			viewCoroutine = StartCoroutine(frameShowView());
		}
		else
		{
			enbaleDirty = true;
		}
	}

	/// <summary>
	/// Waits one frame before showing an adapter at a position divisible by QueueNum that has to
	/// switch to shown, and only while FrameDealNum &gt; 0; zero or a negative value does
	/// everything in this call. Hidden cells never cause a wait.
	/// </summary>
	IEnumerator frameShowView()
	{
		// Without recycling, hidden instances stay parented and inactive, so list order is enough.
		if (!pool.doRecycle)
		{
			ZUIListAdapter data = null;
			for (int i = 0, len = adapterList.Count; i < len; i++)
			{
				data = adapterList[i];
				if (data.willBeShown && data.willChangeShowState && FrameDealNum > 0 && (i % QueueNum == 0))
				{
					yield return null;
				}
				data.setupView(childRoot);
			}
		}
		else
		{
			adapterListCopy.Clear();
			adapterListCopy.AddRange(adapterList);
			// Sorting puts cells to hide first; see sortRefreshIndex.
			adapterListCopy.Sort(sortRefreshIndex);
			ZUIListAdapter data = null;
			for (int i = 0, len = adapterListCopy.Count; i < len; i++)
			{
				data = adapterListCopy[i];
				if (data.willBeShown && data.willChangeShowState && FrameDealNum > 0 && (i % QueueNum == 0))
				{
					yield return null;
				}
				data.setupView(childRoot);
			}
		}
	}

	/// <summary>
	/// Computes each adapter's rectangle in a top-left-origin space with y downward, and the
	/// content size. Example, vertical, QueueNum 2, three 100x50 cells, spacing 5, offsets 5: cells
	/// at (5,5), (110,5), (5,60); content width 5 + 105 * 2 = 215, height 5 + 55 + 55 = 115.
	/// </summary>
	void updatePositions()
	{
		Vector2 size = Vector2.zero;
		size.x += BeginOffset + EndOffset - CellSpaceX;
		size.y += BeginOffset + EndOffset - CellSpaceY;
		int qv = 0;
		int pv = 0;
		float maxWidth = 0;
		float maxHeight = 0;
		float q = 0;
		float p = 0;
		// Starting one spacing back lets the first row or column add a spacing and land exactly on
		// BeginOffset.
		float x = BeginOffset - CellSpaceX;
		float y = BeginOffset - CellSpaceY;
		if (deriction == Deriction.Vertical)
		{
			// Top pivot makes a change in content height extend or shrink the bottom edge.
			childRoot.pivot = new Vector2(childRoot.pivot.x, 1);
			for (int i = 0; i < adapterList.Count; i++)
			{
				pv = i / QueueNum;
				qv = i % QueueNum;
				// At the start of a row, y moves past the previous row's tallest cell; p is still
				// that row's maximum here and is reset just after.
				if (qv == 0) { y += p + CellSpaceY; }
				if (qv == 0) { p = 0; }
				if (pv == 0) { q = 0; }
				ZUIListAdapter adapter = adapterList[i];
				// Columns are spaced by the width of the current cell, not of the widest one.
				x = BeginOffset + qv * (adapter.rect.width + CellSpaceX);
				maxWidth = Mathf.Max(maxWidth, adapter.rect.width);
				maxHeight = Mathf.Max(maxHeight, adapter.rect.height);
				q = Mathf.Max(q, adapter.rect.width);
				p = Mathf.Max(p, adapter.rect.height);
				// The content height grows by the height of each row's first cell, as p has just
				// been reset and holds only that cell.
				if (qv == 0) { size.y += p + CellSpaceY; }
				adapter.rect.x = x;
				adapter.rect.y = y;
			}
			// Width counts QueueNum columns of the widest cell even when a row holds fewer cells.
			size.x += (maxWidth + CellSpaceX) * QueueNum;
		}
		else if (deriction == Deriction.Horizontal)
		{
			// Left pivot makes a change in content width extend or shrink the right edge.
			childRoot.pivot = new Vector2(0, childRoot.pivot.y);
			for (int i = 0; i < adapterList.Count; i++)
			{
				pv = i / QueueNum;
				qv = i % QueueNum;
				// At the start of a column, x moves past the previous column's widest cell.
				if (qv == 0) { x += q + CellSpaceX; }
				if (pv == 0) { p = 0; }
				if (qv == 0) { q = 0; }
				ZUIListAdapter adapter = adapterList[i];
				y = BeginOffset + qv * (adapter.rect.height + CellSpaceY);
				maxWidth = Mathf.Max(maxWidth, adapter.rect.width);
				maxHeight = Mathf.Max(maxHeight, adapter.rect.height);
				q = Mathf.Max(q, adapter.rect.width);
				p = Mathf.Max(p, adapter.rect.height);
				if (qv == 0) { size.x += q + CellSpaceX; }
				adapter.rect.x = x;
				adapter.rect.y = y;
			}
			size.y += (maxHeight + CellSpaceY) * QueueNum;
		}
		//Refresh Content's compoent rectTransform sizeDelta width =0 height =0
		//but visible size = 0 can't conctrol scrollrect
		//so we restore componet RT's sizeDelta and set content size
		childRoot.sizeDelta = childRoot.sizeDelta - childRoot.rect.size + size;
		// Mirrors every rectangle on both axes. When the content is smaller than the viewport, the
		// viewport is mirrored against, so the cells hug its far edge. Example: height 115, a cell
		// at y 5 with height 50 moves to 115 - 5 - 50 = 60.
		if (alignment == Alignment.RightOrBottom)
		{
			Rect viewRect = childRoot.rect;
			if ((deriction == Deriction.Horizontal && rootContent.rect.width > childRoot.rect.width) ||
			(deriction == Deriction.Vertical && rootContent.rect.height > childRoot.rect.height))
			{
				viewRect = rootContent.rect;
			}
			for (int i = 0; i < adapterList.Count; i++)
			{
				ZUIListAdapter adapter = adapterList[i];
				adapter.rect.x = viewRect.width - adapter.rect.x - adapter.rect.width;
				adapter.rect.y = viewRect.height - adapter.rect.y - adapter.rect.height;
			}
		}
	}
	/// <summary>
	/// Returns the first adapter marked visible by the last updateView, or -1 when none are.
	/// </summary>
	public int GetCurrentIndex()
	{
		for (int i = 0; i < adapterList.Count; i++)
		{
			if (adapterList[i].willBeShown)
			{
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Returns the cell's distance in pixels from the aligned edge of the content, which GotoOffset
	/// and TweenToOffset take; an out-of-range index logs a warning and gives 0.
	/// </summary>
	public float GetIndexOffset(int idx)
	{
		if (childRoot == null) { return 0; }
		if (idx >= 0 && idx < adapterList.Count)
		{
			if (deriction == Deriction.Vertical)
			{
				if (alignment == Alignment.LeftOrTop)
				{
					return adapterList[idx].rect.y;
				}
				else
				{
					return childRoot.rect.height - adapterList[idx].rect.y - adapterList[idx].rect.height;
				}
			}

			else if (deriction == Deriction.Horizontal)
			{
				if (alignment == Alignment.LeftOrTop)
				{
					return adapterList[idx].rect.x;
				}
				else
				{
					return childRoot.rect.width - adapterList[idx].rect.x - adapterList[idx].rect.width;
				}
			}
		}
		else
		{
			Debuger.Wrn("idx越界");
		}
		return 0;
	}
	/// <summary>
	/// Pixels scrolled from the aligned edge. Example: LeftOrTop vertical, range 700,
	/// verticalNormalizedPosition 0.25 gives 0.75 * 700 = 525.
	/// </summary>
	public float GetCurrentOffset()
	{
		if (childRoot == null) { return 0; }
		if (deriction == Deriction.Vertical)
		{
			float valueV = childRoot.rect.height - rootContent.rect.height;
			if (alignment == Alignment.LeftOrTop)
			{
				return (1 - scroll.verticalNormalizedPosition) * valueV;
			}
			else
			{
				return scroll.verticalNormalizedPosition * valueV;
			}

		}
		else if (deriction == Deriction.Horizontal)
		{
			float valueH = childRoot.rect.width - rootContent.rect.width;
			if (alignment == Alignment.LeftOrTop)
			{
				return scroll.horizontalNormalizedPosition * valueH;
			}
			else
			{
				return (1 - scroll.horizontalNormalizedPosition) * valueH;
			}
		}
		return 0;
	}
	public void GotoIndex(int idx)
	{
		StopMovement();
		GotoOffset(GetIndexOffset(idx));
	}

	/// <summary>
	/// Inverse of GetCurrentOffset, clamped to the valid range.
	/// </summary>
	public void GotoOffset(float offset)
	{
		if (scroll == null) { return; }
		StopMovement();
		float v = alignment == Alignment.LeftOrTop ? 1 : 0;
		float e = alignment == Alignment.LeftOrTop ? 1 : -1;
		//以其他顶点为轴对称
		if (deriction == Deriction.Vertical)
		{
			// Example: range 700, offset 350: LeftOrTop gives 1 - 0.5 = 0.5, and RightOrBottom
			// gives 0 + 0.5 = 0.5 from the bottom.
			scroll.verticalNormalizedPosition = Mathf.Clamp(v - e * offset / (childRoot.rect.height - rootContent.rect.height), 0, 1);
		}
		else if (deriction == Deriction.Horizontal)
		{
			// Horizontal runs the other way: LeftOrTop gives offset / range, RightOrBottom gives 1
			// - offset / range.
			scroll.horizontalNormalizedPosition = Mathf.Clamp(1 - v + e * offset / (childRoot.rect.width - rootContent.rect.width), 0, 1);
		}
		updateView();
	}

	public void TweenToIdx(int idx, float time, Ease ease = Ease.Linear)
	{
		TweenToOffset(GetIndexOffset(idx), time, ease);
	}
	public void TweenToOffset(float offset, float time, Ease ease = Ease.Linear)
	{
		if (childRoot == null) { return; }
		StopMovement();
		Vector3 moveV3 = childRoot.localPosition;
		// Offsets count from the aligned edge, so the content moves the other way for
		// RightOrBottom, as in GotoOffset.
		float e = alignment == Alignment.LeftOrTop ? 1 : -1;
		if (deriction == Deriction.Vertical)
		{
			moveV3.y = e * (offset - GetCurrentOffset()) + childRoot.localPosition.y;
		}
		else
		{
			moveV3.x = -e * (offset - GetCurrentOffset()) + childRoot.localPosition.x;
		}
		// The tween moves the content transform directly; OnUpdate feeds each step through
		// onScrollChange so cells appear as they come into view.
		tween = childRoot.DOLocalMove(moveV3, time).SetEase(ease).
		OnUpdate(() =>
		{
			onScrollChange(scroll.normalizedPosition);
		});
	}
	/// <summary>
	/// Kills both ScrollRect inertia and any running tween, so a new move does not fight an old
	/// one.
	/// </summary>
	public void StopMovement()
	{
		if (scroll == null) { return; }
		scroll.StopMovement();
		if (tween != null) { tween.Kill(); tween = null; }
	}
	/// <summary>
	/// Clears all cells and reapplies the inspector settings. RefreshSensitivity is raised to at
	/// least 0.1 so it is always positive.
	/// </summary>
	public void Reset()
	{
		initComponents();
		// A show pass still running would go on with the adapters disposed below.
		if (viewCoroutine != null) { StopCoroutine(viewCoroutine); }
		foreach (ZUIListAdapter adapter in adapterList)
		{
			adapter.dispose();
		}
		adapterList.Clear();
		lastNorlmalizedPos = 0;
		pool.doRecycle = RecycleCells;
		RefreshSensitivity = Mathf.Max(0.1f, RefreshSensitivity);
		if (scroll != null)
		{
			scroll.horizontal = deriction == Deriction.Horizontal;
			scroll.vertical = deriction == Deriction.Vertical;
			var mask = scroll.GetComponent<Mask>();
			if (mask != null) { mask.showMaskGraphic = ShowMaskGraphic; }
		}
	}
	/// <summary>
	/// Replaces the params on both the adapter and its view without refreshing the shown object;
	/// call a RefreshView overload for that.
	/// </summary>
	public void SetCellParam(int idx, params object[] param)
	{
		if (idx >= 0 && adapterList.Count > idx)
		{
			adapterList[idx].datas = param;
			adapterList[idx].view.SetParam(param);
		}
	}
	[NoToLua]
	public void AddCells<T>(GameObject prefab, System.Collections.IList paramList) where T : ZUIListCellView, new()
	{
		foreach (object param in paramList)
		{
			ZUIListAdapter adapter = new ZUIListAdapter(this, prefab, pool, new T(), adapterList.Count, param);
			adapterList.Add(adapter);
		}
	}
	/// <summary>
	/// Each element of paramList becomes a single-element params array for its cell, since an
	/// object argument is wrapped in a new array. Cells are indexed in order from the current count
	/// and are not placed until Reposition.
	/// </summary>
	public void AddCells(GameObject prefab, System.Collections.IList paramList)
	{
		foreach (object param in paramList)
		{
			ZUIListAdapter adapter = new ZUIListAdapter(this, prefab, pool, new ZUIListCellView(), adapterList.Count, param);
			adapterList.Add(adapter);
		}
	}
	[NoToLua]
	public void AddCell<T>(GameObject prefab, params object[] param) where T : ZUIListCellView, new()
	{
		ZUIListAdapter adapter = new ZUIListAdapter(this, prefab, pool, new T(), adapterList.Count, param);
		adapterList.Add(adapter);
	}
	/// <summary>
	/// Here param is passed as the params array itself. The cell is not laid out until the next
	/// Reposition.
	/// </summary>
	public void AddCell(GameObject prefab, params object[] param)
	{
		ZUIListAdapter adapter = new ZUIListAdapter(this, prefab, pool, new ZUIListCellView(), adapterList.Count, param);
		adapterList.Add(adapter);
	}
	/// <summary>
	/// Matches are collected first because RemoveCell shrinks the list and renumbers indices, which
	/// would skip cells during a single pass.
	/// </summary>
	public void RemoveCells(Func<object[], bool> func)
	{
		if (func == null) { return; }
		var views = new List<ZUIListCellView>();
		for (int i = 0; i < adapterList.Count; i++)
		{
			if (func(adapterList[i].view.GetParams()))
			{
				views.Add(GetView(i));
			}
		}
		for (int i = 0; i < views.Count; i++)
		{
			RemoveCell(views[i]);
		}
	}
	/// <summary>
	/// Only the list is changed: the remaining cells keep their rectangles until the next
	/// Reposition.
	/// </summary>
	public void RemoveCellAt(int idx)
	{
		if (idx >= 0 && idx < adapterList.Count)
		{
			adapterList[idx].dispose();
			adapterList.RemoveAt(idx);
			// The cells after it move up one place, and so do their indices.
			for (int i = idx; i < adapterList.Count; i++) { adapterList[i].view.Index = i; }
		}
	}
	public void RemoveCell(ZUIListCellView cell)
	{
		int idx = -1;
		for (int i = 0; i < adapterList.Count; i++)
		{
			if (adapterList[i].view == cell)
			{
				idx = i;
				break;
			}
		}
		if (idx >= 0)
		{
			adapterList[idx].dispose();
			adapterList.RemoveAt(idx);
			for (int i = idx; i < adapterList.Count; i++) { adapterList[i].view.Index = i; }
		}
	}
	/// <summary>
	/// The view is pushed to Lua and the boolean result read; EndPCall sits in finally so the call
	/// is closed even when reading the result throws.
	/// </summary>
	public void RemoveCellForLua(LuaFunction condition)
	{
		var findlist = adapterList.FindAll((adapter) =>
		{
			condition.BeginPCall();
			condition.Push(adapter.view);
			condition.PCall();
			bool result;
			try
			{
				result = condition.CheckBoolean();
			}
			finally
			{
				condition.EndPCall();
			}
			return result;
		});
		for (int i = 0, cnt = findlist.Count; i < cnt; i++)
		{
			RemoveCell(findlist[i].view);
		}
	}
	[NoToLua]
	public void RemoveCell(Func<ZUIListCellView, bool> condition)
	{
		var findlist = adapterList.FindAll((adapter) =>
		{
			return condition(adapter.view);
		});
		for (int i = 0, cnt = findlist.Count; i < cnt; i++)
		{
			RemoveCell(findlist[i].view);
		}
	}
	/// <summary>
	/// A size of zero or less restores the prefab's size on that axis. The new size changes layout
	/// only on the next Reposition.
	/// </summary>
	public void SetCellSize(int idx, float x = -1, float y = -1)
	{
		if (idx >= 0 && idx < adapterList.Count)
		{
			if (x > 0)
			{
				adapterList[idx].rect.width = x;
			}
			else
			{
				adapterList[idx].rect.width = adapterList[idx].defaultSize.x;
			}
			if (y > 0)
			{
				adapterList[idx].rect.height = y;
			}
			else
			{
				adapterList[idx].rect.height = adapterList[idx].defaultSize.y;
			}
		}
	}
	/// <summary>
	/// Set through SetProxyActions; each gets the list, the cell's GameObject, its index and its
	/// params.
	/// </summary>
	internal Action<ZUIList, GameObject, int, object[]> onShowProxy;
	internal Action<ZUIList, GameObject, int, object[]> onHideProxy;
	internal Action<ZUIList, GameObject, int, object[]> onRefreshProxy;
	[NoToLua]
	public void SetProxyActions(
		Action<ZUIList, GameObject, int, object[]> showCb,
		Action<ZUIList, GameObject, int, object[]> hideCb,
		Action<ZUIList, GameObject, int, object[]> refreshCb)
	{
		onShowProxy = showCb;
		onHideProxy = hideCb;
		onRefreshProxy = refreshCb;
	}
	public List<ZUIListCellView> GetViews()
	{
		List<ZUIListCellView> views = new List<ZUIListCellView>();
		for (int i = 0; i < adapterList.Count; i++)
		{
			views.Add(adapterList[i].view);
		}
		return views;
	}
	public int GetCellLength()
	{
		return adapterList.Count;
	}
	public ZUIListCellView GetView(int idx)
	{
		if (idx >= 0 && adapterList.Count > idx)
		{
			return adapterList[idx].view;
		}
		return null;
	}
	void OnDestroy()
	{
		StopAllCoroutines();
		if (tween != null) { tween.Kill(); }
		foreach (ZUIListAdapter adapter in adapterList)
		{
			adapter.dispose();
		}
		pool.clear(); pool = null;
		adapterList.Clear(); adapterList = null;
		adapterListCopy.Clear(); adapterListCopy = null;
		scroll = null; rootContent = null; childRoot = null;
	}
}
/// <summary>
/// Binds one cell's data, view and layout rectangle to at most one pooled GameObject at a time.
/// </summary>
public class ZUIListAdapter
{
	private ZUIList owner;
	/// <summary>
	/// Layout rectangle from ZUIList.updatePositions, in content space with y downward from the
	/// top.
	/// </summary>
	internal Rect rect;
	internal object[] datas;
	internal bool willBeShown;
	internal GameObject prefab;
	internal GameObject instance;
	internal ZUIListCellView view;
	private ZUIListObjectPool pool;
	private ZUIListCellBehaviour behaviour;
	internal Vector2 defaultSize;
	private ZUIListAdapter() { }
	/// <summary>
	/// The size comes from the prefab's RectTransform, which SetCellSize falls back to.
	/// </summary>
	internal ZUIListAdapter(ZUIList _list, GameObject _prefab, ZUIListObjectPool _pool, ZUIListCellView _view, int _index, params object[] _datas)
	{
		owner = _list;
		pool = _pool;
		datas = _datas;
		prefab = _prefab;
		view = _view;
		view.Index = _index;
		view.SetParam(datas);
		RectTransform rt = _prefab.GetComponent<RectTransform>();
		defaultSize.Set(rt.rect.width, rt.rect.height);
		rect.width = defaultSize.x;
		rect.height = defaultSize.y;
		// With UseTemplate the prefab object itself goes into the pool, so the first shown cell
		// reuses the template instead of cloning it. Either way the template is hidden, unless a
		// cell already holds it.
		if (!_list.adapterList.Exists(a => a.instance == prefab))
		{
			if (_list.UseTemplate)
			{
				pool.recycleObject(prefab, prefab);
			}
			prefab.SetActive(false);
		}
	}

	/// <summary>
	/// True when the adapter should be shown but has no instance, or should be hidden but still has
	/// one.
	/// </summary>
	internal bool willChangeShowState
	{
		get
		{
			return willBeShown == (instance == null);
		}
	}

	/// <summary>
	/// Both rectangles use the same y-down content space from updatePositions and getMaskRect.
	/// </summary>
	internal void calculateView(Rect maskRect)
	{
		willBeShown = rect.Overlaps(maskRect);
	}

	internal void setupView(RectTransform content)
	{
		if (willBeShown)
		{
			if (instance == null)
			{
				instance = pool.getObject(prefab);
				instance.transform.SetParent(content, false);
				RectTransform prefabRT = prefab.GetComponent<RectTransform>();
				// Turns the top-left layout position into a local position relative to the content
				// pivot, using the prefab's size for the pivot shift. Example: rect (5,60), prefab
				// 100x50 with pivot 0.5,0.5, content width 215 with pivot 0.5,1: x = 5 + 50 -
				// 107.5 = -52.5, y = -60 - 25 + 0 = -85.
				instance.transform.localPosition = new Vector2(
					(rect.x + prefabRT.pivot.x * prefabRT.rect.width) - content.pivot.x * content.rect.width,
					-rect.y - (1 - prefabRT.pivot.y) * prefabRT.rect.height + (1 - content.pivot.y) * content.rect.height);
				//view must be bind obj and cache components, together
				view.ShowObj = instance;
				instance.SetActive(true);
				view.CacheComponents();
				view.Show();
				if (owner != null && owner.onShowProxy != null)
				{
					owner.onShowProxy(owner, instance, view.Index, view.GetParams());
				}
				behaviour = instance.GetComponent<ZUIListCellBehaviour>();
				if (behaviour != null)
				{
					behaviour.View = view;
					behaviour.Show();
				}
			}
			// An instance kept from an earlier show is only reactivated, not moved.
			instance.SetActive(true);
		}
		else
		{
			if (instance != null)
			{
				instance.SetActive(false);
				// Without recycling the inactive instance stays bound to this cell and is reused
				// as is next time.
				if (pool.doRecycle)
				{
					if (owner != null && owner.onHideProxy != null)
					{
						owner.onHideProxy(owner, instance, view.Index, view.GetParams());
					}
					view.Hide();
					view.ClearComponents();//清除缓存的控件
					pool.recycleObject(prefab, instance);
					if (behaviour != null) { behaviour.Hide(); }
					instance = null;
					behaviour = null;
					view.ShowObj = null;
				}
			}
		}
	}
	/// <summary>
	/// Only a shown cell is refreshed through its view and the refresh proxy.
	/// </summary>
	internal void refreshView()
	{
		if (instance != null)
		{
			view.Refresh();
		}
		if (behaviour != null)
		{
			behaviour.Refresh();
		}
		if (instance != null && owner != null && owner.onRefreshProxy != null)
		{
			owner.onRefreshProxy(owner, instance, view.Index, view.GetParams());
		}
	}
	/// <summary>
	/// Returns the instance without the hide callbacks that setupView calls.
	/// </summary>
	internal void recycle()
	{
		if (instance != null)
		{
			pool.recycleObject(prefab, instance);
			instance.SetActive(false);
			instance = null;
		}
	}
	/// <summary>
	/// After this the adapter holds no view, pool or prefab and must not be used again.
	/// </summary>
	internal void dispose()
	{
		if (view != null) { view.recycle(); }
		if (instance != null)
		{
			pool.recycleObject(prefab, instance);
			instance.SetActive(false);
		}
		behaviour = null;
		instance = null;
		prefab = null;
		datas = null;
		pool = null;
		view = null;
	}
}
/// <summary>
/// Keeps inactive instances per prefab, keyed by the prefab's instance ID; doRecycle is read by
/// ZUIList and the adapters to choose between pooling and just deactivating.
/// </summary>
public class ZUIListObjectPool
{
	internal bool doRecycle;
	private Dictionary<int, Stack<GameObject>> objMap = new Dictionary<int, Stack<GameObject>>();

	internal ZUIListObjectPool() { }
	/// <summary>
	/// Pops the most recently returned instance, or clones the prefab when none are waiting.
	/// </summary>
	internal GameObject getObject(GameObject prefab)
	{
		int idx = prefab.GetInstanceID();
		if (objMap.ContainsKey(idx) && objMap[idx].Count > 0)
		{
			return objMap[idx].Pop();
		}
		return UnityEngine.GameObject.Instantiate(prefab);
	}
	internal void recycleObject(GameObject prefab, GameObject instance)
	{
		int idx = prefab.GetInstanceID();
		if (!objMap.ContainsKey(idx))
		{
			objMap.Add(idx, new Stack<GameObject>());
		}
		// The Contains check keeps an instance from being stacked twice, which would hand it to
		// two cells.
		if (!objMap[idx].Contains(instance))
		{
			objMap[idx].Push(instance);
		}
	}
	/// <summary>
	/// Drops references only; pooled objects are not destroyed.
	/// </summary>
	internal void clear()
	{
		objMap.Clear();
	}
}
/// <summary>
/// Optional component on a cell prefab's root: setupView sets View and calls Show, refreshView
/// calls Refresh, and recycling calls Hide.
/// </summary>
[DisallowMultipleComponent]
public class ZUIListCellBehaviour : MonoBehaviour
{
	public ZUIListCellView View { get; internal set; }
	public virtual void Show() { }
	public virtual void Refresh() { }
	public virtual void Hide() { }
}
