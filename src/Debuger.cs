using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's logger. Log, Wrn and Err join their arguments with spaces and write them to the
/// Unity log while Enabled is set. OnSystemLog is hooked to Application.logMessageReceived and
/// passes errors and exceptions on to Report. AddTrigger keeps named debug actions (set from Lua).
/// </summary>
public class Debuger
{
    public static bool Enabled = true;

    private static Dictionary<string, Action> m_triggers = new Dictionary<string, Action>();

    //正在上报系统日志，防止上报时产生的日志再次进入
    [ThreadStatic]
    private static bool m_reporting;

    public static void Log(params object[] args)
    {
        if (!Enabled)
        {
            return;
        }
        Debug.Log(_Join(args));
    }

    public static void Wrn(params object[] args)
    {
        if (!Enabled)
        {
            return;
        }
        Debug.LogWarning(_Join(args));
    }

    public static void Err(params object[] args)
    {
        if (!Enabled)
        {
            return;
        }
        Debug.LogError(_Join(args));
    }

    /// <summary>
    /// Handler for Application.logMessageReceived: errors, asserts and exceptions go on to
    /// Report.ReportError with their stack trace. Plain logs and warnings are not reported.
    /// </summary>
    public static void OnSystemLog(string condition, string stackTrace, LogType type)
    {
        if (type != LogType.Error && type != LogType.Exception && type != LogType.Assert)
        {
            return;
        }
        if (m_reporting)
        {
            return;
        }
        m_reporting = true;
        try
        {
            Report.ReportError(string.IsNullOrEmpty(stackTrace) ? condition : condition + "\n" + stackTrace);
        }
        finally
        {
            m_reporting = false;
        }
    }

    /// <summary>
    /// Registers a named debug trigger; a second trigger with the same name replaces the first.
    /// </summary>
    public static void AddTrigger(string name, Action action)
    {
        if (string.IsNullOrEmpty(name) || action == null)
        {
            return;
        }
        lock (m_triggers)
        {
            m_triggers[name] = action;
        }
    }

    private static string _Join(object[] args)
    {
        if (args == null)
        {
            return "null";
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < args.Length; i++)
        {
            if (i > 0)
            {
                sb.Append(' ');
            }
            sb.Append(args[i] == null ? "null" : args[i].ToString());
        }
        return sb.ToString();
    }
}
