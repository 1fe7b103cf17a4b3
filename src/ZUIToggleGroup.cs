/*
 * Adds the stock ToggleGroup to the ZUI component menu unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("ZUI/OverSystem/ZUIToggleGroup", 9)]
public class ZUIToggleGroup : ToggleGroup
{
}
