/*
 * iOS hooks with no platform logic here: speech authorization and ad loading do nothing,
 * authorization reports false, and the IDFA is "Default".
 */
using UnityEngine;
using UnityEngine.UI;
public class IOSExtend
{
    public static void applySpeakAuth()
    {
    }

    /// <summary>
    /// 用户是否授权可访问doc目录
    /// </summary>
    /// <returns></returns>
    public static bool IOSHasUserAuthorization()
    {
        return false;
    }

    public static void LoadGoogleAds()
    {
    }

    public static string GetIosIDFA()
    {
        return "Default";
    }
}
