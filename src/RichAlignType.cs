/// <summary>
/// How ZUIRichText anchors its laid-out lines: LEFT_TOP (the default) sizes the rect to the widest
/// line; CENTER_TOP keeps maxLineWidth as the width.
/// </summary>
public enum RichAlignType
{
	LEFT_TOP,
	CENTER_TOP,
}
