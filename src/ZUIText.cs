/*
 * A Text that redraws itself after its font texture is rebuilt. All live instances sit in a static
 * map keyed by instance id, and one static handler is subscribed the first time the map is
 * created. The handler marks each instance that uses the rebuilt font. LateUpdate then invalidates
 * the cached generator and requests new vertices, and OnDestroy removes the instance from the map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[AddComponentMenu("ZUI/OverSystem/ZUIText", 2)]
public class ZUIText : Text
{
    private static Dictionary<int, ZUIText> textureRebuiltMap;
    private bool m_dirty = false;

    protected override void Awake()
    {
        base.Awake();

        // Creating the map and subscribing happen together, so the static handler is added exactly
        // once.
        if (textureRebuiltMap == null)
        {
            textureRebuiltMap = new Dictionary<int, ZUIText>();
            Font.textureRebuilt += onStaticFontRebuit;
        }

        textureRebuiltMap[this.GetInstanceID()] = this;
    }

    static void onStaticFontRebuit(Font _font)
    {
        var itr = textureRebuiltMap.GetEnumerator();
        while (itr.MoveNext())
        {
            itr.Current.Value.onFontRebuit(_font);
        }
        itr.Dispose();
    }

    void onFontRebuit(Font _font)
    {
        if (_font == font)
        {
            m_dirty = true;
        }
    }

    /// <summary>
    /// Deferring to LateUpdate turns several rebuilds in one frame into a single redraw. While the
    /// base flag disables the callback, m_dirty stays set and the redraw waits.
    /// </summary>
    protected virtual void LateUpdate()
    {
        if (m_dirty && ! m_DisableFontTextureRebuiltCallback)
        {
            m_dirty = false;

            cachedTextGenerator.Invalidate();
            SetVerticesDirty();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (textureRebuiltMap.ContainsKey(this.GetInstanceID()))
        {
            textureRebuiltMap.Remove(this.GetInstanceID());
        }
    }
}
