/// <summary>
/// Exposes UILayer to Lua as a read-only enum table, one getter per layer: the layer a
/// window opens on (WindowManager.Open).
/// </summary>
public class UILayerWrap
{
	/// <summary>
	/// BeginEnum and EndEnum bracket the enum table. Every member gets a getter and a null setter,
	/// so Lua can read UILayer.Popup but cannot assign to it.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UILayer));
		// Registration order has no effect on the values. Each name is bound to a getter that
		// pushes that member itself.
		L.RegVar("Effect", new LuaInterface.LuaCSFunction(get_Effect), null);
		L.RegVar("Hold", new LuaInterface.LuaCSFunction(get_Hold), null);
		L.RegVar("HUD", new LuaInterface.LuaCSFunction(get_HUD), null);
		L.RegVar("Popup", new LuaInterface.LuaCSFunction(get_Popup), null);
		L.RegVar("Guide", new LuaInterface.LuaCSFunction(get_Guide), null);
		L.RegVar("Loading", new LuaInterface.LuaCSFunction(get_Loading), null);
		L.RegVar("Notice", new LuaInterface.LuaCSFunction(get_Notice), null);
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Effect(System.IntPtr L)
	{
		// Each getter takes no arguments, pushes its UILayer member through ToLua.Push and reports
		// one result.
		LuaInterface.ToLua.Push(L, UILayer.Effect);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Hold(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UILayer.Hold);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HUD(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UILayer.HUD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Popup(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UILayer.Popup);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Guide(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UILayer.Guide);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Loading(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UILayer.Loading);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Notice(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UILayer.Notice);
		// The layout is the same as the other getters. A new layer has to be added both to the C#
		// enum and to this list before Lua can name it.
		return 1;
	}
}
