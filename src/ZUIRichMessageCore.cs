/*
 * Plain data holders for the pieces of a rich message (text runs, images, animations and line
 * breaks), each tagged with its RichType, plus a cache entry pairing a GameObject with an in-use
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 649

internal class ZUIRichElement : UnityEngine.Object
{
	public ZUIRichElement()
	{
		
	}

	/// <summary>
	/// Setters are protected, so only the subclass constructors fix these values.
	/// </summary>
	public RichType type{get;protected set;}
	public Color color{get;protected set;}

	public string data{get;protected set;}
}

internal class ZUIRichElementText : ZUIRichElement
{
	public ZUIRichElementText(Color _color,string _txt, int _fontSize,bool _isUnderLine, bool _isOutLine,string _data)
	{
		this.type = RichType.TEXT;
		this.color = _color;
		this.txt = _txt;
		this.fontSize = _fontSize;
		this.isUnderLine = _isUnderLine;
		this.isOutLine = _isOutLine;
        this.data = _data;
	}

	public string txt {get;protected set;}
	public bool isUnderLine {get;protected set;}
	public bool isOutLine {get;protected set;}
	public int fontSize {get;protected set;}
}

internal class ZUIRichElementImage : ZUIRichElement
{
	public ZUIRichElementImage(string _path, string _data)
	{
		this.type = RichType.IMAGE;
		this.path = _path;
        this.data = _data;
	}

	public string path {get;protected set;}
}

internal class ZUIRichElementAnim : ZUIRichElement
{
	public ZUIRichElementAnim(string _path,float _fs, string _data)
	{
		this.type = RichType.ANIM;
		this.path = _path;
        this.data = _data;
        this.fs = _fs;
	}

	public string path {get;protected set;}

	public float fs {get; protected set;}
}

/// <summary>
/// Carries no content; only its type marks a line break, and color and data keep their defaults.
/// </summary>
internal class ZUIRichElementNewline : ZUIRichElement
{
	public ZUIRichElementNewline()
	{
		this.type = RichType.NEWLINE;
	}
}
/// <summary>
/// Holds no logic; callers read and set isUse and node directly.
/// </summary>
internal class ZUIRichCacheElement : UnityEngine.Object
{
	public ZUIRichCacheElement(GameObject _node)
	{
		this.node = _node;
	}
	public bool isUse;
	public GameObject node;
}
