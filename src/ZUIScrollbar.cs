/*
 * Adds the stock Scrollbar to the ZUI component menu unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("ZUI/OverSystem/ZUIScrollBar",7)]
public class ZUIScrollBar : Scrollbar
{
}
