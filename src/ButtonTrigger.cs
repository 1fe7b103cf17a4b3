/// <summary>
/// The pointer phase that starts a ZUIButtonEffect or selects/unselects a ZUITableTitle.
/// </summary>
public enum ButtonTrigger
{
	PointerDown,
	PointerUp,
	PointerClick,
	PointerEnter,
	PointerExit,
}
