/*
 * Static UGUI helpers. One fetches a temporary ARGB32 sRGB render texture. The others raycast the
 * current EventSystem at the mouse position to find whether, and what, UI lies under the pointer.
 * Each raycast helper returns false or an empty result when no EventSystem exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UGUIExtend
{

    /// <summary>
    /// 创建一个rendertexture
    /// </summary>
    public static RenderTexture CreateRenderTexture(int RenderTextureSizeX, int RenderTextureSizeY)
    {
        // GetTemporary takes the texture from Unity's pool. Such textures are handed back with
        // RenderTexture.ReleaseTemporary.
        RenderTexture rt = RenderTexture.GetTemporary(RenderTextureSizeX, RenderTextureSizeY, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB);
        return rt;
    }

    /// <summary>
    /// 点击到UI上面
    /// </summary>
    public static bool IsPointerOverUIObject()
    {
        if (EventSystem.current == null)
        {
            return false;
        }

        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        // Any hit from any raycaster counts, whether or not the object under the pointer reacts to
        // input.
        return results.Count > 0 ? true : false;
    }

    /// <summary>
    /// 点击到UI上面（除底部摇杆）
    /// </summary>
    public static bool IsPointerOverUIRocker()
    {
        if (EventSystem.current == null)
        {
            return false;
        }
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        // RaycastAll sorts its results, so results[0] is the front-most hit. Only that hit's name
        // is compared with the joystick object names.
        if (results.Count > 0)
        {
            string resultName = results[0].gameObject.name;
            if (resultName.Equals("Thumb") || resultName.Equals("FakeJoystick") || resultName.Equals("FakeJoystick2"))
                return false;
            else
                return true;
        }
        return false;
    }

    /// <summary>
    /// 点击到UI上面的对象
    /// </summary>
    public static RaycastResult PointerUIObject()
    {
        // A default RaycastResult comes back when there is no EventSystem or no hit. Its
        // gameObject is then null, which separates those cases from a real hit.
        RaycastResult temp;
        temp = new RaycastResult();
        if (EventSystem.current == null)
        {
            return temp;
        }

        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if (results.Count > 0)
        {
            temp = results[0];
        }
        return temp;


    }
}
