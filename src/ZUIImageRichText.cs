/*
 * Lays out mixed text and inline images inside this RectTransform. Setting text splits the string
 * at self-closing image tags into ordered text and image pieces in contentMap. updateView then
 * returns all pooled children to the free lists and flows the pieces from the top-left offset.
 * Text wraps by glyph advance width, and an image moves to a new line when it overflows. Image
 * tags are parsed as XML and take sprites from spriteMap or a delegate, or become frame animations
 * when frameRate is positive. fixAlignment shifts each finished line, and AutoFixSize grows the
 * rect to fit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Xml;
using System.Text.RegularExpressions;

[DisallowMultipleComponent]
public class ZUIImageRichText : MonoBehaviour {
	/// <summary>
	/// Matches a whole self-closing image tag, ignoring case.
	/// </summary>
	public const string Reg = @"<image [^>]*/>";
	public const string RegName = "image";
	public const string RegAltas = "altas";
	public const string RegSprites = "sprites";
	public const string RegWidth = "width";
	public const string RegHeight = "height";
	public const string RegFrameRate = "frameRate";

	public enum RichTextAlignment {
		Top,
		Center,
		Bottom,
	}

	/// <summary>
	/// One piece of content: type 1 holds plain text, type 2 holds the raw image tag.
	/// </summary>
	public class MixData {
		public int type = 1; // 1 Text  2 Image
		public string text = string.Empty;
	}

	[SetProperty("text")]
	[SerializeField][TextArea(3, 10)]
	private string Text;
	[SetProperty("Font")]
	[SerializeField] private Font font;
	public FontStyle fontStyle;
	public int FontSize = 20;
	public float LineSpace = 5;
	public float OffsetX = 5;
	public float OffsetY = 5;
	public bool AutoFixSize = true;
	public RichTextAlignment Alignment = RichTextAlignment.Bottom;
	public Color color = Color.white;

	private Action<ZUIImage, string, string> setImgFunc = null;
	private Func<string, string, Sprite> spriteGetter = null;
	/// <summary>
	/// Sprites keyed by the sprites attribute, tried before either delegate.
	/// </summary>
	private Dictionary<string, Sprite> spriteMap = new Dictionary<string, Sprite>();
	/// <summary>
	/// Pieces keyed by their order of appearance, starting at 0.
	/// </summary>
	private Dictionary<int, MixData> contentMap = new Dictionary<int, MixData>();

	/// <summary>
	/// Pools: recycleAll moves used children to the free lists, and getText and getImage reactivate
	/// them instead of creating new ones.
	/// </summary>
	private List<ZUIText> txtFreeList = new List<ZUIText>();
	private List<ZUIText> txtUsedList = new List<ZUIText>();

	private List<ZUIImage> imgFreeList = new List<ZUIImage>();
	private List<ZUIImage> imgUsedList = new List<ZUIImage>();

	public string text {
		get { return Text; }
		set {
			Text = value;
			SetText(Text);
		}
	}

	public Font Font {
		get {
			if(font == null) {
				font = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
			}
			return font;
	  	}
		set {
			font = value;
		}
	}

	/// <summary>
	/// Re-runs layout with the current pieces without re-parsing the text.
	/// </summary>
	public void SetDirty() {
		updateView();
	}
	
	// Use this for initialization
	void Start () {
	}

	public void SetImageMap(Dictionary<string, Sprite> map) {
		if (map != null) {
			spriteMap = map;
		}
	}

	/// <summary>
	/// The two sprite delegates are exclusive: setting one clears the other.
	/// </summary>
	public void SetSetImageDelegate(Action<ZUIImage, string, string> function) {
		setImgFunc = function;
		spriteGetter = null;
	}

	public void SetGetSpriteDelegate(Func<string, string, Sprite> spriteDelegate) {
		spriteGetter = spriteDelegate;
		setImgFunc = null;
	}

	private void SetText(string value) {
		Text = value;
		analysisContent();
		updateView();
	}

	private void analysisContent() {
		contentMap.Clear();
		if (string.IsNullOrEmpty(text)) {
			return;
		}

		int idx = 0;
		int last_idx = 0;
		// Example: "a<image .../>b" gives text "a" at 0, the tag at 1, and, on the last match, "b"
		// at 2. Text with no tags leaves the map empty and is stored whole as piece 0 below.
		MatchCollection imgMc = Regex.Matches(text, Reg, RegexOptions.IgnoreCase);
		for(int i=0; i<imgMc.Count; i++) {
			string cs = text.Substring(last_idx, imgMc[i].Index-last_idx);
			string imgTag = text.Substring(imgMc[i].Index, imgMc[i].Value.Length);
			last_idx = imgMc[i].Index + imgMc[i].Value.Length;

			if (!string.IsNullOrEmpty(cs)) {
				MixData mixData = new MixData();
				mixData.type = 1;
				mixData.text = cs;
				addToMap(idx, mixData);
				idx++;
			}
			if (!string.IsNullOrEmpty(imgTag)) {
				MixData mixData = new MixData();
				mixData.type = 2;
				mixData.text = imgTag;
				addToMap(idx, mixData);
				idx++;
			}

			if (i == imgMc.Count-1) {
				string last_cs = text.Substring(imgMc[i].Index + imgMc[i].Value.Length);
				if (!string.IsNullOrEmpty(last_cs)) {
					MixData mixData = new MixData();
					mixData.type = 1;
					mixData.text = last_cs;
					addToMap(idx, mixData);
				}
			}
		}

		if (contentMap.Count == 0) {
			MixData mixData = new MixData();
			mixData.type = 1;
			mixData.text = text;
			addToMap(0, mixData);
		}
	}

	/// <summary>
	/// Replaces an existing index instead of throwing.
	/// </summary>
	private void addToMap(int idx, MixData mix) {
		if (!contentMap.ContainsKey(idx)) {
			contentMap.Add(idx, mix);
		} else {
			contentMap[idx] = mix;
		}
	}

	private void updateView() {
		recycleAll();

		// Layout cursor: x grows right from OffsetX, and y goes down as negative values from
		// -OffsetY.
		float posX = OffsetX;
		float posY = -OffsetY;

		RectTransform selfRT = GetComponent<RectTransform>();
		if (selfRT == null) {
			selfRT = gameObject.AddComponent<RectTransform>();
		}
		float maxLineHeight = 0f;

		List<Graphic> lineList = new List<Graphic>();

		foreach(var mix in contentMap.Values) {
			Graphic gra = null;

			if (mix.type == 1) { //文本
				char[] arr = mix.text.ToCharArray();
				if (arr.Length <= 0) {
					continue;
				}
				// Glyphs must be requested into the font texture before GetCharacterInfo reports
				// their advances.
				Font.RequestCharactersInTexture(mix.text, FontSize, fontStyle);
				CharacterInfo[] infos = new CharacterInfo[arr.Length];
				for (int i = 0; i < arr.Length; i++) {
					Font.GetCharacterInfo(arr[i], out infos[i], FontSize, fontStyle);
				}
				int nextTxtIdx = 0;
				int nextCharIdx = 0;
				float widCount = 0;
				// Only the space left on the current line, since earlier pieces may already occupy
				// part of it.
				float maxWid = selfRT.rect.width - posX - OffsetX;
				// Advances accumulate until the width reaches maxWid. If the first glyph alone
				// overflows, the line is closed and retried with the width widened to fit that
				// glyph. Otherwise the glyphs before the overflowing one become a line, and that
				// glyph starts the next line.
				while (true) {
					widCount += infos[nextCharIdx].advance;
					if (widCount < maxWid) {
						nextCharIdx++;
					} else {
						if (nextCharIdx == 0) { //  一个字符超出宽度
							posX = OffsetX;
							fixAlignment(lineList);
							lineList.Clear();
							posY -= maxLineHeight + LineSpace;
							maxWid = Mathf.Max(selfRT.rect.width - posX - OffsetX, widCount + 0.1f);
							widCount = 0;
							maxLineHeight = 0;
						} else { // 换行
							ZUIText txt = getText();
							gra = txt;
							txt.font = Font;
							txt.fontSize = FontSize;
							txt.fontStyle = fontStyle;
							txt.color = color;
							// Example: with nextTxtIdx 0 and an overflow at index 7, characters 0
							// to 6 form this line and nextTxtIdx becomes 7.
							int getCharNum = Mathf.Clamp(nextCharIdx - nextTxtIdx, 0, arr.Length - nextTxtIdx);
							txt.text = new string(arr, nextTxtIdx, getCharNum);
							
							txt.FixWithContentText(true, true, 0);
							setPosition(txt, new Vector2(posX, posY));
							widCount = infos[nextCharIdx].advance;
							posX = OffsetX;
							maxLineHeight = Mathf.Max(gra.rectTransform.sizeDelta.y, maxLineHeight);
							posY -= maxLineHeight + LineSpace;
							maxLineHeight = 0;
							nextTxtIdx += getCharNum;
							maxWid = selfRT.rect.width-OffsetX-OffsetX;
							nextCharIdx++;
							lineList.Add(txt);
							fixAlignment(lineList);
							lineList.Clear();
						}
					}
					if (nextCharIdx >= arr.Length) {
						break;
					}
				}

				// Remaining characters stay on the open line, which later pieces continue.
				if (nextTxtIdx < arr.Length) {
					ZUIText txt = getText();
					gra = txt;
					txt.font = Font;
					txt.fontSize = FontSize;
					txt.fontStyle = fontStyle;
					txt.color = color;
					txt.text = new string(arr, nextTxtIdx, arr.Length-nextTxtIdx);
					txt.FixWithContentText(true, true, 0);
					setPosition(txt, new Vector2(posX, posY));
					posX += txt.rectTransform.rect.width;
					lineList.Add(txt);
				}
			} else if (mix.type == 2) { //图片
				// A tag that is not valid XML logs an error and returns from updateView, skipping
				// later pieces and auto-size for this pass.
				XmlDocument testXml = new XmlDocument();
				try {
					testXml.LoadXml(mix.text);
					Debug.Log("ZUIImageRichText >>> 解析image标签成功");
				} catch {
					Debug.LogError("ZUIMixImageText >>> image标签签格式错误: " + mix.text);
					return;
				}
				XmlNode root = testXml.SelectSingleNode(RegName);
				string imgAltas = root.Attributes[RegAltas].Value;
				string imgSprites = root.Attributes[RegSprites].Value;
				int imgW = -1;
				int imgH = -1;
				float frameRate = -1;
				if (root.Attributes[RegWidth] != null) {
					// Height is read only when width is given. A width that is missing, unparsable
					// (TryParse yields 0) or not positive falls back to the native size.
					int.TryParse(root.Attributes[RegWidth].Value, out imgW);
					if (root.Attributes[RegHeight] != null) {
						int.TryParse(root.Attributes[RegHeight].Value, out imgH);
					}
				}
				if (root.Attributes[RegFrameRate] != null) {
					float.TryParse(root.Attributes[RegFrameRate].Value, out frameRate);
				}
				ZUIImage img = null;

				//设置图片
				if (frameRate <= 0) {
					img = getImage<ZUIImage>();
					gra = img;
					// Lookup order is spriteMap, then setImgFunc, then spriteGetter; with none of
					// them, the sprite is left as it is.
					if (spriteMap.ContainsKey(imgSprites)) {
						img.sprite = spriteMap[imgSprites];
					} else if (setImgFunc != null) {
						setImgFunc.Invoke(img, imgAltas, imgSprites);
					} else if (spriteGetter != null) {
						img.sprite = spriteGetter(imgAltas, imgSprites);
					}
					if (imgW <= 0) {
						img.SetNativeSize();
					} else {
						img.rectTransform.sizeDelta = new Vector2(imgW, Mathf.Max(0, imgH));
					}
				} else {
					ZUIFrameAnimation fAnimation = getImage<ZUIFrameAnimation>();
					img = fAnimation;
					gra = img;
					string[] idNames = imgSprites.Split('+');
					if (idNames == null || idNames.Length == 0) {
						continue;
					}
					// Map frames are used only when every name is in spriteMap; one missing name
					// switches to the delegate overloads with the raw names.
					bool canUseMap = false;
					List<Sprite> sps = new List<Sprite>();
					foreach(string one in idNames) {
						if (spriteMap.ContainsKey(one)) {
							sps.Add(spriteMap[one]);
						} else {
							canUseMap = true;
							break;
						}
					}
					if (!canUseMap) {
						fAnimation.Initialize(sps.ToArray(), frameRate, true, false, true);
					} else {
						if (setImgFunc != null) {
							fAnimation.Initialize(idNames, imgAltas, setImgFunc, frameRate, true, false, true);
						} else if (spriteGetter != null) {
							fAnimation.Initialize(idNames, imgAltas, spriteGetter, frameRate, true, false, true);
						}
					}
					if (imgW > 0) {
						img.rectTransform.sizeDelta = new Vector2(imgW, Mathf.Max(0, imgH));
					}
				}

				//排版
				if (posX + img.rectTransform.sizeDelta.x > selfRT.sizeDelta.x && posX != 0) {
					posX = OffsetX;
					fixAlignment(lineList);
					lineList.Clear();
					posY -= maxLineHeight + LineSpace;
					maxLineHeight = 0;
				}
				lineList.Add(gra);
				setPosition(img, new Vector2(posX, posY));
				posX += img.rectTransform.sizeDelta.x;
			}

			// The tallest element so far sets how far the next line break moves down.
			maxLineHeight = Mathf.Max(gra.rectTransform.sizeDelta.y, maxLineHeight);
		}

		//Auto Size
		if (AutoFixSize) {
			float addX = 0;
			if (posY == -OffsetY) {
				addX = OffsetX + posX - selfRT.rect.width;
			}
			float addY = OffsetY + maxLineHeight - posY - selfRT.rect.height;
			selfRT.sizeDelta += new Vector2(addX, addY);
			// Children are shifted by the pivot share of the growth so they keep their place from
			// the top-left edge.
			foreach(var img in imgUsedList) {
				img.transform.localPosition += new Vector3(-selfRT.pivot.x*addX, (1-selfRT.pivot.y)*addY);
			}
			foreach(var txt in txtUsedList) {
				txt.transform.localPosition += new Vector3(-selfRT.pivot.x*addX, (1-selfRT.pivot.y)*addY);
			}
		}
	}

	/// <summary>
	/// Top leaves the line as placed; Center and Bottom push shorter elements down by half or all
	/// of their gap to the tallest element.
	/// </summary>
	private void fixAlignment(List<Graphic> list) {
		if (Alignment == RichTextAlignment.Top) {
			return;
		}
		float lineH = 0f;
		foreach(var gra in list) {
			lineH = Mathf.Max(lineH, gra.rectTransform.rect.height);
		}
		foreach(var gra in list) {
			if (Alignment == RichTextAlignment.Center) {
				gra.transform.localPosition += new Vector3(0, -(lineH-gra.rectTransform.rect.height)*0.5f);
			} else if (Alignment == RichTextAlignment.Bottom) {
				gra.transform.localPosition += new Vector3(0, -(lineH-gra.rectTransform.rect.height));
			}
		}
	}

	/// <summary>
	/// Takes the first free text or makes a new child with rich text off, so markup is shown
	/// literally.
	/// </summary>
	private ZUIText getText() {
		ZUIText txt = null;
		if (txtFreeList.Count > 0) {
			txt = txtFreeList[0];
			txtFreeList.RemoveAt(0);
		} else {
			GameObject go = new GameObject("ZUIText");
			go.transform.SetParent(this.transform, false);
			txt = go.AddComponent<ZUIText>();
			txt.supportRichText = false;
		}
		txtUsedList.Add(txt);
		txt.gameObject.SetActive(true);
		txt.rectTransform.pivot = new Vector2(0.5f, 0.5f);
		return txt;
	}

	/// <summary>
	/// Reuses a free element only of exactly type T, so a ZUIImage and a ZUIFrameAnimation are
	/// never swapped.
	/// </summary>
	private T getImage<T>() where T : ZUIImage {
		T img = null;
		foreach(var e in imgFreeList) {
			if (e.GetType() == typeof(T)) {
				img = e as T;
				break;
			}
		}
		if (img != null) {
			imgFreeList.Remove(img);
		}
		if (img == null) {
			GameObject go = new GameObject(typeof(T).ToString());
			go.transform.SetParent(this.transform, false);
			img = go.AddComponent<T>();
		}
		img.gameObject.SetActive(true);
		imgUsedList.Add(img);
		return img;
	}

	/// <summary>
	/// Destroyed Unity objects compare equal to null, so this drops pooled children destroyed
	/// elsewhere.
	/// </summary>
	private bool shouldRemove(Graphic gra) {
		if (gra == null) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Every child is hidden in the free lists until the next layout reactivates what it needs.
	/// </summary>
	private void recycleAll() {
		txtFreeList.RemoveAll(shouldRemove);
		txtUsedList.RemoveAll(shouldRemove);
		txtFreeList.AddRange(txtUsedList);
		txtUsedList.Clear();
		foreach(var txt in txtFreeList) {
			txt.gameObject.SetActive(false);
		}

		imgFreeList.RemoveAll(shouldRemove);
		imgUsedList.RemoveAll(shouldRemove);
		imgFreeList.AddRange(imgUsedList);
		imgUsedList.Clear();
		foreach(var img in imgFreeList) {
			img.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Places the child's top-left corner at pos, measured from this rect's top-left. The first
	/// term moves the origin to that corner, and the second moves from the child's pivot to its own
	/// corner.
	/// </summary>
	private void setPosition(Graphic gra, Vector2 pos) {
		RectTransform selfRT = GetComponent<RectTransform>();
		if (selfRT == null) {
			selfRT = gameObject.AddComponent<RectTransform>();
		}
		gra.transform.localPosition = pos 
										 + new Vector2(-selfRT.pivot.x * selfRT.rect.width, (1-selfRT.pivot.y) * selfRT.rect.height) 
										 - new Vector2(-gra.rectTransform.pivot.x * gra.rectTransform.rect.width, (1-gra.rectTransform.pivot.y) * gra.rectTransform.rect.height);
	}

	private void OnDestroy()	{
		setImgFunc = null;
		spriteGetter = null;
		txtFreeList.Clear();
		txtUsedList.Clear();
		imgFreeList.Clear();
		imgUsedList.Clear();
	}
}
