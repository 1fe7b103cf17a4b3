/*
 * Unity component holding two Inspector-assigned GameObject arrays, one each for medium and low
 * effect levels.
 */
using UnityEngine;

public class EffectLevel : MonoBehaviour
{
    [Header("中等效果需删除对象")]
    public GameObject[] MiddleLevelHideObj;
    [Header("也会隐藏中等效果对象，所以可不必把中等特效对象再拖到这里面")]
    [Header("低等效果需删除对象")]
    public GameObject[] LowLevelHideObj;
    public void DealLevel()
    {
    }
  
}
