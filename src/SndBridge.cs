/*
 * Static pass-throughs to the CAudioManager singleton for background music, music, effects and
 * stopping a sound. Each int result is the manager's own return value, and StopSnd hands its id to
 * the manager's Stop.
 */
using UnityEngine;
using LuaInterface;
using System;
using Object = UnityEngine.Object;
using Tower;
public class SndBridge
{
    public static int PlayBGM(string name)
    {
        return CAudioManager.GetInstance().PlayBGM(name);
    }

    public static void StopBGM()
    {
        CAudioManager.GetInstance().StopBGM();
    }

    //新增一个播放音乐的方法
    public static int PlayMusic(string name)
    {
        return CAudioManager.GetInstance().PlayMusic(name);
    }

    public static int PlayEffect(string name, bool louder)
    {
        return CAudioManager.GetInstance().PlayEffect(name, null, louder);
    }

    public static void StopSnd(int id)
    {
        CAudioManager.GetInstance().Stop(id);
    }

}
