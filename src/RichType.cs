/// <summary>
/// Kind of a rich-text element: a parsed ZUIRichElement and a laid-out ZUIRenderElement both carry
/// one. Text is the default value.
/// </summary>
public enum RichType
{
	TEXT,
	IMAGE,
	ANIM,
	NEWLINE,
}
