/// <summary>
/// When a ZUIButtonEffect plays back: on a pointer phase, right when the effect ends
/// (RightWhenEnd), or never (NoReverse, which resets instead).
/// </summary>
public enum ButtonReverseType
{
	NoReverse,
	PointerUp,
	PointerClick,
	PointerEnter,
	PointerExit,
	PointerDown,
	RightWhenEnd,
}
