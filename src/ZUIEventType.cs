/// <summary>
/// Pointer events a ZUI listener can be bound to; the order is the one ZUIEventTypeWrap registers.
/// </summary>
public enum ZUIEventType
{
    Click,
    Enter,
    Exit,
    Down,
    Up,
    Drag,
    EndDrag,
    BeginDrag,
    Drop,
}
