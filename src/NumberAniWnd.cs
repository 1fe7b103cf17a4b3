/*
 * Shows floating combat numbers on a UI canvas. ShowNum takes a world position and an HP change,
 * picks a pooled text label and places it at the matching canvas point. It then runs one of
 * several DOTween scale, move and fade sequences, chosen by the show type. _GetNum turns digits
 * into character strings through a per-type table built in Awake. Labels come from a list seeded
 * in Awake with clones of a hidden template and grown on demand; a label counts as free whenever
 * it is inactive, and each sequence deactivates it at its end. Delayed steps go through
 * CTimerManager with this component as owner, which Clear uses to drop them along with the tweens
 * and the pool.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Tower;
using static Tower.StaticParam;

/// <summary>
/// Single scene instance reached through GetInstance; the reference is set in Awake and cleared in
/// Clear, so callers get null before Awake or after Clear.
/// </summary>
public class NumberAniWnd : MonoBehaviour
{
    /// <summary>
    /// Last instance whose Awake ran; each new Awake overwrites it.
    /// </summary>
    private static NumberAniWnd m_instance;

    // data
    private Dictionary<EFontNumType, string[]> m_numTypeMap = new Dictionary<EFontNumType, string[]>();

    //txt
    private ZUIText m_numberText;
    /// <summary>
    /// Label pool; a label is reused when its GameObject is inactive, and each animation
    /// deactivates it when it finishes.
    /// </summary>
    private List<ZUIText> m_txtList = new List<ZUIText>();

    #region 显示适配
    /// <summary>
    /// Screen width and height in pixels, refreshed by calculateFix on every WorldToScreenPoint
    /// call and used there to move the origin to screen center.
    /// </summary>
    private int scrWid;
    private int scrHei;
    /// <summary>
    /// Optional; without it stuiPoint keeps its starting value and screen pixels map to canvas
    /// units at about 1:1.
    /// </summary>
    public CanvasScaler canvasScaler;
    //默认的全局缩放参数
    private float stuiPoint = 1.001f;
    #endregion
    /// <summary>
    /// Number of labels pre-created in Awake; more are added by ShowNum when all are in use.
    /// </summary>
    private int m_txtNum = 6;

    /// <summary>
    /// Builds the digit tables, hides the template and pre-fills the pool. The template must be
    /// deactivated before the loop clones it, so every clone also starts inactive and counts as
    /// free.
    /// </summary>
    void Awake()
    {
        m_instance = this;
        //数字字符串数组
        String[] aNums = {"A","B","C","D","E","F","G","H","I","J"};
        // Each array is indexed by a decimal digit: entry 0 stands for digit 0, up to entry 9 for
        // digit 9.
        m_numTypeMap.Add(EFontNumType.Hong, aNums);
        String[] bNums = {"a","b","c","d","e","f","g","h","i","j"};
        m_numTypeMap.Add(EFontNumType.Lan, bNums);
        String[] cNums = {"P","Q","R","S","T","U","V","W","X","Y"};
        m_numTypeMap.Add(EFontNumType.Zi, cNums);
        String[] dNums = {"p","q","r","s","t","u","v","w","x","y"};
        m_numTypeMap.Add(EFontNumType.Lv, dNums);
        String[] eNums = {"K","!","O","Z","k","l","m","n","o","?"};
        m_numTypeMap.Add(EFontNumType.BaoJi, eNums);

        // The "Number" child is kept only as the template for clones and is never shown itself.
        m_numberText = transform.FindChild("Number").GetComponent<ZUIText>();
        m_numberText.gameObject.SetActive(false);

        for (int i = 0; i < m_txtNum; i++)
        {
            ZUIText txt = _InstantiateNum();
            m_txtList.Add(txt);
        }

        // Sets scrWid, scrHei and stuiPoint once at start-up; WorldToScreenPoint calls it again
        // each time.
        calculateFix();
    }

    /// <summary>
    /// Computes the factor from screen pixels to canvas units from the CanvasScaler match setting.
    /// stuiPoint starts at 1.001, just above 1, so the first call always computes it. After that it
    /// is recomputed only while it stays above 1. Example: reference 1280x720, screen 1920x1080,
    /// match 0.5 gives 0.5*(1280/1920) + 0.5*(720/1080) = 0.667, after which the value is kept. A
    /// 640x360 screen gives 2.0, which is recomputed on each call.
    /// </summary>
    void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;
        if (stuiPoint > 1 && canvasScaler != null)
            stuiPoint = (1 - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) + canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
    }

    /// <summary>
    /// Converts a world point to a canvas position measured from screen center. With a 1920x1080
    /// screen, stuiPoint 0.667 and a point that projects to pixel (1440, 540), the result is
    /// ((1440-960)*0.667, (540-540)*0.667) = (320, 0). If neither the given camera nor Camera.main
    /// exists, it returns Vector3.zero.
    /// </summary>
    Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null)
            camera = Camera.main;
        if (camera == null)
            return Vector3.zero;
        calculateFix();
        Vector3 result = camera.WorldToScreenPoint(wPos);
        result.x = (result.x - scrWid * 0.5f) * stuiPoint;
        result.y = (result.y - scrHei * 0.5f) * stuiPoint;
        // Depth from the projection is dropped so the label stays in the canvas plane.
        result.z = 0f;
        return result;
    }
    /// <summary>
    /// Clones the template label. SetParent with worldPositionStays false keeps the template's
    /// local layout under this object. The clone keeps the template's inactive state.
    /// </summary>
    ZUIText _InstantiateNum()
    {
        ZUIText buffText = Instantiate(m_numberText.gameObject).GetComponent<ZUIText>();
        buffText.transform.SetParent(transform, false);
        return buffText;
    }

    #region 数字滚动

    /// <summary>
    /// Font type numbers 1 to 5 are the keys of m_numTypeMap. _GetNum receives them as plain ints
    /// and casts them back, so any other int has no table entry.
    /// </summary>
    public enum EFontNumType
    {
        Hong = 1,
        Lan = 2,
        Zi = 3,
        Lv = 4,
        BaoJi = 5,
    }

    /// <summary>
    /// Takes a free label (or a new one), places it, sets its text and starts the animation for
    /// m_showType. Every listed show type rewrites text.text, so the string built from numberType
    /// and heartType stays on screen only for show types with no case here. Those labels also get
    /// no tween.
    /// </summary>
    public void ShowNum(CBattleNumberAniParam aniParam)
    {
        // Returns early for int.MinValue, whose absolute value Math.Abs in _GetNum cannot
        // represent.
        if (aniParam.m_deltaHP <= int.MinValue)
        {
            Debug.LogError("伤害超过int的取值范围: 不显示伤害数字.........");
            return;
        }    

        ZUIText text = null;
        // Scans for the first inactive label, so labels are reused in list order.
        for (int i = 0; i < m_txtList.Count; i++)
        {
            if (!m_txtList[i].gameObject.activeSelf)
            {
                text = m_txtList[i];
                break;
            }
        }
        // All labels are busy: the pool grows by one, and that label stays in the list for later
        // reuse.
        if (text == null)
        {
            text = _InstantiateNum();
            m_txtList.Add(text);
        }
        text.gameObject.SetActive(true);

        // Sets a starting position; most cases below compute it again with their own offsets.
        text.rectTransform.anchoredPosition = WorldToScreenPoint(aniParam.m_postion);
        Vector3 target = aniParam.m_target;

        string result = string.Empty;  //获取数据
        // numberType 0 shows the plain decimal value with its sign. Other values go through the
        // font table, which drops the sign.
        if (aniParam.numberType == 0)
        {
            result = aniParam.m_deltaHP.ToString();
        }
        else
        {
            result = _GetNum(aniParam.m_deltaHP, aniParam.numberType);
        }
        // heartType 2 replaces the number entirely; types 1 and 3 add a one-character prefix.
        if (aniParam.heartType == 1)   // 治疗之心
        {
            result = "M" + result;
        }
        else if (aniParam.heartType == 2)   // 鼓舞之心
        {
            result = "N";   
        }
        else if (aniParam.heartType == 3)   //自动治疗
        {
            result = "L" + result;
        }
        text.text = result;

        // Resets alpha, since a reused label may still carry the zero alpha left by a previous
        // fade-out.
        text.color = Color.white;
        switch (aniParam.m_showType)
        {
            // Cases 11, 12, 13, 15 and 16 share one pattern. The label starts fully transparent at
            // the converted point and drifts 50 units up over 1.2 s. It fades in over the first
            // 0.2 s, and a timer at 0.6 s fades it out over 0.6 s. The fade-out therefore ends at
            // 1.2 s, together with the move, whose completion deactivates the label and returns it
            // to the pool.
            case 11:
                {
                    text.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    // Font type 1 digits, without sign.
                    text.text = _GetNum(aniParam.m_deltaHP, 1);

                    // Both offsets are 0 here, so the position equals the converted point
                    // whichever branch runs.
                    int yDis = 0;
                    int xDis = 0;
                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    if (xDis + yDis < 12)
                    {
                        pos.x = pos.x + xDis;
                    }
                    else
                    {
                        pos.x = pos.x - xDis;
                    }
                    pos.y = pos.y + yDis;

                    text.rectTransform.anchoredPosition = pos;
                    // The target comes from the anchored position just set, so the rise is
                    // measured from where the label actually starts.
                    target = text.rectTransform.anchoredPosition;
                    target.y = target.y + 50;
                    text.alignment = TextAnchor.MiddleCenter;
                    // White with alpha 0, so the DOFade below fades the label in from invisible.
                    Vector4 textColor = new Vector4(1.0f, 1.0f, 1.0f, 0);
                    text.color = textColor;

                    Graphic graphic = text.GetComponent<Graphic>();
                    text.transform.DOLocalMove(target, 1.2f).OnComplete(delegate ()
                    {
                        text.gameObject.SetActive(false);
                    });
                    Tweener tweener = text.DOFade(1.0f, 0.2f) ;
                    tweener.OnComplete(delegate
                    {

                    }
                    );

                    CTimerManager.GetInstance().AddDelay(0.6f, this, delegate(IParam param)
                        {
                            text.DOFade(0, 0.6f);
                            
                        }, null);
                }
                break;
            // 加血: 数字 
            case 12:
                {
                    text.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    // Digits use font type 5, after a fixed prefix.
                    text.text = "Mzz" + _GetNum(aniParam.m_deltaHP, 5);

                    int yDis = 0;
                    int xDis = 0;
                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    if (xDis + yDis < 12)
                    {
                        pos.x = pos.x + xDis;
                    }
                    else
                    {
                        pos.x = pos.x - xDis;
                    }
                    pos.y = pos.y + yDis;

                    text.rectTransform.anchoredPosition = pos;
                    target = text.rectTransform.anchoredPosition;
                    target.y = target.y + 50;
                    text.alignment = TextAnchor.MiddleCenter;
                    Vector4 textColor = new Vector4(1.0f, 1.0f, 1.0f, 0);
                    text.color = textColor;

                    Graphic graphic = text.GetComponent<Graphic>();
					graphic.rectTransform.DOLocalMove(target, 1.2f).OnComplete(delegate ()
                    {
                        text.gameObject.SetActive(false);
                    });
					Tweener tweener = text.DOFade(1.0f, 0.2f);
                    tweener.OnComplete(delegate
                    {

                    }
                    );

                    CTimerManager.GetInstance().AddDelay(0.6f, this, delegate(IParam param)
                    {
                        text.DOFade(0, 0.6f);

                    }, null);
                }
                break;
            // 加血：自动治疗
            case 13:
                {
                    text.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    // The raw value is appended with default int formatting, so a negative value
                    // keeps its minus sign here, unlike the _GetNum cases.
                    text.text = "Lzzzzz" + aniParam.m_deltaHP;

                    int yDis = 0;
                    int xDis = 0;
                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    if (xDis + yDis < 12)
                    {
                        pos.x = pos.x + xDis;
                    }
                    else
                    {
                        pos.x = pos.x - xDis;
                    }
                    pos.y = pos.y + yDis;

                    text.rectTransform.anchoredPosition = pos;
                    target = text.rectTransform.anchoredPosition;
                    target.y = target.y + 50;
                    text.alignment = TextAnchor.MiddleCenter;
                    Vector4 textColor = new Vector4(1.0f, 1.0f, 1.0f, 0);
                    text.color = textColor;

                    Graphic graphic = text.GetComponent<Graphic>();
					graphic.rectTransform.DOLocalMove(target, 1.2f).OnComplete(delegate ()
                    {
                        text.gameObject.SetActive(false);
                    });
					Tweener tweener = text.DOFade(1.0f, 0.2f);
                    tweener.OnComplete(delegate
                    {

                    }
                    );

                    CTimerManager.GetInstance().AddDelay(0.6f, this, delegate(IParam param)
                    {
                        text.DOFade(0, 0.6f);

                    }, null);
                }
                break;
            // 鼓舞之心 ： N
            case 14:
                {
                    // Case 14 shows a fixed "N" from 0.4 world units above the given point. It
                    // shrinks from 0.8 to 1.0 over 0.2 s, and from 0.375 s rises 24 units over
                    // 0.49 s. A fade from 0.625 s over 0.21 s ends at 0.835 s, just before the
                    // move completes at 0.865 s and deactivates the label.
                    text.text = "N";
                    text.color = Color.white;
                    text.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

                    int yDis = 0;
                    int xDis = 0;
                    // Raises the world point before projecting, so the label appears above the
                    // target rather than at it.
                    aniParam.m_postion.y += 0.4f;
                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    if (xDis + yDis < 12)
                    {
                        pos.x = pos.x + xDis;
                    }
                    else
                    {
                        pos.x = pos.x - xDis;
                    }
                    pos.y = pos.y + yDis;

                    text.rectTransform.anchoredPosition = pos;

                    // Only y is animated below (DOLocalMoveY), so the x of this target is not
                    // used.
                    Vector3 screen_target = pos;
                    screen_target.y += 24;

                    text.alignment = TextAnchor.MiddleCenter;
                    if (text == null) return;
                    Tweener tweenerScale = text.transform.DOScale(1.0f, 0.2f).OnComplete(()=>
                    {

                    });

                    CTimerManager.GetInstance().AddDelay(0.375f, this, delegate (IParam param)
                    {
                        text.transform.DOLocalMoveY(screen_target.y, 0.49f).OnComplete(()=>
                        {
                            text.gameObject.SetActive(false);
                        });

                    }, null);

                    CTimerManager.GetInstance().AddDelay(0.625f, this, delegate (IParam param)
                    {
                        Graphic graphic = text.GetComponent<Graphic>();
                        text.DOFade(0f, 0.21f);
                        
                    }, null);
                }
                break;
            case 15:
                {
                    text.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    // Same pattern as case 11, with font type 4 digits at scale 0.8.
                    text.text = _GetNum(aniParam.m_deltaHP, 4);

                    int yDis = 0;
                    int xDis = 0;
                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    if (xDis + yDis < 12)
                    {
                        pos.x = pos.x + xDis;
                    }
                    else
                    {
                        pos.x = pos.x - xDis;
                    }
                    pos.y = pos.y + yDis;

                    text.rectTransform.anchoredPosition = pos;
                   
                    target = text.rectTransform.anchoredPosition;
                    target.y = target.y + 50;
                    text.alignment = TextAnchor.MiddleCenter;
                    Vector4 textColor = new Vector4(1.0f, 1.0f, 1.0f, 0);
                    text.color = textColor;

                    Graphic graphic = text.GetComponent<Graphic>();
					graphic.rectTransform.DOLocalMove(target, 1.2f).OnComplete(delegate ()
                    {
                        text.gameObject.SetActive(false);
                    });
					Tweener tweener = text.DOFade(1.0f, 0.2f);
                    tweener.OnComplete(delegate
                    {

                    }
                    );

                    CTimerManager.GetInstance().AddDelay(0.6f, this, delegate(IParam param)
                    {
                        text.DOFade(0, 0.6f);

                    }, null);
                }
                break;
            // 数字上升
            case 16:
                {
                    text.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    // Same pattern as case 11, with font type 3 digits.
                    text.text = _GetNum(aniParam.m_deltaHP, 3);

                    int yDis = 0;
                    int xDis = 0;
                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    if (xDis + yDis < 12)
                    {
                        pos.x = pos.x + xDis;
                    }
                    else
                    {
                        pos.x = pos.x - xDis;
                    }
                    pos.y = pos.y + yDis;

                    text.rectTransform.anchoredPosition = pos;
                    target = text.rectTransform.anchoredPosition;
                    target.y = target.y + 50;
                    text.alignment = TextAnchor.MiddleCenter;
                    // 255/255 is integer division and equals 1, so this is the same white with
                    // alpha 0 as in the other cases.
                    Vector4 textColor = new Vector4(255/255, 255/255, 255/255, 0);
                    text.color = textColor;

                    Graphic graphic = text.GetComponent<Graphic>();
					graphic.rectTransform.DOLocalMove(target, 1.2f).OnComplete(delegate ()
                    {
                        text.gameObject.SetActive(false);
                    });
					Tweener tweener = text.DOFade(1.0f, 0.2f);
                    tweener.OnComplete(delegate
                    {

                    }
                    );

                    CTimerManager.GetInstance().AddDelay(0.6f, this, delegate(IParam param)
                    {
                        text.DOFade(0, 0.6f);

                    }, null);
                }
                break;
            // 数字弹出
            case 21:
                {
                    // Case 21 pops a large number out to one side. The label starts at scale 1.88
                    // and shrinks to 1.0 over 0.125 s with a bounce ease. From 0.25 s it moves 22
                    // units up over 0.46 s, ending at 0.71 s. A fade from 0.54 s over 0.17 s also
                    // ends at 0.71 s, so the label is invisible when the move deactivates it.
                    text.text = _GetNum(aniParam.m_deltaHP, 2);
                    text.color = Color.white;
                    text.transform.localScale = new Vector3(1.88f, 1.88f, 1.88f);

                    aniParam.m_postion.y += 0.4f;

                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    // Random.Range with int arguments excludes the upper bound, so each jitter is
                    // 0 to 19 units.
                    int randomY = UnityEngine.Random.Range(0,20);
                    int randomX = UnityEngine.Random.Range(0,20);
                    int showDir = aniParam.m_showDir;

                    // m_showDir sets the side of the horizontal offset. For showDir -1, randomX 5
                    // and randomY 12, the label sits 75 units left of and 12 units above the
                    // converted point. Vertical jitter is always upward.
                    pos.x += showDir * 70;
                    pos.y += randomY;
                    pos.x += showDir * randomX;

                    text.rectTransform.anchoredPosition= pos;

                    Vector3 screen_target = pos;
                    screen_target.y += 22;
                        
                    text.alignment = TextAnchor.MiddleCenter;
                    if (text == null) return;
                    Tweener tweenerScale = text.transform.DOScale(1.0f, 0.125f).OnComplete(()=>
                    {

                    })
                        .SetEase(Ease.InOutBounce);

                    CTimerManager.GetInstance().AddDelay(0.25f, this, delegate (IParam param)
                    {
                        text.transform.DOLocalMove(screen_target, 0.46f).OnComplete(()=>
                        {
                            text.gameObject.SetActive(false);
                        });
                    }, null);

                    CTimerManager.GetInstance().AddDelay(0.54f, this, delegate (IParam param)
                    {
                        text.DOFade(0f, 0.17f);

                    }, null);
                }
                break;
            // 数字弹出：暴击
            case 22:
                {          
                    // Case 22 starts at scale 0.64 and grows to 1.0 over 0.35 s with a bounce
                    // ease, while sliding a further 70 units toward showDir over 0.225 s. From
                    // 0.72 s it rises 22 units over 0.375 s, ending at 1.095 s. A fade from 0.925
                    // s over 0.17 s ends at the same moment.
                    text.text = "Mzz" +_GetNum(aniParam.m_deltaHP, 5);
                    text.color = Color.white;
                    text.transform.localScale = new Vector3(0.64f, 0.64f, 0.64f);

                    aniParam.m_postion.y += 0.4f;

                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    int randomY = UnityEngine.Random.Range(0,20);
                    int randomX = UnityEngine.Random.Range(0,20);
                    int showDir = aniParam.m_showDir;

                    pos.x += showDir * 70;
                    pos.y += randomY;
                    pos.x += showDir * randomX;

                    text.rectTransform.anchoredPosition= pos;

                    Vector3 screen_target = pos;
                    screen_target.x += showDir * 70;
                    screen_target.y += 22;

                    text.alignment = TextAnchor.MiddleCenter;
                    if (text == null) return;
                    Tweener tweenerScale = text.transform.DOScale(1.0f, 0.35f).OnComplete(()=>
                    {

                    })
                        .SetEase(Ease.InOutBounce);

                    // Only x moves now; the y rise is started later by the timer so the label
                    // holds its height while the scale bounce plays.
                    text.transform.DOLocalMoveX(screen_target.x, 0.225f);

                    CTimerManager.GetInstance().AddDelay(0.72f, this, delegate (IParam param)
                    {
                        text.transform.DOLocalMoveY(screen_target.y, 0.375f).OnComplete(()=>
                        {
                            text.gameObject.SetActive(false);
                        });

                    }, null);

                    CTimerManager.GetInstance().AddDelay(0.925f, this, delegate (IParam param)
                    {
                        text.DOFade(0f, 0.17f);

                    }, null);
                }
                break;
            // 数字弹出：暴击
            case 23:
                {          
                    // Case 23 shows the raw signed value after a fixed prefix. It slides 95 units
                    // sideways in 0.125 s, and from 0.62 s rises 35 units over 0.375 s. The fade
                    // from 0.825 s over 0.17 s ends with the move at 0.995 s.
                    text.text = "Lzzzzz" +  aniParam.m_deltaHP;
                    text.color = Color.white;
                    text.transform.localScale = new Vector3(0.64f, 0.64f, 0.64f);

                    aniParam.m_postion.y += 0.4f;

                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    int randomY = UnityEngine.Random.Range(0,20);
                    int randomX = UnityEngine.Random.Range(0,20);
                    int showDir = aniParam.m_showDir;

                    pos.x += showDir * 70;
                    pos.y += randomY;
                    pos.x += showDir * randomX;

                    text.rectTransform.anchoredPosition= pos;

                    Vector3 screen_target = pos;
                    screen_target.x += showDir * 95;
                    screen_target.y += 35;

                    text.alignment = TextAnchor.MiddleCenter;
                    if (text == null) return;
                    Tweener tweenerScale = text.transform.DOScale(1.0f, 0.125f).OnComplete(()=>
                    {

                    })
                        .SetEase(Ease.InOutBounce);

                    text.transform.DOLocalMoveX(screen_target.x, 0.125f);

                    CTimerManager.GetInstance().AddDelay(0.62f, this, delegate (IParam param)
                    {
                        text.transform.DOLocalMoveY(screen_target.y, 0.375f).OnComplete(()=>
                        {
                            text.gameObject.SetActive(false);
                        });

                    }, null);

                    CTimerManager.GetInstance().AddDelay(0.825f, this, delegate (IParam param)
                    {
                        text.DOFade(0f, 0.17f);

                    }, null);
                }
                break;
            // 蚩尤之目:N
            case 24:
                {
                    // Case 24 follows case 14's timing but starts at scale 1.5, uses a bounce ease
                    // and adds the same side offset and random jitter as case 21.
                    text.text = "N";
                    text.color = Color.white;
                    text.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

                    aniParam.m_postion.y += 0.4f;
                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    int randomY = UnityEngine.Random.Range(0,20);
                    int randomX = UnityEngine.Random.Range(0,20);
                    int showDir = aniParam.m_showDir;

                    pos.x += showDir * 70;
                    pos.y += randomY;
                    pos.x += showDir * randomX;

                    text.rectTransform.anchoredPosition = pos;

                    Vector3 screen_target = pos;
                    screen_target.y += 24;

                    text.alignment = TextAnchor.MiddleCenter;
                    if (text == null) return;
                    Tweener tweenerScale = text.transform.DOScale(1.0f, 0.2f).OnComplete(()=>
                    {

                    })
                    .SetEase(Ease.InOutBounce);

                    CTimerManager.GetInstance().AddDelay(0.375f, this, delegate (IParam param)
                        {
                            text.transform.DOLocalMoveY(screen_target.y, 0.49f).OnComplete(()=>
                            {
						        text.gameObject.SetActive(false);
						    });

                        }, null);

                    CTimerManager.GetInstance().AddDelay(0.625f, this, delegate (IParam param)
                    {
				        Graphic graphic = text.GetComponent<Graphic>();
                        text.DOFade(0f, 0.21f);
                        
                    }, null);
                }
                break;
            // 数字弹出：暴击
            case 25:
                {
                    // Case 25 follows case 14's timing with font type 4 digits at scale 1.5,
                    // placed 0.4 world units up with no side offset or jitter.
                    text.text =  _GetNum(aniParam.m_deltaHP, 4);
                    text.color = Color.white;
                    text.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

                    aniParam.m_postion.y += 0.4f;

                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);

                    text.rectTransform.anchoredPosition= pos;

                    Vector3 screen_target = pos;
                    screen_target.y += 24;

                    text.alignment = TextAnchor.MiddleCenter;
                    if (text == null) return;
                    Tweener tweenerScale = text.transform.DOScale(1.0f, 0.2f).OnComplete(()=>
                    {

                    });

                    CTimerManager.GetInstance().AddDelay(0.375f, this, delegate (IParam param)
                    {
                        text.transform.DOLocalMoveY(screen_target.y, 0.49f).OnComplete(()=>
                        {
						    text.gameObject.SetActive(false);
						});
                    }, null);

                    CTimerManager.GetInstance().AddDelay(0.625f, this, delegate (IParam param)
                    {
                        text.DOFade(0f, 0.21f);
                        
                    }, null);
                }
                break;
            //暴击
            case 26:
                {
                    // Case 26 starts tiny, at scale 0.32, and grows to 1.0 in 0.25 s while
                    // following a three-step path. It moves to screen_target by 0.25 s, shifts x
                    // to screen_target2 by 0.5 s, then moves to screen_target3 by 0.88 s while
                    // fading out. For showDir 1 the end point is 50 units right of and 20 units
                    // above the start.
                    text.text = _GetNum(aniParam.m_deltaHP, 3);
                    text.color = Color.white;
                    text.transform.localScale = new Vector3(0.32f, 0.32f, 0.32f);

                    aniParam.m_postion.y += 0.4f;

                    Vector3 pos = WorldToScreenPoint(aniParam.m_postion);
                    int randomY = UnityEngine.Random.Range(0,20);
                    int randomX = UnityEngine.Random.Range(0,20);
                    int showDir = aniParam.m_showDir;

                    // Uses a 40-unit side offset, smaller than the 70 used by the other pop-out
                    // cases.
                    pos.x += showDir * 40;
                    pos.y += randomY;
                    pos.x += showDir * randomX;

                    text.rectTransform.anchoredPosition= pos;

                    Vector3 screen_target = pos;
                    screen_target.x += showDir * 20;
                    screen_target.y += 30;//向上

                    // Each step's target is built from the previous one, so the offsets add up
                    // along the path.
                    Vector3 screen_target2 = screen_target;
                    screen_target2.x += showDir * 10;

                    Vector3 screen_target3 = screen_target2;
                    screen_target3.x += showDir * 20;
                    screen_target3.y -= 10;

                    text.alignment = TextAnchor.MiddleCenter;
                    // 数字动画
                    if (text == null) return;
                    Graphic graphic = text.GetComponent<Graphic>();
                    Tweener tweenerScale = text.transform.DOScale(1.0f, 0.25f).OnComplete(()=>
                    {
                    });

                    text.transform.DOLocalMove(screen_target, 0.25f);

                    // Starts exactly when the first 0.25 s move ends, so the two moves on the same
                    // transform do not overlap.
                    CTimerManager.GetInstance().AddDelay(0.25f, this, delegate (IParam param)
                    {
                        text.transform.DOLocalMoveX(screen_target2.x, 0.25f);
                    }, null);

                    // Move and fade both last 0.38 s, so the label reaches zero alpha as the move
                    // deactivates it.
                    CTimerManager.GetInstance().AddDelay(0.5f, this, delegate (IParam param)
                    {
                        text.transform.DOLocalMove(screen_target3, 0.38f).OnComplete(()=>
                        {
                            text.gameObject.SetActive(false);
                        });
                        text.DOFade(0.0f, 0.38f);
                    }, null);
                }
                break;
        }
    }

    // int2str
    string _GetNum(int num, int type)
    {
        string result = string.Empty;
        // The sign is dropped, since the tables only hold the ten digits.
        if (num < 0)  // 以防万一
        {
            num = System.Math.Abs(num);
        }
        char[] array = num.ToString().ToCharArray();
        for (int i = 0; i < array.Length; i++)
        {
            // Each char from ToString is a single decimal digit, so int.Parse yields an index from
            // 0 to 9.
            result += m_numTypeMap[(EFontNumType)type][int.Parse(array[i].ToString())];
        }

        return result;
    }

    #endregion

    /// <summary>
    /// Stops this component's timers and transform tweens, then empties the pool and the static
    /// instance. Labels already created are not destroyed here. A later ShowNum on this component
    /// would start filling an empty list with fresh clones of the template.
    /// </summary>
    public void Clear()
    {
        // Timers in ShowNum are registered with this component as owner, the same key passed here.
        CTimerManager.GetInstance().RemoveObj(this);//移除自己的时候,清除所有延迟方法事件
        for (int i = 0; i < m_txtList.Count; i++)
        {
            // Kills tweens whose target is the label's transform, so no pending move completion
            // deactivates a label after the pool is cleared.
            m_txtList[i].transform.DOKill();
        }
        m_txtList.Clear();
        m_instance = null;
    }
    /// <summary>
    /// Returns null until Awake runs and again after Clear.
    /// </summary>
    public static NumberAniWnd GetInstance()
    {
        return m_instance;
    }
}
