/*
 * Variant of CEntityGo for UI objects: animation requests do nothing, SetImage puts a sprite into
 * an Image and SetText puts a string into a Text. Both target the object or one of its
 * descendants. Both either apply at once or queue until the final object exists, as the CGo
 * setters do.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Tower
{
    public class CUIGo : CEntityGo
    {
        public CUIGo():base(){}
        public override void PlayAnimation(string aniName, float fromTime = 0, float crossTime = 0.15f)
        {
        }
        /// <summary>
        /// SetImage takes spriteName before atlas, while _SetImage and its queued command take
        /// atlas first. An empty atlas means the atlas carries the sprite's own name.
        /// </summary>
        public void SetImage(string path, string spriteName, string atlas)
        {
            if (string.IsNullOrEmpty(atlas))
            {
                atlas = spriteName;
            }
            if (m_viewObj != null)
            {
                _SetImage(path, atlas, spriteName);
            }
            else
            {
                CViewCmd<string, string, string> com = CClassCacheManager.New<CViewCmd<string, string, string>>();
                com.Init(path, atlas, spriteName, _SetImage);
                _AddCommand(com);
            }
        }

        void _SetImage(string path, string atlas, string spriteName)
        {
            GameObject obj = (m_viewObj == null) ? m_temObj : m_viewObj;
            // A path that finds no descendant falls back to the object itself. The image is set
            // once the atlas answer arrives, provided the object still exists.
            if (!string.IsNullOrEmpty(path))
            {
                Transform child = obj.transform.Find(path);
                if (child != null)
                {
                    obj = child.gameObject;
                }
            }
            if (obj != null)
            {
                _AskRes(atlas, (res) =>
                {
                    Image image = obj.GetComponent<Image>();
                    if (image != null)
                    {
                        image.sprite = _GetObj(atlas, spriteName, typeof(Sprite)) as Sprite;
                    }
                }, (o) =>
                {
                    return (obj != null);
                });
            }
        }

        public void SetText(string path, string str)
        {
            // Null becomes an empty string, so the label is cleared.
            if (string.IsNullOrEmpty(str))
            {
                str = string.Empty;
            }
            if (m_viewObj != null)
            {
                _SetText(path, str);
            }
            else
            {
                CViewCmd<string, string> com = CClassCacheManager.New<CViewCmd<string, string>>();
                com.Init(path, str, _SetText);
                _AddCommand(com);
            }
        }

        void _SetText(string path, string str)
        {
            // Uses only the final object, so a queued text does nothing on the placeholder and
            // takes effect when the final object arrives.
            GameObject obj = m_viewObj;
            if (obj != null && !string.IsNullOrEmpty(path))
            {
                Transform child = obj.transform.Find(path);
                if (child != null)
                {
                    obj = child.gameObject;
                }
            }
            if (obj != null)
            {
                Text text = obj.GetComponent<Text>();
                if (text != null)
                {
                    text.text = str;
                }
            }
        }
    }
}
