/*
 * Single C# entry point into a Lua table named "LuaBrigde". Each wrapper looks up its Lua function
 * by name once, keeps it in m_funcCache, and calls it through BeginPCall, Push for each argument
 * in order, PCall, an optional result read, then EndPCall. The class also tracks the id of a fake
 * loading window so IsLoading can report whether one is open. GetInstance builds the bridge on
 * first use, so the Lua state must already hold the table by then.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
using Tower;

namespace Tower
{
    public class LuaBrigde
    {
        /// <summary>
        /// Lua table fetched once in the constructor; every function lookup goes through it.
        /// </summary>
        LuaTable luaTable;
        /// <summary>
        /// Lua function name to function handle; filled on each name's first call and emptied by
        /// ClearCache.
        /// </summary>
        Dictionary<string, LuaFunction> m_funcCache;
        private static LuaBrigde m_instance;

        /// <summary>
        /// Lua name used by OpenWindow, which calls the Lua function "OpenWindow1", while the C#
        /// OpenWindow1 and OpenWindowSync call the Lua function "OpenWindow".
        /// </summary>
        string m_openWindowFuncName = "OpenWindow1";
        /// <summary>
        /// Sentinel double.MinValue means no fake loading window is open.
        /// </summary>
        double loadWndId = double.MinValue;
        string m_closeWinFuncName = "CloseWindow";

        private LuaBrigde()
        {
            m_funcCache = new Dictionary<string, LuaFunction>();
            // Needs GameLauncher.Singleton and its Lua state to exist when GetInstance first runs.
            luaTable = GameLauncher.Singleton.GetLuaState().GetTable("LuaBrigde");
        }

        /// <summary>
        /// Generic no-result call; it uses the same name cache, so any Lua function on the table
        /// can be reached by name.
        /// </summary>
        public void CallLua(string funcName, params object[] param)
        {
            if (!m_funcCache.ContainsKey(funcName))
            {
                m_funcCache.Add(funcName, luaTable.GetLuaFunction(funcName));
            }
            uLuaTools.NoGCVoidLuaFuncCall(m_funcCache[funcName], param);
        }

        public T CallLua<T>(string funcName, params object[] param)
        {
            if (!m_funcCache.ContainsKey(funcName))
            {
                m_funcCache.Add(funcName, luaTable.GetLuaFunction(funcName));
            }
            // Same as CallLua but returns the Lua result converted to T by uLuaTools.
            return uLuaTools.NoGCLuaFuncCall<T>(m_funcCache[funcName], param);
        }

        public void ShowOneButtonTips(string str)
        {
            if (!m_funcCache.ContainsKey("ShowOneButtonTips"))
            {
                m_funcCache.Add("ShowOneButtonTips", luaTable.GetLuaFunction("ShowOneButtonTips"));
            }
            LuaFunction func = m_funcCache["ShowOneButtonTips"];
            // Arguments must be pushed between BeginPCall and PCall, in the order the Lua function
            // takes them.
            func.BeginPCall();
            func.Push(str);
            func.PCall();
            func.EndPCall();
        }      

        public double OpenWindow(string script, string prefab, IParam param = null)
        {
            if (!m_funcCache.ContainsKey(m_openWindowFuncName))
            {
                m_funcCache.Add(m_openWindowFuncName, luaTable.GetLuaFunction(m_openWindowFuncName));
            }
            LuaFunction func = m_funcCache[m_openWindowFuncName];
            func.BeginPCall();
            func.Push(script);
            func.Push(prefab);
            func.Push(false);
            // param goes to Lua as one value, whereas OpenWindow1 spreads a params array with
            // PushArgs.
            func.Push(param);
            func.PCall();
            // The window id must be read before EndPCall ends the call.
            double wndid = func.CheckNumber();
            func.EndPCall();
            return wndid;
        }

        public double OpenWindow1(string script, string prefab, params object[] param)
        {
            if (!m_funcCache.ContainsKey("OpenWindow"))
            {
                m_funcCache.Add("OpenWindow", luaTable.GetLuaFunction("OpenWindow"));
            }
            LuaFunction func = m_funcCache["OpenWindow"];
            func.BeginPCall();
            func.Push(script);
            func.Push(prefab);
            func.Push(false);
            func.PushArgs(param);
            func.PCall();
            double wndid = func.CheckNumber();
            func.EndPCall();
            return wndid;
        }

        public double OpenWindowSync(string script, string prefab, params object[] param)
        {
            if (!m_funcCache.ContainsKey("OpenWindow"))
            {
                m_funcCache.Add("OpenWindow", luaTable.GetLuaFunction("OpenWindow"));
            }
            LuaFunction func = m_funcCache["OpenWindow"];
            func.BeginPCall();
            func.Push(script);
            func.Push(prefab);
            // The only difference from OpenWindow1 is pushing true instead of false as the third
            // argument.
            func.Push(true);
            func.PushArgs(param);
            func.PCall();
            double wndid = func.CheckNumber();
            func.EndPCall();
            return wndid;
        }

        /// <summary>
        /// Pushes id, cache flag, error-check flag and cacheTime in that order; defaults send
        /// false, true and 100.
        /// </summary>
        public void CloseWindw(double id, bool cache = false, bool checkErr = true, int cacheTime = 100)
        {
            if (!m_funcCache.ContainsKey(m_closeWinFuncName))
            {
                m_funcCache.Add(m_closeWinFuncName, luaTable.GetLuaFunction(m_closeWinFuncName));
            }
            LuaFunction func = m_funcCache[m_closeWinFuncName];
            func.BeginPCall();
            func.Push(id);
            func.Push(cache);
            func.Push(checkErr);
            func.Push(cacheTime);
            func.PCall();
            func.EndPCall();
        }
        
        public void OpenButtonTips(int type)
        {
            if (!m_funcCache.ContainsKey("OpenButtonTips"))
            {
                m_funcCache.Add("OpenButtonTips", luaTable.GetLuaFunction("OpenButtonTips"));
            }
            LuaFunction func = m_funcCache["OpenButtonTips"];
            func.BeginPCall();
            func.Push(type);
            func.PCall();
            func.EndPCall();
        }

        public void ShowTip(int type, string content)
        {
            if (!m_funcCache.ContainsKey("ShowTip"))
            {
                m_funcCache.Add("ShowTip", luaTable.GetLuaFunction("ShowTip"));
            }
            LuaFunction func = m_funcCache["ShowTip"];
            func.BeginPCall();
            func.Push(type);
            func.Push(content);
            func.PCall();
            func.EndPCall();
        }

        public void ShowTip1(int type, int id, int content)
        {
            if (!m_funcCache.ContainsKey("ShowTip1"))
            {
                m_funcCache.Add("ShowTip1", luaTable.GetLuaFunction("ShowTip1"));
            }
            LuaFunction func = m_funcCache["ShowTip1"];
            func.BeginPCall();
            func.Push(type);
            func.Push(id);
            func.Push(content);
            func.PCall();
            func.EndPCall();
        }



        public void ReqAddEnemy(string roleId)
        {
            if (!m_funcCache.ContainsKey("ReqAddEnemy"))
            {
                m_funcCache.Add("ReqAddEnemy", luaTable.GetLuaFunction("ReqAddEnemy"));
            }
            LuaFunction func = m_funcCache["ReqAddEnemy"];
            func.BeginPCall();
            func.Push(roleId);
            func.PCall();
            func.EndPCall();
        }

        public bool IsEnemy(string roleId)
        {
            if (!m_funcCache.ContainsKey("IsEnemy"))
            {
                m_funcCache.Add("IsEnemy", luaTable.GetLuaFunction("IsEnemy"));
            }
            LuaFunction func = m_funcCache["IsEnemy"];
            func.BeginPCall();
            func.Push(roleId);
            func.PCall();
            bool isEnemy;
            // try/finally makes EndPCall run even if CheckBoolean throws on a non-boolean result.
            try
            {
                isEnemy = func.CheckBoolean();
            }
            finally
            {
                func.EndPCall();
            }
            return isEnemy;
        }

        public void OpenGivingWnd(string roleId, string roleName)
        {
            if (!m_funcCache.ContainsKey("OpenGivingWnd"))
            {
                m_funcCache.Add("OpenGivingWnd", luaTable.GetLuaFunction("OpenGivingWnd"));
            }
            LuaFunction func = m_funcCache["OpenGivingWnd"];
            func.BeginPCall();
            func.Push(roleId);
            func.Push(roleName);
            func.PCall();
            func.EndPCall();
        }

        public void ReqApplyJoin(string id)
        {
            if (!m_funcCache.ContainsKey("ReqApplyJoin"))
            {
                m_funcCache.Add("ReqApplyJoin", luaTable.GetLuaFunction("ReqApplyJoin"));
            }
            LuaFunction func = m_funcCache["ReqApplyJoin"];
            func.BeginPCall();
            func.Push(id);
            func.PCall();
            func.EndPCall();
        }

        public void YaoqingJoinGuild(string roleId)
        {
            if (!m_funcCache.ContainsKey("YaoqingJoinGuild"))
            {
                m_funcCache.Add("YaoqingJoinGuild", luaTable.GetLuaFunction("YaoqingJoinGuild"));
            }
            LuaFunction func = m_funcCache["YaoqingJoinGuild"];
            func.BeginPCall();
            func.Push(roleId);
            func.PCall();
            func.EndPCall();
        }

        public void ReqBuyItem(int itemId, int num)
        {
            if (!m_funcCache.ContainsKey("ReqBuyItem"))
            {
                m_funcCache.Add("ReqBuyItem", luaTable.GetLuaFunction("ReqBuyItem"));
            }
            LuaFunction func = m_funcCache["ReqBuyItem"];
            func.BeginPCall();
            func.Push(itemId);
            func.Push(num);
            func.PCall();
            func.EndPCall();
        }

        public bool IsManualMountDown()
        {
            if (!m_funcCache.ContainsKey("IsManualMountDown"))
            {
                m_funcCache.Add("IsManualMountDown", luaTable.GetLuaFunction("IsManualMountDown"));
            }
            LuaFunction func = m_funcCache["IsManualMountDown"];
            func.BeginPCall();
            func.PCall();
            bool result;
            try
            {
                result = func.CheckBoolean();
            }
            finally
            {
                func.EndPCall();
            }
            return result;
        }

        public double GetShopPrice(int itemId)
        {
            if(!m_funcCache.ContainsKey("GetShopPrice"))
            {
                m_funcCache.Add("GetShopPrice", luaTable.GetLuaFunction("GetShopPrice"));
            }
            LuaFunction func = m_funcCache["GetShopPrice"];
            func.BeginPCall();
            func.Push(itemId);
            func.PCall();
            double result = func.CheckNumber();
            func.EndPCall();
            return result;
        }

        public void OpenBubbleWnd(IParam param, float time)
        {
            if(!m_funcCache.ContainsKey("OpenBubbleWnd"))
            {
                m_funcCache.Add("OpenBubbleWnd", luaTable.GetLuaFunction("OpenBubbleWnd"));
            }
            LuaFunction func = m_funcCache["OpenBubbleWnd"];
            func.BeginPCall();
            func.Push(param);
            func.Push(time);
            func.PCall();
            func.EndPCall();
        }

        public void ShowFakeLoading()
        {
            // Stores the returned window id, which makes IsLoading true until CloseFakeLoading.
            loadWndId = OpenWindowSync("Loading/WndFakeLoading", "wnd_loadingScreen");
        }
        public void CloseFakeLoading()
        {
            if (!m_funcCache.ContainsKey("CallWindowFunc"))
            {
                m_funcCache.Add("CallWindowFunc", luaTable.GetLuaFunction("CallWindowFunc"));
            }
            LuaFunction func = m_funcCache["CallWindowFunc"];
            func.BeginPCall();
            // Asks the stored window to run its "TryClose" function; if no fake loading window was
            // opened, the sentinel value is sent instead.
            func.Push(loadWndId);
            func.Push("TryClose");
            func.PCall();
            func.EndPCall();
            // Resetting to the sentinel makes IsLoading false again.
            loadWndId = double.MinValue;
        }
        public void OpenSpecifiedWindow(int id)
        {
            if (!m_funcCache.ContainsKey("OpenSpecifiedWindow"))
            {
                m_funcCache.Add("OpenSpecifiedWindow", luaTable.GetLuaFunction("OpenSpecifiedWindow"));
            }
            LuaFunction func = m_funcCache["OpenSpecifiedWindow"];
            func.BeginPCall();
            func.Push(id);
            func.PCall();
            func.EndPCall();
        }

        public void ToggleAllUI(bool isTrue)
        {
            if (!m_funcCache.ContainsKey("ToggleAllUI"))
            {
                m_funcCache.Add("ToggleAllUI", luaTable.GetLuaFunction("ToggleAllUI"));
            }
            LuaFunction func = m_funcCache["ToggleAllUI"];
            func.BeginPCall();
            func.Push(isTrue);
            func.PCall();
            func.EndPCall();
        }

        public bool IsLoading()
        {
            return loadWndId != double.MinValue;
        }

        public void LookOtherPlayer(string roleId, int idx)
        {
            if (!m_funcCache.ContainsKey("LookOtherPlayer"))
            {
                m_funcCache.Add("LookOtherPlayer", luaTable.GetLuaFunction("LookOtherPlayer"));
            }
            LuaFunction func = m_funcCache["LookOtherPlayer"];
            func.BeginPCall();
            func.Push(roleId);
            func.Push(idx);
            func.PCall();
            func.EndPCall();
        }

        /// <summary>
        /// Disposes every cached Lua function handle and empties the cache; later calls fetch fresh
        /// handles from luaTable.
        /// </summary>
        public void ClearCache()
        {
            Dictionary<string, LuaFunction>.Enumerator enumerator = m_funcCache.GetEnumerator();
            while (enumerator.MoveNext())
            {
                enumerator.Current.Value.Dispose();
            }
            enumerator.Dispose();
            m_funcCache.Clear();
        }

        /// <summary>
        /// Created on first call and kept for the life of the program.
        /// </summary>
        public static LuaBrigde GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new LuaBrigde();
            }
            return m_instance;
        }

        public bool HasTeam()
        {
            if (!m_funcCache.ContainsKey("HasTeam"))
            {
                m_funcCache.Add("HasTeam", luaTable.GetLuaFunction("HasTeam"));
            }
            LuaFunction func = m_funcCache["HasTeam"];
            func.BeginPCall();
            func.PCall();
            bool flag;
            try
            {
                flag = func.CheckBoolean();
            }
            finally
            {
                func.EndPCall();
            }
            return flag;
        }
        public int GetTeamId()
        {
            if (!m_funcCache.ContainsKey("GetTeamId"))
            {
                m_funcCache.Add("GetTeamId", luaTable.GetLuaFunction("GetTeamId"));
            }
            LuaFunction func = m_funcCache["GetTeamId"];
            func.BeginPCall();
            func.PCall();
            // The Lua number is truncated toward zero, so 3.7 becomes 3.
            int result = (int)func.CheckNumber();
            func.EndPCall();
            return result;
        }


    }
}
