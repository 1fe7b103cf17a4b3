/*
 * Keeps one lazily created, shared cache that maps a key to its laid-out render lines and height;
 * lookups return null on a miss.
 */
using System.Collections.Generic;

public class RichTextManager
{
    private static RichTextManager m_instance;
    private Dictionary<string, RichTextCache> richTextMap = new Dictionary<string, RichTextCache>();
    
    public static RichTextManager GetInstance()
    {
        if(m_instance == null)
        {
            m_instance = new RichTextManager();
        }
        return m_instance;
    }
    
    public void AddRichText(string key, List<List<ZUIRenderElement>> rendLineArrs, int high)
    {
        // A key already stored keeps its first lines and height, and later data for it is ignored.
        if(!richTextMap.ContainsKey(key))
        {
            // The whole map is emptied rather than one entry: with 51 keys stored, a 52nd new key
            // clears them all and becomes the only entry.
            if(richTextMap.Keys.Count > 50)
            {
                richTextMap.Clear();
            }
            RichTextCache cache = new RichTextCache();
            cache.rendLineArrs = rendLineArrs;
            cache.high = high;
            richTextMap.Add(key, cache);
        }
    }
    
    public RichTextCache GetRichText(string key)
    {
        if(richTextMap.ContainsKey(key))
        {
            return richTextMap[key];
        }
        return null;
    }
}
