/*
 * Lays out tagged rich text inside a fixed maximum width and builds pooled UI child objects for
 * it. The text can hold text runs, images, frame animations and line breaks.
 * parseRichDefaultString is the entry point: it first looks for a finished layout in
 * RichTextManager under the key content + "+" + maxLineWidth, and otherwise parses tags into
 * _richElements. reloadData then splits text into measured single characters, and formarRenderers
 * wraps them into rows, merges same-colored characters into runs, caches the layout and hands it
 * to SetData. SetData takes objects from three pools that removeAllElements releases before each
 * rebuild, and records each object's data string for OnPointerClick.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;

public class ZUIRichText : MonoBehaviour, IPointerClickHandler
{
	[Header("文本的FontSize")]
	public int defaultLabSize = 20;
	[Header("文本的颜色值")]
	public string defaultLabColor = "#ff00ff";
	[Header("图片宽")]
	public int imgWide = 42;
	[Header("图片高")]
	public int imgHigh = 42;
	/// <summary>
	/// Only CENTER_TOP and LEFT_TOP change the pivot and the final size; other values leave both
	/// untouched.
	/// </summary>
	public RichAlignType alignType ;
	public int verticalSpace ;
	/// <summary>
	/// Wrap width in pixels; it is also part of the layout cache key, so the same content at
	/// another width is laid out again.
	/// </summary>
	public int maxLineWidth;
	/// <summary>
	/// Last string given to parseRichDefaultString, used with maxLineWidth as the cache key.
	/// </summary>
	public string content = string.Empty;
	/// <summary>
	/// Total height of the laid-out rows, set by formarRenderers or taken from a cached layout.
	/// </summary>
	public int realLineHeight { get; protected set; }
	/// <summary>
	/// Widest row in pixels, summed by SetData from the widths of the objects it builds, and only
	/// when the object is active.
	/// </summary>
	public int realLineWidth { get; protected set; }
	/// <summary>
	/// Row count of the last layout, counted in formarRenderers.
	/// </summary>
	private int lines = 1;
	/// <summary>
	/// Set by SetData to the y of the first run on the first row, so it is negative after a layout.
	/// </summary>
	public int oneHigt = 22;
	public Font font;
	/// <summary>
	/// When non-empty it forces an outline with this color on every label; when empty, each
	/// element's isOutLine adds or removes one.
	/// </summary>
	[Header("描边颜色不填写没有描边")]
	public string mOutLineColor = string.Empty;
	/// <summary>
	/// Called by OnPointerClick with the data string of the clicked object.
	/// </summary>
	public UnityAction<string> onClickHandler;
	/// <summary>
	/// Parsed elements, kept across reloadData calls and cleared only when parseRichDefaultString
	/// parses new content.
	/// </summary>
	private List<ZUIRichElement> _richElements ;
	/// <summary>
	/// Flat list of per-character text, image, animation and newline entries that formarRenderers
	/// positions.
	/// </summary>
	private List<ZUIRenderElement> _elemRenderArr;
	/// <summary>
	/// Object pools; an entry's isUse marks it taken until removeAllElements releases it.
	/// </summary>
	private List<ZUIRichCacheElement> _cacheLabElements;		
	private List<ZUIRichCacheElement> _cacheImgElements;	
	private List<ZUIRichCacheElement> _cacheFramAnimElements;	

	/// <summary>
	/// Maps each placed object to its element's data string for click lookup.
	/// </summary>
	private Dictionary<GameObject, string> _objectDataMap;
	/// <summary>
	/// Reused to measure each character's width and height in reloadData.
	/// </summary>
	private TextGenerator gen = new TextGenerator();
	private TextGenerationSettings setting = new TextGenerationSettings();
	/// <summary>
	/// Centre pivot applied for CENTER_TOP; CenterPivot below is the top-left pivot applied for
	/// LEFT_TOP.
	/// </summary>
	private Vector2 TopPivot = new Vector2(0.5f, 0.5f);
	private Vector2 CenterPivot = new Vector2(0, 1f);
	/// <summary>
	/// Groups positioned render entries by their y cast to int, one key per row.
	/// </summary>
	private Dictionary<int, List<ZUIRenderElement>> rendElemLineMap = new Dictionary<int, List<ZUIRenderElement>>();
	/// <summary>
	/// At most one of setImgFunc and spriteGetter is set, since each setter clears the other.
	/// </summary>
	private Action<ZUIImage, string, string> setImgFunc;

	private Func<string,string,Sprite> spriteGetter;
	/// <summary>
	/// Sets layout defaults and creates the empty element lists, pools and click map.
	/// </summary>
	public ZUIRichText()
	{
		alignType = RichAlignType.LEFT_TOP;
		verticalSpace = 0;
		maxLineWidth = 300;
		_richElements = new List<ZUIRichElement>();
		_elemRenderArr = new List<ZUIRenderElement>();
		_cacheLabElements = new List<ZUIRichCacheElement>();
		_cacheImgElements = new List<ZUIRichCacheElement> ();
		_cacheFramAnimElements = new List<ZUIRichCacheElement> ();
		_objectDataMap = new Dictionary<GameObject, string>();
	}

	private void Awake()
	{
		Init ();
	}

	/// <summary>
	/// Fills the label pool. With no children it makes five hidden Text objects anchored top-left
	/// with a bottom-left pivot; otherwise it adopts every existing child that has a Text. Image
	/// and animation pools start empty and grow on demand.
	/// </summary>
	void Init()
	{
		if (this.transform.childCount <= 0) {
			for (int i = 0; i < 5; i++) {
				GameObject lab = new GameObject ();
				lab.AddComponent<Text> ();
				ContentSizeFitter csf = lab.AddComponent<ContentSizeFitter> ();
				csf.verticalFit = ContentSizeFitter.FitMode.MinSize;
				csf.horizontalFit = ContentSizeFitter.FitMode.MinSize;
				RectTransform come_rectTrans = lab.GetComponent<RectTransform>();
				come_rectTrans.pivot = Vector2.zero;
				come_rectTrans.anchorMax = new Vector2(0, 1);
				come_rectTrans.anchorMin = new Vector2(0, 1);
				lab.transform.SetParent (this.transform);
				ZUIRichCacheElement element = new ZUIRichCacheElement (lab);
				element.isUse = false;
				element.node.SetActive (false);
				this._cacheLabElements.Add (element);
			}
		} else {
			this._cacheLabElements.Clear ();
			for (int i = 0; i < this.transform.childCount; i++) {
				Text lab = this.transform.GetChild (i).GetComponent<Text> ();
				if (lab != null) {
					ZUIRichCacheElement element = new ZUIRichCacheElement (lab.gameObject);
					element.isUse = false;
					element.node.SetActive (false);
					this._cacheLabElements.Add (element);
				}
			}
		}
	}

	/// <summary>
	/// Releases and hides every pooled object and empties the render list and click map;
	/// _richElements is kept, so reloadData can rebuild from it.
	/// </summary>
	public void removeAllElements()
	{
		for (int i = 0, max = this._cacheLabElements.Count; i < max; i++) {
			this._cacheLabElements[i].isUse = false;
			this._cacheLabElements[i].node.gameObject.SetActive (false);
		}
		for (int i = 0, max = this._cacheImgElements.Count; i < max; i++) {
			this._cacheImgElements[i].isUse = false;
			this._cacheImgElements[i].node.gameObject.SetActive (false);
		}	
		for (int i = 0, max = this._cacheFramAnimElements.Count; i < max; i++) {
			this._cacheFramAnimElements[i].isUse = false;
			this._cacheFramAnimElements[i].node.gameObject.SetActive (false);
		}
		this._elemRenderArr.Clear();
		this._objectDataMap.Clear ();
	}

	/// <summary>
	/// Queues a text element; its characters are split and measured only in reloadData.
	/// </summary>
	public void insertElement(string txt,Color color,int fontSize,bool isUnderLine,bool isOutLine,Color outLineColor,string data)
	{
		this._richElements.Add(new ZUIRichElementText(color, txt, fontSize, isUnderLine, isOutLine, data));
	}

	public void insertElement(string path,float fp,string data)
	{
		this._richElements.Add(new ZUIRichElementAnim(path, fp,data));
	}

	public void insertElement(string path,string data)
	{
		this._richElements.Add(new ZUIRichElementImage(path, data));
	}

	/// <summary>
	/// Queues one line break.
	/// </summary>
	public void insertElement(int newline)
	{
		this._richElements.Add(new ZUIRichElementNewline());
	}

	/// <summary>
	/// Rebuilds the layout from _richElements: releases pooled objects, sets the pivot for the
	/// alignment, expands each element into render entries and lays them out.
	/// </summary>
	public void reloadData()
	{
		removeAllElements ();
		RectTransform rectTrans = this.transform as RectTransform;
		if (alignType == RichAlignType.CENTER_TOP) {
			rectTrans.pivot = TopPivot;
		} else if (alignType == RichAlignType.LEFT_TOP) {
			rectTrans.pivot = CenterPivot;
		}
		for (int i = 0, max = this._richElements.Count; i < max; i++) {
			ZUIRichElement element = this._richElements [i];
			if (element.type == RichType.TEXT) {
				ZUIRichElementText et = element as ZUIRichElementText;
				// Each character becomes its own entry, measured alone with overflow on, so
				// wrapping can happen between any two characters.
				foreach (char c in et.txt.ToCharArray()) {
					ZUIRenderElement text = new ZUIRenderElement ();
					text.type = RichType.TEXT;
					text.strChar = c.ToString ();
					text.isOutLine = et.isOutLine;
					text.isUnderLine = et.isUnderLine;
					text.font = this.font;
					text.fontSize = et.fontSize;
					text.data = et.data;
					text.color = et.color;
					setting.font = font;
					setting.fontSize = et.fontSize;
					setting.lineSpacing = 1;
					setting.scaleFactor = 1;
					setting.verticalOverflow = VerticalWrapMode.Overflow;
					setting.horizontalOverflow = HorizontalWrapMode.Overflow;
					// If measuring throws, the character is sized as an asterisk instead.
					try {
						text.width = (int)gen.GetPreferredWidth (text.strChar,setting);
						text.height = (int)gen.GetPreferredHeight (text.strChar,setting);
					} catch (Exception) {
						text.width = (int)gen.GetPreferredWidth ("*",setting);
						text.height = (int)gen.GetPreferredHeight ("*",setting);
					}
					_elemRenderArr.Add (text);
				}
			} else if (element.type == RichType.IMAGE) {
				ZUIRichElementImage img = element as ZUIRichElementImage;
				ZUIRenderElement imgRender = new ZUIRenderElement ();
				imgRender.type = RichType.IMAGE;
				imgRender.path = img.path;
				imgRender.data = img.data;
				// Images and animations take the fixed imgWide by imgHigh size regardless of the
				// sprite.
				imgRender.width = imgWide;
				imgRender.height = imgHigh;
				_elemRenderArr.Add (imgRender);
			} else if (element.type == RichType.ANIM) {
				ZUIRichElementAnim ani = element as ZUIRichElementAnim;
				ZUIRenderElement animRender = new ZUIRenderElement ();
				animRender.type = RichType.ANIM;
				animRender.path = ani.path;
				animRender.data = ani.data;
				animRender.fs = ani.fs;
				animRender.width = imgWide;
				animRender.height = imgHigh;
				_elemRenderArr.Add (animRender);
			}else if (element.type == RichType.NEWLINE) {
				ZUIRenderElement newlineRender = new ZUIRenderElement ();
				newlineRender.isNewLine = true;
				_elemRenderArr.Add (newlineRender);
			}
		}
		formarRenderers ();
	}

	/// <summary>
	/// Lays out _elemRenderArr in rows 27 pixels apart, with row n at y = -n * 27 and x counted
	/// from 0. For example, with maxLineWidth 300, a character of width 20 arriving at width 290
	/// does not fit and starts row 2 at y -54.
	/// </summary>
	protected void formarRenderers()
	{
		int width = 0;
		// width is the x where the next entry goes on the current row.
		lines = 1;
		bool __temp = false;
		int max = _elemRenderArr.Count;
		for (int i = 0; i < max; i++) {
			__temp = false;
			ZUIRenderElement render = this._elemRenderArr[i];
			// A newline entry opens a row and sits at its start with a 10 by 27 size.
			if (render.isNewLine) {
				width = 0;
				lines++;
				render.width = 10;
				render.height = 27;
				render.pos = new Vector2 (width, -lines * 27);
			}
			else if (width + render.width > maxLineWidth) {
				if (render.type == RichType.TEXT) {
					// CJK ideographs (U+4E00 to U+9FBB) and spaces may break anywhere, so only
					// this entry moves to the next row.
					if (isChinese (render.strChar) || render.strChar == " ") {
						width = 0;
						lines++;
						render.pos = new Vector2 (width, -lines * 27);
						width = render.width;
					} else {
						////倒序查找空格
						int k = 0;
						// Looks back for the latest space on the same row as the previous entry; k
						// stays 0 if none is found, and the word then breaks at this character.
						int index = i;
						while (index > 0) {
							index--;
							ZUIRenderElement temp = this._elemRenderArr [index];
							if (temp.strChar == " " && temp.pos.y == _elemRenderArr [i - 1].pos.y) {
								k = index;
								break;
							}
						}
						if (k == 0) {
							width = 0;
							lines++;
							render.pos = new Vector2 (width, -lines * 27);
							width = render.width;
						} else {
							// Moves the tail of the word, from after the space through this entry,
							// to the new row and leaves width at their combined width. Example: if
							// d overflows in 'ab cd', c moves to x 0 and d to x equal to c's
							// width.
							width = 0;
							lines++;
							// Element i is already stored by this loop, so the write-back at the
							// end is skipped.
							__temp = true;
							for (int j = k + 1; j <= i; j++) {
								ZUIRenderElement __elemRenderTemp = this._elemRenderArr [j];
								__elemRenderTemp.pos = new Vector2 (width, -lines * 27);
								width += __elemRenderTemp.width;
								this._elemRenderArr [j] = __elemRenderTemp;						
							}
						}
					}
				} else if (render.type == RichType.ANIM || render.type == RichType.IMAGE) {
					// Images and animations that overflow start the next row at x 0.
					lines++;
					render.pos = new Vector2 (0, -lines * 27);
					width = render.width;
				}

			}
			else {
				render.pos = new Vector2 (width, -this.lines * 27);
				width += render.width;
			}
			if (!__temp) _elemRenderArr [i] = render;
		}
		// Groups entries by row y; lineNumMap negates the keys so that sorting ascending orders
		// the rows from top to bottom.
		rendElemLineMap.Clear();
		List<int> lineNumMap = new List<int>();
		max = this._elemRenderArr.Count;
		for (int i = 0; i < max; i++) {
			ZUIRenderElement elem = this._elemRenderArr [i];
			if (!this.rendElemLineMap.ContainsKey ((int)elem.pos.y)) {
				List<ZUIRenderElement> tempList = new List<ZUIRenderElement> ();
				this.rendElemLineMap [(int)elem.pos.y] = tempList;
			}
			(this.rendElemLineMap[(int)elem.pos.y]).Add(elem);
		}
		List<List<ZUIRenderElement>> rendLineArrs = new List<List<ZUIRenderElement>> ();
		foreach (int num in this.rendElemLineMap.Keys) {
			lineNumMap.Add (-1 * num);
		}
		lineNumMap.Sort ();
		max = lineNumMap.Count;
		for (int i = 0; i < max; i++) {
			int _y = -1 * lineNumMap [i];
			string _tempStr = string.Empty;
			// Both trackers start at the row's first entry, so a first text entry matches its own
			// color and starts the run.
			ZUIRenderElement _lastElem = this.rendElemLineMap [_y] [0];
			ZUIRenderElement _lastRenderText = this.rendElemLineMap [_y] [0];
			if (this.rendElemLineMap [_y].Count > 0) {
				List<ZUIRenderElement> rendArr = new List<ZUIRenderElement> ();
				// Merges consecutive text characters of the same color into one run. Each run is a
				// clone of its first character, so it keeps that character's position, size and
				// flags, and only a color change ends it. Example: red 'ab' then blue 'c' gives
				// run 'ab' at a's x and run 'c' at c's x.
				for (int j = 0; j < this.rendElemLineMap[_y].Count; j++) {
					ZUIRenderElement elem = this.rendElemLineMap [_y] [j];
					if (_lastElem.type == RichType.TEXT && elem.type == RichType.TEXT) {
						if (_lastElem.color == elem.color) {
							_tempStr += elem.strChar;
						} else if (_lastRenderText.type == RichType.TEXT) {
							ZUIRenderElement __newText = _lastRenderText.Clone ();
							__newText.strChar = _tempStr;
							rendArr.Add (__newText);
							_lastRenderText = elem;
							_tempStr = elem.strChar;
						}
					} else if (elem.type == RichType.IMAGE || elem.type == RichType.ANIM || elem.type == RichType.NEWLINE) {
						if (_lastRenderText.type == RichType.TEXT) {
							ZUIRenderElement __newText = _lastRenderText.Clone ();
							__newText.strChar = _tempStr;
							_tempStr = string.Empty;
							rendArr.Add (__newText);
						}
						rendArr.Add (elem);
					} else if (_lastElem.type != RichType.TEXT) {
						_lastRenderText = elem;
						if (elem.type == RichType.TEXT) {
							_tempStr = elem.strChar;
						}
					}
					_lastElem = elem;
				}
				// Flushes the run still pending at the row's end.
				if (_lastRenderText.type == RichType.TEXT) {
					ZUIRenderElement newText = _lastRenderText.Clone ();
					newText.strChar = _tempStr;
					rendArr.Add (newText);
				}
				rendLineArrs.Add (rendArr);
			}
		}
		// Shifts rows taller than 27 pixels: moveBy gathers each row's extra height and moves that
		// row and every later one down. Example: rows of heights 42 and 27 both get moveBy 15, so
		// y -27 becomes -42, y -54 becomes -69, and realLineHeight ends at 69.
		int moveBy = 0;
		realLineHeight = 0;
		max = rendLineArrs.Count;
		for (int i = 0; i < max; i++) {
			List<ZUIRenderElement> list = rendLineArrs [i];
			int _lineH = 0;
			for (int q = 0; q < list.Count; q++) {
				_lineH = Mathf.Max (_lineH, list [q].height);
			}
			this.realLineHeight += _lineH;
			moveBy += _lineH - 27;
			for (int w = 0, q_max = list.Count; w < q_max; w++) {
				ZUIRenderElement e = list [w];
				e.pos = new Vector2 (e.pos.x, e.pos.y - moveBy);
				realLineHeight = Mathf.Max (realLineHeight, (int)Mathf.Abs (e.pos.y));
				list [w] = e;
			}
			rendLineArrs [i] = list;
		}
		// Stores the finished rows under the same key parseRichDefaultString looks up, so the same
		// content and width skip parsing and layout next time.
		RichTextManager.GetInstance ().AddRichText (content + "+" + maxLineWidth, rendLineArrs, realLineHeight);
		this.SetData (rendLineArrs);
	}

	/// <summary>
	/// Builds the child objects for the rows. On an inactive object it only sizes the rect and
	/// returns, and realLineWidth then keeps its previous value.
	/// </summary>
	void SetData(List<List<ZUIRenderElement>> rendLineArrs){
		if (!this.transform.gameObject.activeSelf) {
			RectTransform rt = this.transform as RectTransform;
			if (alignType == RichAlignType.CENTER_TOP) {
				rt.sizeDelta = new Vector2 (maxLineWidth, realLineHeight);
			} else if (alignType == RichAlignType.LEFT_TOP) {
				rt.sizeDelta = new Vector2 (realLineWidth, realLineHeight);
			}
			return;
		}
		this.realLineWidth = 0;
		GameObject go = null;
		for (int i = 0; i < rendLineArrs.Count; i++) {
			int tempAllW = 0;
			List<ZUIRenderElement> list = rendLineArrs [i];
			for (int j = 0; j < list.Count; j++) {
				ZUIRenderElement render = list [j];
				if (render.type == RichType.NEWLINE)
					continue;
				if (render.type == RichType.TEXT) {
					go = this.getCacheLabel ();
					// Text width comes from the label's preferredWidth, not from the per-character
					// measurements.
					tempAllW += (int)this.makeLabel (go, render);
				} else if (render.type == RichType.IMAGE) {
					go = this.getCacheImage (false);
					this.makeImage (go, render);
					tempAllW += render.width;
				}  else if(render.type == RichType.ANIM)	{				
					go = this.getCacheFramAnim ();
					this.makeFramAnim (go, render);
					tempAllW += render.width;
				}
				// Each object is placed at its run's position and recorded for clicks, even when
				// its data string is empty.
				go.transform.SetParent(this.transform);
				go.transform.localPosition = new Vector2(render.pos.x, render.pos.y);
				go.transform.localScale = new Vector2(1, 1);
				_objectDataMap [go] = render.data;
			}	
			this.realLineWidth = Mathf.Max (tempAllW, this.realLineWidth);
		}
		if(rendLineArrs.Count > 0 && rendLineArrs[0].Count > 0){	
			// oneHigt takes the y of the first run of the first row.
			this.oneHigt = (int)rendLineArrs [0] [0].pos.y;
		}
		// CENTER_TOP keeps the full wrap width; LEFT_TOP shrinks to the widest row.
		RectTransform rectTrans = this.transform as RectTransform;
		if (alignType == RichAlignType.CENTER_TOP) {
			rectTrans.sizeDelta = new Vector2(maxLineWidth, realLineHeight);
		} else if (alignType == RichAlignType.LEFT_TOP) {
			rectTrans.sizeDelta = new Vector2(realLineWidth, realLineHeight);
		}
	}


	public int GetOneHigt()
	{
		return this.oneHigt;
	}

	/// <summary>
	/// Fills a pooled label with one run and returns its preferred width, or the font size if there
	/// is no Text. With mOutLineColor empty, the element's isOutLine adds or removes an Outline;
	/// otherwise an Outline is added if missing and only then given that color. An underline is a
	/// 1-pixel-high pooled image in the run's color, as wide as the run, placed at the run's
	/// position.
	/// </summary>
	private float makeLabel(GameObject lab,ZUIRenderElement elem)
	{
		float preferredWidth = elem.fontSize;
		Text text = lab.GetComponent<Text> ();
		if (text != null) {
			text.text = elem.strChar;
			text.font = elem.font;
			text.fontSize = elem.fontSize;
			text.fontStyle = FontStyle.Normal;
			text.color = elem.color;
			preferredWidth = text.preferredWidth;
		}
		var outline = lab.GetComponent<Outline> ();
		if (string.IsNullOrEmpty (mOutLineColor)) {
			if (elem.isOutLine) {
				if (outline == null)
					outline = lab.AddComponent<Outline> ();
			} else {
				if (outline)
					GameObject.Destroy (outline);
			}
		} else {
			if (outline == null) {
				outline = lab.AddComponent<Outline> ();
				outline.effectColor = StringToColor (mOutLineColor);
			}
		}
		if (elem.isUnderLine) {
			GameObject lineGo = this.getCacheImage (false);
			ZUIImage lineImg = lineGo.GetComponent<ZUIImage> ();
			lineImg.color = elem.color;
			lineImg.sprite = null;
			lineImg.GetComponent<RectTransform> ().sizeDelta = new Vector2 (text.preferredWidth, 1);
			lineGo.transform.SetParent (this.transform);
			lineGo.transform.localScale = new Vector2 (1, 1);
			lineGo.transform.localPosition = new Vector2(elem.pos.x, elem.pos.y);
		}
		return preferredWidth;

	}

	/// <summary>
	/// Sets a callback that applies the image itself from the two path parts, and clears
	/// spriteGetter.
	/// </summary>
	public void SetSetImageDelegate(Action<ZUIImage,string,string> function){
		this.setImgFunc = function;
		this.spriteGetter = null;
	}

	/// <summary>
	/// Sets a callback that returns a sprite from the two path parts, and clears setImgFunc.
	/// </summary>
	public void SetGetSpriteDelegate(Func<string,string,Sprite> spriteDelegate){
		this.spriteGetter = spriteDelegate;
		this.setImgFunc = null;
	}

	/// <summary>
	/// Tints white, sizes the image to the entry and splits path at commas; the first two parts go
	/// to whichever delegate is set. With fewer than two parts or no delegate, the sprite is left
	/// as it was.
	/// </summary>
	private void makeImage(GameObject img,ZUIRenderElement elem)
	{
		ZUIImage image = img.GetComponent<ZUIImage> ();
		if (image != null) {
			image.color = Color.white;
			image.GetComponent<RectTransform> ().sizeDelta = new Vector2 (elem.width, elem.height);
			if (this.setImgFunc != null) {
				string[] temp = elem.path.Split (new char[] { ',' });
				if (temp.Length >= 2) {
					this.setImgFunc (image, temp [0], temp [1]);
				}
			} else if (this.spriteGetter != null) {
				string[] temp = elem.path.Split (new char[] { ',' });
				if (temp.Length >= 2) {
					image.sprite = this.spriteGetter (temp [0], temp [1]);
				}
			}
		}
	}

	/// <summary>
	/// Splits path at commas; the second part is split at '+' into frame names, which go to
	/// Initialize with the first part and the frame rate. A spriteGetter is wrapped as a setter so
	/// Initialize gets one kind of callback. Example: path 'p,f1+f2' gives frames f1 and f2.
	/// </summary>
	private void makeFramAnim(GameObject anim,ZUIRenderElement elem)
	{
		var ani = anim.GetComponent<ZUIFrameAnimation> ();
		if (ani != null) {
			if (this.setImgFunc != null || this.spriteGetter != null) {
				string[] temp = elem.path.Split (new char[] { ',' });
				if (temp.Length >= 2) {
					string[] imageNames = temp [1].Split (new char[] { '+' });
					Action<ZUIImage, string, string> setter = this.setImgFunc;
					if (setter == null) {
						Func<string, string, Sprite> getter = this.spriteGetter;
						setter = (im, a, b) => im.sprite = getter (a, b);
					}
					ani.Initialize (imageNames, temp [0], setter, elem.fs, true, false, true);
				}
			}
		}
	}

	/// <summary>
	/// Returns the first unused pooled label, marked used and activated, or makes a new one shaped
	/// like those in Init and adds it to the pool already marked used; SetData gives it its parent.
	/// </summary>
	protected GameObject getCacheLabel()
	{		
		GameObject lab = null;
		for (int i = 0, max = this._cacheLabElements.Count; i < max; i++) {
			ZUIRichCacheElement element = _cacheLabElements[i];
			if (!element.isUse) {
				element.isUse = true;
				lab = element.node;
				lab.SetActive (true);
				break;
			}
		}
		if (lab == null) {
			lab = new GameObject ();
			lab.AddComponent<Text> ();
			ContentSizeFitter csf = lab.AddComponent<ContentSizeFitter> ();
			csf.verticalFit = ContentSizeFitter.FitMode.MinSize;
			csf.horizontalFit = ContentSizeFitter.FitMode.MinSize;
			RectTransform come_rectTrans = lab.GetComponent<RectTransform>();
			come_rectTrans.pivot = Vector2.zero;
			come_rectTrans.anchorMax = new Vector2(0, 1);
			come_rectTrans.anchorMin = new Vector2(0, 1);
			ZUIRichCacheElement element = new ZUIRichCacheElement (lab);
			element.isUse = true;
			_cacheLabElements.Add(element);
		}
		return lab;
	}

	/// <summary>
	/// Same pooling for images, with new ones starting at imgWide by imgHigh. The ContentSizeFitter
	/// is enabled only when isFitSize is true, and both calls here pass false, so the explicit
	/// sizeDelta stands.
	/// </summary>
	protected GameObject getCacheImage(bool isFitSize)
	{
		GameObject img = null;
		for (int i = 0, max = this._cacheImgElements.Count; i < max; i++) {
			ZUIRichCacheElement element = _cacheImgElements[i];
			if (!element.isUse) {
				element.isUse = true;
				img = element.node;
				img.SetActive (true);
				break;
			}
		}
		if (img == null) {
			img = new GameObject ();

			img.AddComponent<ZUIImage> ();
			ContentSizeFitter csf = img.AddComponent<ContentSizeFitter> ();
			csf.verticalFit = ContentSizeFitter.FitMode.MinSize;
			csf.horizontalFit = ContentSizeFitter.FitMode.MinSize;
			RectTransform come_rectTrans = img.GetComponent<RectTransform>();
			come_rectTrans.sizeDelta = new Vector2(imgWide, imgHigh);
			come_rectTrans.pivot = Vector2.zero;
			come_rectTrans.anchorMax = new Vector2(0, 1);
			come_rectTrans.anchorMin = new Vector2(0, 1);
			ZUIRichCacheElement element = new ZUIRichCacheElement (img);
			element.isUse = true;
			_cacheImgElements.Add (element);
		}
		ContentSizeFitter csf2 = img.GetComponent<ContentSizeFitter> ();
		csf2.enabled = isFitSize;

		return img;
	}

	/// <summary>
	/// Same pooling for frame animation objects.
	/// </summary>
	protected GameObject getCacheFramAnim()
	{
		GameObject lab = null;
		for (int i = 0, max = this._cacheFramAnimElements.Count; i < max; i++) {
			ZUIRichCacheElement element = _cacheFramAnimElements[i];
			if (!element.isUse) {
				element.isUse = true;
				lab = element.node;
				lab.SetActive (true);
				break;
			}
		}
		if (lab == null) {
			lab = new GameObject ();
			ContentSizeFitter csf = lab.AddComponent<ContentSizeFitter> ();
			csf.verticalFit = ContentSizeFitter.FitMode.MinSize;
			csf.horizontalFit = ContentSizeFitter.FitMode.MinSize;
			RectTransform come_rectTrans = lab.GetComponent<RectTransform>();
			come_rectTrans.pivot = Vector2.zero;
			come_rectTrans.anchorMax = new Vector2(0, 1);
			come_rectTrans.anchorMin = new Vector2(0, 1);
			lab.AddComponent<ZUIFrameAnimation> ();
			ZUIRichCacheElement element = new ZUIRichCacheElement (lab);
			element.isUse = true;
			_cacheFramAnimElements.Add(element);
		}

		return lab;
	}

	/// <summary>
	/// Reflects the last formarRenderers run; a layout taken from the cache does not update it.
	/// </summary>
	public int GetShowRow()
	{
		return this.lines;
	}

	/// <summary>
	/// True if any character lies in U+4E00 to U+9FBB.
	/// </summary>
	protected bool isChinese(string text)
	{
		bool b = false;
		char[] _charArr = text.ToCharArray();
		for (int i = 0, max = _charArr.Length; i < max; i++) {
			if (_charArr[i] >= 0x4E00 && _charArr[i] <= 0x9FBB)
			{
				b = true;
				break;
			}
		}
		return b;
	}

	public void SetClick(UnityAction<string> click)
	{
		this.onClickHandler = click;
	}

	/// <summary>
	/// pointerEnter is the object under the pointer; the handler runs only for objects placed by
	/// SetData with a non-empty data string.
	/// </summary>
	public void OnPointerClick(PointerEventData data)
	{
		if (_objectDataMap.ContainsKey(data.pointerEnter) && this.onClickHandler != null) {
			if (_objectDataMap [data.pointerEnter] != string.Empty) {
				this.onClickHandler (_objectDataMap [data.pointerEnter]);
			}
		}
	}

	/// <summary>
	/// Splits at separater except inside double quotes; a quote after a backslash does not toggle,
	/// and quotes stay in the output. Example: txt="a b" size=20 split at a space gives txt="a b"
	/// and size=20. Adjacent separators give empty parts, which parseRichElemString skips because
	/// they hold no '='.
	/// </summary>
	private string[] SaftSplite(string content,char separater)
	{
		List<string> list = new List<string>();
		char[] chars = content.ToCharArray();
		bool isInStr = false;
		List<char> chas = new List<char>();
		for(int i = 0; i < chars.Length; i++){
			if(chars[i] == '"' && (i == 0 || chars[i - 1] != '\\')){
				isInStr = !isInStr;
			}
			if(chars[i] == separater){
				if(!isInStr){
					list.Add(new string(chas.ToArray()));
					chas.Clear();
				}
				else{
					chas.Add(chars[i]);
				}
			}			
			else{
				chas.Add(chars[i]);
			}
		}
		if(chas.Count > 0){
			list.Add(new string(chas.ToArray()));
		}
		return list.ToArray();
	}

	/// <summary>
	/// Turns content into tags and calls handleFunc with each tag's name and parameters. The name
	/// is the text before the first space; the rest is split at unquoted spaces into key=value
	/// pairs, and a value quoted at both ends loses its quotes. A key repeated within one tag makes
	/// Dictionary.Add throw.
	/// </summary>
	public void parseRichElemString(string content,UnityAction<string, Dictionary<string,string>> handleFunc)
	{
		List<string> result = new List<string>();
		int startIndex = 0;
		result = executeParseRichElem(result,content,startIndex);
		for(int i = 0,max = result.Count; i < max; i++){
			int spaceIndex = result[i].IndexOf(" ");
			if(spaceIndex < 0){
				spaceIndex = result[i].Length;
			}
			string str = result[i].Substring(0,spaceIndex);
			string strTemp = spaceIndex < result[i].Length ? result[i].Substring(spaceIndex + 1) : string.Empty;
			string[] paramsArr = SaftSplite(strTemp,' ');
			Dictionary<string,string> paramsMap = new Dictionary<string, string>();
			for(int j = 0, max2 = paramsArr.Length; j < max2; j++){
				string[] param = SaftSplite(paramsArr[j],'=');
				if(param.Length < 2){
					continue;
				}
				string key = param[0].Trim();
				string v = param[1].Trim();
				if(v.EndsWith("\"") && v.StartsWith("\"")){
					paramsMap.Add(key,v.Trim(new char[]{'"'}));
				}
				else{
					paramsMap.Add(key,v);
				}
			}
			handleFunc(str,paramsMap);
		}	
	}


	/// <summary>
	/// Splits content at tags of the form &lt;.../&gt;. The text before each tag becomes a lab
	/// txt="..." entry, even when empty, and the tag body without &lt; and /&gt; is added as it is.
	/// Example: ab&lt;newline/&gt;cd gives lab txt="ab", newline, lab txt="cd". A &lt; with no
	/// later /&gt; leaves everything from it onward as text.
	/// </summary>
	private List<string> executeParseRichElem(List<string> result,string content,int startIndex)
	{
		bool __b = false;
		int index = content.IndexOf("<",startIndex);
		if(index != -1){
			result.Add(string.Format("lab txt=\"{0}\"",content.Substring(startIndex,index - startIndex)));
			startIndex = index;
			index = content.IndexOf("/>",startIndex);
			if(index != -1){
				__b = true;
				result.Add(content.Substring(startIndex + 1,index - (startIndex + 1)));			
				startIndex = index + 2;
			}
		}
		//递归寻找
		if(__b){
			return executeParseRichElem(result,content,startIndex);
		}
		result.Add(string.Format("lab txt=\"{0}\"",content.Substring(startIndex,content.Length - startIndex)));			
		return result;
	}

	/// <summary>
	/// Reuses a cached layout for this content and width if there is one; otherwise it parses tags
	/// into elements and lays them out. Missing parameters default to defaultLabColor,
	/// defaultLabSize, an empty string and 15 fps, while an anim tag must carry path.
	/// </summary>
	public void parseRichDefaultString(string str)
	{
		this.content = str;
		RichTextCache cache = RichTextManager.GetInstance().GetRichText (content + "+" + maxLineWidth);
		if (cache != null) {
			if (cache.rendLineArrs != null) {
				this.removeAllElements ();				
				this.realLineHeight = cache.high;
				this.SetData (cache.rendLineArrs);
				return;
			}
		}
		_richElements.Clear();
		parseRichElemString(content,(string flag,Dictionary<string,string> param) => {
			if(flag == "lab"){
				insertElement(
					!param.ContainsKey("txt") ? string.Empty : param["txt"],
					StringToColor(!param.ContainsKey("color") ? defaultLabColor : param["color"]),
					!param.ContainsKey("size") ? defaultLabSize : Convert.ToInt32(param["size"]),
						param.ContainsKey("isUnderLine") && Convert.ToBoolean(param["isUnderLine"]),
					param.ContainsKey("isOutLine") && Convert.ToBoolean(param["isOutLine"]),
					StringToColor(!param.ContainsKey("outLineColor") ? defaultLabColor : param["outLineColor"]),
					!param.ContainsKey("data") ? string.Empty : param["data"]
				);									
			}else if( flag == "img"){
				insertElement(					
					!param.ContainsKey("path") ? string.Empty : param["path"],
					!param.ContainsKey("data") ? string.Empty : param["data"]
				);						
			}else if( flag == "anim"){
				insertElement(			
					param["path"],
					!param.ContainsKey("fps") ? 15 : Convert.ToSingle(param["fps"]),
					!param.ContainsKey("data") ? string.Empty : param["data"]
				);						
			}else if(flag == "newline"){
				insertElement(1);
			}
		});
		reloadData ();
	}

	/// <summary>
	/// Parses #rgb or #rrggbb after dropping the first character; other lengths give white.
	/// Example: #f80 doubles each digit to ff, 88 and 00, giving (1, 0.53, 0).
	/// </summary>
	public Color StringToColor(string color)
	{
		float r, g;
		float b = 0; 
		color = color.Remove(0, 1);
		color.ToLower();
		switch (color.Length)
		{
		case 3:
			char[] values = color.ToCharArray();
			r = Convert.ToInt32(values[0].ToString() + values[0].ToString(), 16);
			g = Convert.ToInt32(values[1].ToString() + values[1].ToString(), 16);
			b = Convert.ToInt32(values[2].ToString() + values[2].ToString(), 16);
			return new Color(r/255, g/255, b/255);
		case 6:
			char[] values2 = color.ToCharArray();
			r = Convert.ToInt32(values2[0].ToString() + values2[1].ToString(), 16);
			g = Convert.ToInt32(values2[2].ToString() + values2[3].ToString(), 16);
			b = Convert.ToInt32(values2[4].ToString() + values2[5].ToString(), 16);
			return new Color(r/255, g/255, b/255);
		default:
			return Color.white;
		}
	}

	/// <summary>
	/// Hides every child but leaves the pool flags as they are, so hidden objects are reused only
	/// after removeAllElements.
	/// </summary>
	public void Clear()
	{
		for (int i = this.gameObject.transform.childCount - 1; i >= 0; i--) {
			GameObject go = this.gameObject.transform.GetChild (i).gameObject;
			go.SetActive (false);
		}

	}
}
