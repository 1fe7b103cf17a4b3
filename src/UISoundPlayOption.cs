/*
 * Controls UI click sounds. The component plays its snd on click only when playSnd is set, while
 * the static PlaySound plays a sound only for objects without the component. Adding the component
 * therefore turns off that shared sound, and playSnd can opt back in.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Tower;

/// <summary>
/// 控制UI音效的播放开关
/// </summary>
public class UISoundPlayOption : MonoBehaviour, IPointerClickHandler
{
    public bool playSnd = false;
    public string snd = "snd_ui_click";
    public void OnPointerClick(PointerEventData eventData)
    {
        if (playSnd)
            CAudioManager.GetInstance().PlayEffect(snd);
    }
    /// <summary>
    /// obj,有这个组件不播放点击声音
    /// </summary>
    public static void PlaySound(GameObject obj,string sound= "snd_ui_click") {
        if (obj == null)
        {
            return;
        }
        // Having the component at all, whatever playSnd is set to, is enough to suppress this
        // sound.
        UISoundPlayOption soundOption= obj.GetComponent<UISoundPlayOption>();
        if (soundOption == null)
            CAudioManager.GetInstance().PlayEffect(sound);
    }

}
