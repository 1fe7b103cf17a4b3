/*
 * Sets Image sprites from atlas bundles that load asynchronously. A static map records the last
 * atlas and sprite requested for each Image. A load callback applies its sprite only if it is
 * still the latest request, and a repeat request for the sprite already shown is skipped.
 * MonoImageInfo is added to the Image's GameObject and records which atlas the Image holds. It
 * returns that atlas to ResManager when a new one is set or when the object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LUA专用ui辅助类
/// </summary>
public class LuaUITools
{
    //image 对应资源路径
    static Dictionary<UnityEngine.UI.Image, ImageInfo> imgInfoMap = new Dictionary<UnityEngine.UI.Image, ImageInfo>();

    /// <summary>
    /// 设置image对应的sprite
    /// </summary>
    /// <param name="img">目标image</param>
    /// <param name="spriteName">sprite资源</param>
    /// <param name="atlas">合集(资源包名)</param>
    /// <param name="nullDisable">资源为空时是否隐藏image</param>
    /// <param name="noNullEnable">设置成功后是否显示image</param>
    public static void SetImageSprite(Image img, string spriteName, string atlas = null, bool nullDisable = false, bool noNullEnable = false)
    {
        if (img == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(atlas))
        {
            // Without an atlas, the sprite name doubles as the bundle name. If both are empty, the
            // next branch clears the image.
            atlas = spriteName;
        }
        if (string.IsNullOrEmpty(atlas))
        {
            // 清除 mono info
            MonoImageInfo.SetSprite(img, atlas, spriteName);
            img.sprite = null;
            if (nullDisable)
            {
                img.enabled = false;
            }
            return;
        }
        if (!imgInfoMap.ContainsKey(img))
        {
            imgInfoMap.Add(img, new ImageInfo());
        }
        // img.sprite is checked as well. An Image whose sprite was cleared elsewhere reloads, even
        // when the map still names the same atlas and sprite.
        if (img.sprite != null && imgInfoMap[img].atlas == atlas && imgInfoMap[img].sprite == spriteName)
        {
            return;
        }
        imgInfoMap[img].atlas = atlas;
        imgInfoMap[img].sprite = spriteName;
        ResManager.Singleton.Request(atlas, (res) => {
              // 例如快速关闭界面
            if (img == null)
            {
                return;
            }
            // 最后保存的信息有可能是其它的
            if (!imgInfoMap.ContainsKey(img))
            {
                return;
            }
            if (imgInfoMap[img].atlas != atlas || imgInfoMap[img].sprite != spriteName)
            {
                return;
            }
            // 设置 mono info
            MonoImageInfo.SetSprite(img, atlas, spriteName);
            img.sprite = ResManager.Singleton.GetLoadedObj(atlas, spriteName, typeof(Sprite)) as Sprite;
            if (noNullEnable)
            {
                img.enabled = true;
            }
        }, true);
    }

    /// <summary>
    /// 资源的路径信息
    /// </summary>
    private class ImageInfo
    {
        public string atlas;
        public string sprite;
    }

    /// <summary>
    /// Mono路径信息类（停止播放时，改变贴图，然而资源仍然绑定在节点上）
    /// </summary>
    public class MonoImageInfo : MonoBehaviour
    {
        public string atlas;

        public static void SetSprite(Image img, string atlas, string sprite)
        {
            if (img == null)
            {
                return;
            }
            MonoImageInfo com = img.GetComponent<MonoImageInfo>();
            if (com == null)
            {
                com = img.gameObject.AddComponent<MonoImageInfo>();
            }
            else
            {
                // The atlas recorded earlier is handed back to ResManager before the new atlas
                // name is stored.
                com.ReturnRef();
            }
            com.atlas = atlas;
        }

        void ReturnRef()
        {
            if (!string.IsNullOrEmpty(atlas))
            {
                ResManager.Singleton.ReturnObj(atlas);
            }
            atlas = string.Empty;
        }

        void OnDestroy()
        {
            ReturnRef();
        }
    }

}
