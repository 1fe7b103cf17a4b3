using UnityEngine;

/// <summary>
/// One laid-out piece of a ZUIRichText: a single character (later merged into a same-colour run in
/// strChar), an image, a frame animation or a line break. pos is the bottom-left corner in the
/// rich text's local space, width/height its measured size. Layouts are cached in RichTextManager,
/// so Clone is used when a run is split off instead of changing a shared element.
/// </summary>
public class ZUIRenderElement
{
	public RichType type;
	/// <summary>
	/// Click data handed to the rich text's click handler.
	/// </summary>
	public string data;
	public string strChar;
	/// <summary>
	/// "atlas,sprite" for an image, "atlas,frame1+frame2..." for an animation.
	/// </summary>
	public string path;
	public Vector2 pos;
	public int width;
	public int height;
	public Color color;
	public Font font;
	public int fontSize;
	/// <summary>
	/// Frames per second of an animation.
	/// </summary>
	public float fs;
	public bool isNewLine;
	public bool isOutLine;
	public bool isUnderLine;

	public ZUIRenderElement Clone()
	{
		return (ZUIRenderElement)this.MemberwiseClone();
	}
}
