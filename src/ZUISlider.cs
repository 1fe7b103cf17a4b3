/*
 * Adds the stock Slider to the ZUI component menu unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("ZUI/OverSystem/ZUISlider",6)]
public class ZUISlider : Slider
{
}
