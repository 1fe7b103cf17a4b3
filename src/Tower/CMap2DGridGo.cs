/*
 * Extends CGo with a sprite on the object's SpriteRenderer, taken by name from an atlas resource
 * that is requested asynchronously. The atlas and sprite names are stored at once, and the sprite
 * is applied now or queued like the other setters. Reverting before recycling clears the sprite,
 * and Unload clears the stored names.
 */
using UnityEngine;
namespace Tower
{
    public class CMap2DGridGo : CGo
    {
        string m_atlas = null;
        string m_sprite = null;
        public CMap2DGridGo() { }

        protected override void _RevertSetting()
        {
            base._RevertSetting();
            _SetSpriteRendererSprite(null, null);
        }

        public override bool  Unload(bool cache = true)
        {
            if (base.Unload(cache))
            {
                m_atlas = null;
                m_sprite = null;
                return true;
            }
            return false;
        }

        public void SetSpriteRendererSprite(string atlas, string spriteName)
        {
            // Repeating the current pair does nothing. Unload resets both names, so the same pair
            // can be set again afterwards.
            if (m_atlas == atlas && spriteName == m_sprite)
            {
                return;
            }
            m_atlas = atlas;
            m_sprite = spriteName;
            if (m_viewObj != null)
            {
                _SetSpriteRendererSprite(atlas, spriteName);
            }
            else
            {
                CViewCmd<string,string> com = CClassCacheManager.New<CViewCmd<string, string>>();
                com.Init(atlas, spriteName, _SetSpriteRendererSprite);
                _AddCommand(com);
            }
        }

        void _SetSpriteRendererSprite(string atlas, string spriteName)
        {
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            if (obj != null)
            {
                if (!string.IsNullOrEmpty(atlas))
                {
                    // The checker drops the answer when the object is gone or another pair was set
                    // meanwhile, for example A then B before A's atlas arrives.
                    _AskRes(atlas, (res) =>
                    {
                        SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
                        if (sr != null)
                        {
                            sr.sprite = _GetObj(atlas, spriteName, typeof(Sprite)) as Sprite;
                        }
                    }, (o) =>
                    {
                        return (obj != null && m_atlas == atlas && m_sprite == spriteName);
                    });
                }
                else
                {
                    // An empty atlas clears the sprite and returns the resource named after its
                    // texture.
                    SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
                    if (sr != null)
                    {
                        if(sr.sprite!=null)
                        {
                            _ReturnRes(sr.sprite.texture.name);
                        }
                        sr.sprite = null;
                    }
                }
            }
        }
    }
}
