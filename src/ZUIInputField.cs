/*
 * Adds the stock InputField to the ZUI component menu without changing its behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("ZUI/OverSystem/ZUIInputField",5)]
public class ZUIInputField : InputField
{
}
