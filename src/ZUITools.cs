using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI helpers for Lua (ZUIToolsWrap binds them; the wrap's New makes an instance, the helpers are
/// static).
/// </summary>
public class ZUITools
{
    /// <summary>
    /// Wraps str in a rich-text colour tag, e.g. red gives "&lt;color=#ff0000ff&gt;str&lt;/color&gt;".
    /// </summary>
    public static string StringSetColor(string str, Color color)
    {
        return "<color=#" + ColorToString(color) + ">" + str + "</color>";
    }

    /// <summary>
    /// Eight lower-case hex digits rrggbbaa. Channels are clamped to 0..1 and truncated, as in
    /// UIExtension.SetText, so 0.5 gives "7f".
    /// </summary>
    public static string ColorToString(Color color)
    {
        string colorStr = string.Empty;
        colorStr += ((int)(Mathf.Clamp01(color.r) * 255)).ToString("x2");
        colorStr += ((int)(Mathf.Clamp01(color.g) * 255)).ToString("x2");
        colorStr += ((int)(Mathf.Clamp01(color.b) * 255)).ToString("x2");
        colorStr += ((int)(Mathf.Clamp01(color.a) * 255)).ToString("x2");
        return colorStr;
    }

    /// <summary>
    /// 释放 Text 空白区域: shrinks or grows the text's rect to its preferred size (see
    /// UIExtension.FixWithContentText).
    /// </summary>
    public static void FixTextBoundsToItsContent(Text txt, bool doWidth, bool doHeight, float space)
    {
        txt.FixWithContentText(doWidth, doHeight, space);
    }
}
