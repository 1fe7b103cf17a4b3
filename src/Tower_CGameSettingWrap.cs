/// <summary>
/// Exposes the game settings object to Lua scripts through ToLua. Register publishes one static
/// lookup, one instance method, a string conversion and seventeen properties of type Setting, each
/// backed by a static callback below. Lua calls each callback with a raw state pointer; the
/// callback reads its arguments from the Lua stack, forwards them to the C# object, pushes any
/// result and returns how many values it pushed. Getters read the object from stack slot 1, and
/// setters read the object from slot 1 and the new value from slot 2. C# exceptions are caught and
/// handed to toluaL_exception so they surface in Lua as errors.
/// </summary>
public class Tower_CGameSettingWrap
{
	/// <summary>
	/// Must run against the Lua state before any script uses the class, or Lua finds no such type.
	/// The registration calls must sit between BeginClass and EndClass so every name lands on this
	/// class's table.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table for CGameSetting with plain object as its base, so Lua sees no
		// inherited members beyond those registered here.
		L.BeginClass(typeof(Tower.CGameSetting), typeof(object), null);
		// GetInstance is registered as a plain function, so Lua should call it with dot syntax
		// (CGameSetting.GetInstance()). Colon syntax would pass an extra argument and fail the
		// zero-argument check in the callback.
		L.RegFunction("GetInstance", new LuaInterface.LuaCSFunction(GetInstance));
		L.RegFunction("Reset", new LuaInterface.LuaCSFunction(Reset));
		// Registering __tostring sets the Lua metamethod that tostring() and print use on a
		// CGameSetting userdata.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// Each RegVar pairs a getter and a setter under one name. Reading setting.SndMusicOn in
		// Lua runs get_SndMusicOn, and assigning to it runs set_SndMusicOn. The same pattern
		// repeats for all seventeen properties below.
		L.RegVar("SndMusicOn", new LuaInterface.LuaCSFunction(get_SndMusicOn), new LuaInterface.LuaCSFunction(set_SndMusicOn));
		L.RegVar("SndMusicVolume", new LuaInterface.LuaCSFunction(get_SndMusicVolume), new LuaInterface.LuaCSFunction(set_SndMusicVolume));
		L.RegVar("SndEffectOn", new LuaInterface.LuaCSFunction(get_SndEffectOn), new LuaInterface.LuaCSFunction(set_SndEffectOn));
		L.RegVar("SndEffectVolume", new LuaInterface.LuaCSFunction(get_SndEffectVolume), new LuaInterface.LuaCSFunction(set_SndEffectVolume));
		L.RegVar("AutoBuyBlood", new LuaInterface.LuaCSFunction(get_AutoBuyBlood), new LuaInterface.LuaCSFunction(set_AutoBuyBlood));
		L.RegVar("AutoUseBlood", new LuaInterface.LuaCSFunction(get_AutoUseBlood), new LuaInterface.LuaCSFunction(set_AutoUseBlood));
		L.RegVar("UseBigBlood", new LuaInterface.LuaCSFunction(get_UseBigBlood), new LuaInterface.LuaCSFunction(set_UseBigBlood));
		L.RegVar("UseBloodPercent", new LuaInterface.LuaCSFunction(get_UseBloodPercent), new LuaInterface.LuaCSFunction(set_UseBloodPercent));
		L.RegVar("AutoTransfer", new LuaInterface.LuaCSFunction(get_AutoTransfer), new LuaInterface.LuaCSFunction(set_AutoTransfer));
		L.RegVar("AutoTransferPercent", new LuaInterface.LuaCSFunction(get_AutoTransferPercent), new LuaInterface.LuaCSFunction(set_AutoTransferPercent));
		L.RegVar("AutoRevive", new LuaInterface.LuaCSFunction(get_AutoRevive), new LuaInterface.LuaCSFunction(set_AutoRevive));
		L.RegVar("AvoidBoss", new LuaInterface.LuaCSFunction(get_AvoidBoss), new LuaInterface.LuaCSFunction(set_AvoidBoss));
		L.RegVar("AutoPickUp", new LuaInterface.LuaCSFunction(get_AutoPickUp), new LuaInterface.LuaCSFunction(set_AutoPickUp));
		L.RegVar("WelcomeWndOn", new LuaInterface.LuaCSFunction(get_WelcomeWndOn), new LuaInterface.LuaCSFunction(set_WelcomeWndOn));
		// Registered under the same name the C# member uses; the Lua name must match exactly,
		// including case and underscores.
		L.RegVar("XingNeng", new LuaInterface.LuaCSFunction(get_XingNeng), new LuaInterface.LuaCSFunction(set_XingNeng));
		L.RegVar("XN_Wanjia", new LuaInterface.LuaCSFunction(get_XN_Wanjia), new LuaInterface.LuaCSFunction(set_XN_Wanjia));
		L.RegVar("XN_Guaiwu", new LuaInterface.LuaCSFunction(get_XN_Guaiwu), new LuaInterface.LuaCSFunction(set_XN_Guaiwu));
		// Closes the class table opened by BeginClass; a later BeginClass on another type would
		// otherwise add members to the wrong class.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a native callback, which ahead-of-time compiled
	/// Mono builds need before they can hand a managed method to the Lua library as a function
	/// pointer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetInstance(System.IntPtr L)
	{
		try
		{
			// Rejects any call that passes arguments, such as GetInstance(x) or a colon-style call
			// from an instance, before the C# method runs.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Forwards to the C# static accessor. Every Lua caller receives whatever object that
			// accessor returns, so Lua scripts share it with C# code.
			Tower.CGameSetting obj = Tower.CGameSetting.GetInstance();
			// Wraps the object as a Lua userdata carrying the class table built in Register, so
			// its properties and Reset work from Lua.
			LuaInterface.ToLua.PushObject(L, obj);
			// Returns 1 because exactly one value, the settings object, was pushed onto the Lua
			// stack.
			return 1;
		}
		catch(System.Exception e)
		{
			// Turns the C# exception into a Lua error carrying its message. Its return value is
			// passed straight back to the Lua runtime.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Reset(System.IntPtr L)
	{
		try
		{
			// Expects exactly one argument, the object itself, which is what Lua passes for
			// setting:Reset(). setting.Reset() with no object fails here with an argument-count
			// error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that slot 1 holds a CGameSetting and raises a Lua type error
			// otherwise, so a wrong value never reaches the cast's consumer.
			Tower.CGameSetting obj = (Tower.CGameSetting)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.CGameSetting));
			// Every side effect of resetting happens inside the C# method; the wrapper only
			// forwards the call.
			obj.Reset();
			// Returns 0 because Reset pushes nothing; a Lua caller that expects a result gets nil.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Reads slot 1 without a type check, since the metamethod only fires for userdata carrying
		// this class's table.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
	
		// A nil or collected reference falls to the else branch so ToString is never called on
		// null.
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			// Pushing nil keeps the promised single result on the stack even when there is no
			// object.
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
	
		// Both branches push exactly one value, so 1 is correct on either path.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SndMusicOn(System.IntPtr L)
	{
		// Declared outside the try so the catch block can tell whether the object was missing when
		// it builds the error message.
		object o = null;

		try
		{
			// ToObject does no type checking, so indexing a nil value leaves o null instead of
			// raising here.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A plain cast: a non-null value of another type throws InvalidCastException, which
			// the catch reports with the exception's own message.
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			// Reads the current Setting from the C# object. A null obj throws at this line, which
			// is what selects the nil-value message below.
			Tower.CGameSetting.Setting ret = obj.SndMusicOn;
			// Pushes the Setting as a Lua userdata so Lua code can read its members; the Setting
			// type must itself be registered for those members to be reachable.
			LuaInterface.ToLua.PushObject(L, ret);
			// Returns 1 for the one value pushed.
			return 1;
		}
		catch(System.Exception e)
		{
			// The message depends on o. If o is null, Lua sees "attempt to index SndMusicOn on a
			// nil value", matching Lua's own wording for indexing nil. Otherwise Lua sees the C#
			// exception message, for example an invalid cast.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndMusicOn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SndMusicVolume(System.IntPtr L)
	{
		// Same getter shape as get_SndMusicOn, reading SndMusicVolume; o stays null until slot 1
		// is read, which drives the error message choice.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			// Returns the Setting object held by the property, not a number, even though the name
			// suggests a volume level.
			Tower.CGameSetting.Setting ret = obj.SndMusicVolume;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndMusicVolume on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SndEffectOn(System.IntPtr L)
	{
		// Same getter shape, for SndEffectOn.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.SndEffectOn;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndEffectOn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SndEffectVolume(System.IntPtr L)
	{
		// Same getter shape, for SndEffectVolume.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.SndEffectVolume;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndEffectVolume on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AutoBuyBlood(System.IntPtr L)
	{
		// Same getter shape, for AutoBuyBlood.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoBuyBlood;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoBuyBlood on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AutoUseBlood(System.IntPtr L)
	{
		// Same getter shape, for AutoUseBlood.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoUseBlood;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoUseBlood on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UseBigBlood(System.IntPtr L)
	{
		// Same getter shape, for UseBigBlood.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.UseBigBlood;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UseBigBlood on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UseBloodPercent(System.IntPtr L)
	{
		// Same getter shape, for UseBloodPercent; the pushed value is a Setting, not a bare
		// number.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.UseBloodPercent;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UseBloodPercent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AutoTransfer(System.IntPtr L)
	{
		// Same getter shape, for AutoTransfer.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoTransfer;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoTransfer on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AutoTransferPercent(System.IntPtr L)
	{
		// Same getter shape, for AutoTransferPercent.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoTransferPercent;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoTransferPercent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AutoRevive(System.IntPtr L)
	{
		// Same getter shape, for AutoRevive.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoRevive;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoRevive on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AvoidBoss(System.IntPtr L)
	{
		// Same getter shape, for AvoidBoss.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AvoidBoss;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AvoidBoss on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AutoPickUp(System.IntPtr L)
	{
		// Same getter shape, for AutoPickUp.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoPickUp;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoPickUp on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WelcomeWndOn(System.IntPtr L)
	{
		// Same getter shape, for WelcomeWndOn.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.WelcomeWndOn;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WelcomeWndOn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_XingNeng(System.IntPtr L)
	{
		// Same getter shape, for XingNeng.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.XingNeng;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XingNeng on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_XN_Wanjia(System.IntPtr L)
	{
		// Same getter shape, for XN_Wanjia.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.XN_Wanjia;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XN_Wanjia on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_XN_Guaiwu(System.IntPtr L)
	{
		// Same getter shape, for XN_Guaiwu, the last of the seventeen getters registered in
		// Register.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.XN_Guaiwu;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XN_Guaiwu on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SndMusicOn(System.IntPtr L)
	{
		// Setters follow the getter pattern, but Lua passes two values for an assignment: the
		// object in slot 1 and the assigned value in slot 2.
		object o = null;

		try
		{
			// The object is read unchecked, as in the getters, so a nil target is only detected
			// when the property is assigned.
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			// CheckObject requires slot 2 to hold a Setting and raises an error otherwise. Because
			// this runs before the assignment, a rejected value leaves the stored setting
			// unchanged. Assigning a plain boolean or number from Lua fails here.
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			// Stores the value through the C# property; any validation or side effect belongs to
			// that property, not to the wrapper.
			obj.SndMusicOn = arg0;
			// Returns 0 because an assignment yields no values back to Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			// A null target gives the nil-index message even though the operation was a write, so
			// an assignment to a nil variable reads as an index error in Lua.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndMusicOn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SndMusicVolume(System.IntPtr L)
	{
		// Same setter shape, for SndMusicVolume; slot 2 must be a Setting, not a raw volume
		// number.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.SndMusicVolume = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndMusicVolume on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SndEffectOn(System.IntPtr L)
	{
		// Same setter shape, for SndEffectOn.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.SndEffectOn = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndEffectOn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SndEffectVolume(System.IntPtr L)
	{
		// Same setter shape, for SndEffectVolume.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.SndEffectVolume = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndEffectVolume on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AutoBuyBlood(System.IntPtr L)
	{
		// Same setter shape, for AutoBuyBlood.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.AutoBuyBlood = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoBuyBlood on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AutoUseBlood(System.IntPtr L)
	{
		// Same setter shape, for AutoUseBlood.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.AutoUseBlood = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoUseBlood on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_UseBigBlood(System.IntPtr L)
	{
		// Same setter shape, for UseBigBlood.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.UseBigBlood = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UseBigBlood on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_UseBloodPercent(System.IntPtr L)
	{
		// Same setter shape, for UseBloodPercent; the value is checked as a Setting, not as a
		// number.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.UseBloodPercent = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UseBloodPercent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AutoTransfer(System.IntPtr L)
	{
		// Same setter shape, for AutoTransfer.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.AutoTransfer = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoTransfer on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AutoTransferPercent(System.IntPtr L)
	{
		// Same setter shape, for AutoTransferPercent.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.AutoTransferPercent = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoTransferPercent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AutoRevive(System.IntPtr L)
	{
		// Same setter shape, for AutoRevive.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.AutoRevive = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoRevive on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AvoidBoss(System.IntPtr L)
	{
		// Same setter shape, for AvoidBoss.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.AvoidBoss = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AvoidBoss on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AutoPickUp(System.IntPtr L)
	{
		// Same setter shape, for AutoPickUp.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.AutoPickUp = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoPickUp on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_WelcomeWndOn(System.IntPtr L)
	{
		// Same setter shape, for WelcomeWndOn.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.WelcomeWndOn = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WelcomeWndOn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_XingNeng(System.IntPtr L)
	{
		// Same setter shape, for XingNeng.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.XingNeng = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XingNeng on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_XN_Wanjia(System.IntPtr L)
	{
		// Same setter shape, for XN_Wanjia.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.XN_Wanjia = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XN_Wanjia on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_XN_Guaiwu(System.IntPtr L)
	{
		// Same setter shape, for XN_Guaiwu. Adding a property means writing both a getter and a
		// setter like these and one RegVar line in Register.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGameSetting.Setting));
			obj.XN_Guaiwu = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XN_Guaiwu on a nil value" : e.Message);
		}
	}
}
