/*
 * Helpers for calling Lua functions from C#, creating folders and wiring debug triggers to Lua
 * callbacks.
 */
using System;
using System.IO;
using UnityEngine;
using LuaInterface;
using Debugger = LuaInterface.Debugger;

public class uLuaTools 
{
    [NoToLua]
    public static void NoGCVoidLuaFuncCall(LuaInterface.LuaFunction func, params System.Object[] param)
    {
        if (func == null)
        {
            return;
        }

        func.BeginPCall();
        func.PushArgs(param);
        func.PCall();
        func.EndPCall();
    }

    [NoToLua]
    public static T NoGCLuaFuncCall<T>(LuaInterface.LuaFunction func, params System.Object[] param)
    {
        if (func == null)
        {
            return default(T);
        }

        func.BeginPCall();
        func.PushArgs(param);

        func.PCall();
        T ret;
        try
        {
            ret = (T)func.CheckVariant();
        }
        finally
        {
            func.EndPCall();
        }

        return ret;
    }

    /// <summary>
    /// Errors from the existence check or from creation are logged through Debuger.Err rather than
    /// thrown.
    /// </summary>
    public static void CreateFolder(string path)
    {
        try
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        catch (Exception erro)
        {
            Debuger.Err(erro.Message, erro.StackTrace);
        }
    }

    /// <summary>
    /// Each firing of trigger calls func with obj as its only argument.
    /// </summary>
    public static void DebugerTrigger(string trigger, LuaFunction func, System.Object obj)
    {
        Debuger.AddTrigger(trigger, () => { func.BeginPCall(); func.Push(obj); func.PCall(); func.EndPCall(); });
    }


}
