/*
 * Static entry points for Lua that forward room, location and cache calls to the shared
 * YoumeIMManager, converting an hour count into the seconds timestamp history deletion takes.
 */
using System;
using Tower;
using UnityEngine;
using YIMEngine;

public class YoumeIMToLuaTools
{
    public YoumeIMToLuaTools()
    { }

    //加入房间
    public static void IMJoinChatRoom(int type, string roomId)
    {
        YoumeIMManager.GetInstance().JoinChatRoom(type, roomId);
    }

    //离开房间
    public static void IMLeaveChatRoom(int type)
    {
        YoumeIMManager.GetInstance().LeaveChatRoom(type);
    }

    public static GeographyLocation GetMyLocation()
    {
        return YoumeIMManager.GetInstance().GetLocation();
    }

    public static void DeleteHistoryMessage(int type, int hours)
    {
        // Milliseconds minus hours times 3,600,000, then divided by 1000, e.g. 10,000,000 ms and 2
        // hours give 2800 seconds; a negative hours value makes Convert.ToUInt64 throw.
        long currentTime = TimeUtils.currentMilliseconds(false, false, false);
        if (currentTime > 0)
        {
            UInt64 deleteHours = System.Convert.ToUInt64(hours) * 3600 * 1000;
            UInt64 result = System.Convert.ToUInt64(currentTime);
            result = (result - deleteHours) / 1000;

            YoumeIMManager.GetInstance().DeleteHistoryMessage((ChatType)type, result);
        }
    }

    public static void ClearAudioCachePath()
    {
        YoumeIMManager.GetInstance().ClearAudioCachePath();
    }
}
