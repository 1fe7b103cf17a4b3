/*
 * Makes a Text scrollable inside a masked area: setup adds a Mask and ScrollRect to MaskRect,
 * stretches the text over it and pins its pivot to the start edge. After a text change,
 * NotityTextChange sizes the text to its preferred length plus Space and, when it fits, turns
 * scrolling and the mask off unless SmallTxtScrollAble is set. ShowNormalizedOffset moves the view
 * only while the ScrollRect is enabled.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ZUIScrollText :MonoBehaviour
{
	/// <summary>
	/// 滚动的方向
	/// </summary>
	public ZUIList.Deriction Direction = ZUIList.Deriction.Vertical;
	/// <summary>
	/// 需要滚动的 Text 必须是 MaskRect 的 子物体（只要在 MaskRect 的 hierarchy 下即可）
	/// </summary>
	public Text ContentTxt;
	/// <summary>
	/// 控制滚动的 物体 （该物体会将 scrollrect 设置 至可滚动）
	/// </summary>
	public Image MaskRect;
	/// <summary>
	/// 默认显示背景框，如果 不想要 背景框 但 还要 保留 MaskRect 的 滚动能力  此项可以设置为 false
	/// </summary>
	public bool ShowBG = true;

	/// <summary>
	/// 开场强制刷新 scroll 组件的滚动能力
	/// </summary>
	public bool FixWhenStart;

	/// <summary>
	/// When true, text that fits inside MaskRect keeps its ScrollRect and Mask enabled.
	/// </summary>
	public bool SmallTxtScrollAble;

	/// 对齐 为 上左 1 为 下右 0
	public bool Align_TopLeft1_BottomRight0=true;
	public int Space = 3;

	private bool inited;
	private ScrollRect scroll;

	void Start()
	{
		Initailize ();
		if (FixWhenStart) {
			NotityTextChange ();
		}
	}

	/// <summary>
	/// Runs once; each public method reaches it first, so setup happens on first use even before
	/// Start.
	/// </summary>
	void Initailize()
	{
		if (inited) {
			return;
		}
		inited = true;
		if (MaskRect == null) {
			MaskRect = gameObject.GetOrAddComponent<Image> ();
		}

		if (ContentTxt == null) {
			ContentTxt = GetComponentInChildren<Text> ();
		}

		MaskRect.gameObject.GetOrAddComponent<Mask> ().showMaskGraphic = ShowBG;
		scroll = MaskRect.gameObject.GetOrAddComponent<ScrollRect> ();
		scroll.horizontal = Direction == ZUIList.Deriction.Horizontal;
		scroll.vertical = !scroll.horizontal;
		scroll.content = ContentTxt.rectTransform;

		if (ContentTxt.transform.IsChildOf (MaskRect.transform)) {
			// Stretch anchors make the text's size MaskRect's size plus sizeDelta, which
			// NotityTextChange relies on; the pivot keeps the start edge fixed as the text grows.
			ContentTxt.rectTransform.anchorMax = new Vector2 (1, 1);
			ContentTxt.rectTransform.anchorMin = new Vector2 (0, 0);
			ContentTxt.rectTransform.anchoredPosition = Vector2.zero;
			ContentTxt.rectTransform.sizeDelta = Vector2.zero;
			if (Direction == ZUIList.Deriction.Horizontal) {
				if (Align_TopLeft1_BottomRight0) {
					ContentTxt.rectTransform.pivot = new Vector2 (0, 0.5f);
				} else {
					ContentTxt.rectTransform.pivot = new Vector2 (1f, 0.5f);
				}
			} else if (Direction == ZUIList.Deriction.Vertical) {
				if (Align_TopLeft1_BottomRight0) {
					ContentTxt.rectTransform.pivot = new Vector2 (0.5f, 1);
				} else {
					ContentTxt.rectTransform.pivot = new Vector2 (0.5f, 0f);
				}
			}
		} else {
			Debug.LogWarning ("ContentTxt is better to be the child of MaskRect");
		}
	}

	public void NotityTextChange()
	{
		Initailize ();
		if (Direction == ZUIList.Deriction.Vertical) {
			// The height becomes preferredHeight + Space: MaskRect 200 tall, preferredHeight 350
			// and Space 3 give delta 153 and height 353, so scrolling stays on; the width is Space
			// narrower. The repeat lets the second pass use the preferredHeight of the narrowed,
			// rewrapped text.
			ContentTxt.rectTransform.sizeDelta = new Vector2 (-Space, ContentTxt.preferredHeight - MaskRect.rectTransform.rect.height + Space);
			ContentTxt.rectTransform.sizeDelta = new Vector2 (-Space, ContentTxt.preferredHeight - MaskRect.rectTransform.rect.height + Space);

			if (ContentTxt.rectTransform.rect.height <= MaskRect.rectTransform.rect.height) {
				// Fitting text is reset to normalized position zero and, unless
				// SmallTxtScrollAble, loses scrolling and clipping; the Image stays visible if
				// ShowBG or SmallTxtScrollAble is set.
				MaskRect.gameObject.GetOrAddComponent<ScrollRect> ().normalizedPosition = Vector2.zero;
				MaskRect.gameObject.GetOrAddComponent<ScrollRect> ().enabled = SmallTxtScrollAble;
				MaskRect.gameObject.GetOrAddComponent<Image> ().enabled = ShowBG || SmallTxtScrollAble;
				MaskRect.gameObject.GetOrAddComponent<Mask> ().enabled = SmallTxtScrollAble;
			} else {
				MaskRect.gameObject.GetOrAddComponent<ScrollRect> ().enabled = true;
				MaskRect.gameObject.GetOrAddComponent<Image> ().enabled = true;
				MaskRect.gameObject.GetOrAddComponent<Mask> ().enabled = true;
			}

		} else if (Direction == ZUIList.Deriction.Horizontal) {
			// Same sizing along the width: the text becomes preferredWidth + Space wide and Space
			// shorter than MaskRect.
			ContentTxt.rectTransform.sizeDelta = new Vector2 (ContentTxt.preferredWidth - MaskRect.rectTransform.rect.width + Space, -Space);
			ContentTxt.rectTransform.sizeDelta = new Vector2 (ContentTxt.preferredWidth - MaskRect.rectTransform.rect.width + Space, -Space);

			if (ContentTxt.rectTransform.rect.width <= MaskRect.rectTransform.rect.width) {
				MaskRect.gameObject.GetOrAddComponent<ScrollRect> ().normalizedPosition = Vector2.zero;
				MaskRect.gameObject.GetOrAddComponent<ScrollRect> ().enabled = SmallTxtScrollAble;
				MaskRect.gameObject.GetOrAddComponent<Image> ().enabled = ShowBG || SmallTxtScrollAble;
				MaskRect.gameObject.GetOrAddComponent<Mask> ().enabled = SmallTxtScrollAble;
			} else {
				MaskRect.gameObject.GetOrAddComponent<ScrollRect> ().enabled = true;
				MaskRect.gameObject.GetOrAddComponent<Image> ().enabled = true;
				MaskRect.gameObject.GetOrAddComponent<Mask> ().enabled = true;
			}
		}
	}

	public void SetText(string text)
	{
		Initailize ();
		ContentTxt.text = text;
		NotityTextChange ();
	}

	public void ShowBottom()
	{
		ShowNormalizedOffset (0);
	}

	public void ShowTop()
	{
		ShowNormalizedOffset (1);
	}

	public void ShowNormalizedOffset(float percent)
	{
		Initailize ();
		// Values outside 0 to 1 are clamped; on a vertical ScrollRect 1 is the top and 0 the
		// bottom, as ShowTop and ShowBottom use. Both axes receive the same value.
		percent = Mathf.Clamp (percent, 0, 1);
		if (scroll.enabled) {
			scroll.normalizedPosition = new Vector2 (percent, percent);
		}
	}

	void OnDestroy()
	{
		ContentTxt = null;
		MaskRect = null;
	}
}
