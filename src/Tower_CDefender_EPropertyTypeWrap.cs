/*
 * Exposes the C# enum Tower.CDefender.EPropertyType to Lua as a table of read-only named values
 * plus an IntToEnum conversion function. Register is called once with a LuaState, and between
 * BeginEnum and EndEnum it binds each name to a static getter. Lua invokes that getter later, when
 * a script reads a name such as HP. Every getter pushes exactly one enum value and reports one
 * result, so no state is shared between calls. IntToEnum works the other way, turning a Lua number
 * into the enum type.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no fields and only static members, so the binding is registered without creating an
/// instance. Its callbacks depend only on the Lua state pointer they receive.
/// </summary>
public class Tower_CDefender_EPropertyTypeWrap {
	public static void Register(LuaInterface.LuaState L) {
		// BeginEnum opens the registration scope for this enum type, and every RegVar and
		// RegFunction call up to EndEnum is attached to it. New members must therefore be added
		// between the two calls.
		L.BeginEnum(typeof(Tower.CDefender.EPropertyType));
		// Each entry maps a Lua-visible name to a getter and passes a null setter, so Lua is given
		// a read path only. Scripts use the string, but the getter decides the value, so a string
		// and getter that disagree would silently expose the wrong member under that name.
		L.RegVar("DEFFERENDER_PROPERTY_START", get_DEFFERENDER_PROPERTY_START, null);
		L.RegVar("INJURY_SOLUTION", get_INJURY_SOLUTION, null);
		L.RegVar("DAMAGE_REBOUND", get_DAMAGE_REBOUND, null);
		L.RegVar("DAMAGE_REBOUND_RATIO", get_DAMAGE_REBOUND_RATIO, null);
		L.RegVar("CRITICAL_STRIKE_DAMAGE_REDUCTION", get_CRITICAL_STRIKE_DAMAGE_REDUCTION, null);
		L.RegVar("TOUGHNESS", get_TOUGHNESS, null);
		L.RegVar("TOUGHNESS_RATIO", get_TOUGHNESS_RATIO, null);
		L.RegVar("EVASION", get_EVASION, null);
		L.RegVar("EVASION_RATIO", get_EVASION_RATIO, null);
		L.RegVar("LOWER_DEFENSE", get_LOWER_DEFENSE, null);
		L.RegVar("UPPER_DEFENSE", get_UPPER_DEFENSE, null);
		L.RegVar("DEFENSE", get_DEFENSE, null);
		L.RegVar("PVP_HURT_DOWN_RATIO", get_PVP_HURT_DOWN_RATIO, null);
		L.RegVar("PVE_HURT_DOWN", get_PVE_HURT_DOWN, null);
		L.RegVar("ELEM_ATK_DEFENSE", get_ELEM_ATK_DEFENSE, null);
		L.RegVar("HP", get_HP, null);
		L.RegVar("CURRENT_HP", get_CURRENT_HP, null);
		// The START and END names are bound exactly like the other members, so Lua reads them as
		// ordinary enum values.
		L.RegVar("DEFFERENDER_PROPERTY_END", get_DEFFERENDER_PROPERTY_END, null);
		L.RegVar("ATTACKER_PROPERTY_START", get_ATTACKER_PROPERTY_START, null);
		L.RegVar("DAMAGE_DEEPENS", get_DAMAGE_DEEPENS, null);
		L.RegVar("BLOOD_SUCKING", get_BLOOD_SUCKING, null);
		L.RegVar("BLOOD_SUCKING_RATIO", get_BLOOD_SUCKING_RATIO, null);
		L.RegVar("CRITICAL_STRIKE_DAMAGE", get_CRITICAL_STRIKE_DAMAGE, null);
		L.RegVar("CRITICAL_HIT", get_CRITICAL_HIT, null);
		L.RegVar("CRITICAL_HIT_RATE", get_CRITICAL_HIT_RATE, null);
		L.RegVar("HIT", get_HIT, null);
		L.RegVar("HIT_RATIO", get_HIT_RATIO, null);
		L.RegVar("LOWER_ATTACK_POWER", get_LOWER_ATTACK_POWER, null);
		L.RegVar("UPPER_ATTACK_POWER", get_UPPER_ATTACK_POWER, null);
		L.RegVar("ATTACK", get_ATTACK, null);
		L.RegVar("PVP_HURT_UPPER_RATIO", get_PVP_HURT_UPPER_RATIO, null);
		L.RegVar("PVE_HURT_UPPER_RATIO", get_PVE_HURT_UPPER_RATIO, null);
		L.RegVar("ELEM_ATK", get_ELEM_ATK, null);
		L.RegVar("LUCKY", get_LUCKY, null);
		L.RegVar("ATTACKER_PROPERTY_END", get_ATTACKER_PROPERTY_END, null);
		// These seven names follow ATTACKER_PROPERTY_END in the list. Their position here fixes
		// nothing about their numeric values, which come from the enum declaration.
		L.RegVar("GOODEVIL", get_GOODEVIL, null);
		L.RegVar("TRANSFERLEVEL", get_TRANSFERLEVEL, null);
		L.RegVar("LEVEL", get_LEVEL, null);
		L.RegVar("CULTIVATION", get_CULTIVATION, null);
		L.RegVar("EXP", get_EXP, null);
		L.RegVar("FIGHTPOWER", get_FIGHTPOWER, null);
		L.RegVar("SKILLEXP", get_SKILLEXP, null);
		// IntToEnum is registered as a function rather than a variable because it takes an
		// argument from the caller. It sits in the same enum table as the names.
		L.RegFunction("IntToEnum", IntToEnum);
		// Pairs with BeginEnum above and ends this enum's registration block.
		L.EndEnum();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native Lua code. Ahead-of-time
	/// compiled Mono targets need this for static methods handed to native code as function
	/// pointers. Every getter below has the same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFFERENDER_PROPERTY_START(IntPtr L) {
		// Pushes this enum member onto the calling state's stack through ToLua's push for enum
		// values.
		ToLua.Push(L, Tower.CDefender.EPropertyType.DEFFERENDER_PROPERTY_START);
		// The return value is the count of results left on the Lua stack, and 1 matches the single
		// push above.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_INJURY_SOLUTION(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.INJURY_SOLUTION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DAMAGE_REBOUND(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.DAMAGE_REBOUND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DAMAGE_REBOUND_RATIO(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.DAMAGE_REBOUND_RATIO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CRITICAL_STRIKE_DAMAGE_REDUCTION(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.CRITICAL_STRIKE_DAMAGE_REDUCTION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TOUGHNESS(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.TOUGHNESS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TOUGHNESS_RATIO(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.TOUGHNESS_RATIO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EVASION(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.EVASION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EVASION_RATIO(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.EVASION_RATIO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LOWER_DEFENSE(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.LOWER_DEFENSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UPPER_DEFENSE(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.UPPER_DEFENSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFENSE(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.DEFENSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVP_HURT_DOWN_RATIO(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVP_HURT_DOWN_RATIO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVE_HURT_DOWN(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVE_HURT_DOWN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ELEM_ATK_DEFENSE(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.ELEM_ATK_DEFENSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HP(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CURRENT_HP(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.CURRENT_HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFFERENDER_PROPERTY_END(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.DEFFERENDER_PROPERTY_END);
		return 1;
	}

	/// <summary>
	/// Like every getter here, it ignores any arguments on the stack and reads nothing from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ATTACKER_PROPERTY_START(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.ATTACKER_PROPERTY_START);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DAMAGE_DEEPENS(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.DAMAGE_DEEPENS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BLOOD_SUCKING(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.BLOOD_SUCKING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BLOOD_SUCKING_RATIO(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.BLOOD_SUCKING_RATIO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CRITICAL_STRIKE_DAMAGE(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.CRITICAL_STRIKE_DAMAGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CRITICAL_HIT(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.CRITICAL_HIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CRITICAL_HIT_RATE(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.CRITICAL_HIT_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HIT(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.HIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HIT_RATIO(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.HIT_RATIO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LOWER_ATTACK_POWER(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.LOWER_ATTACK_POWER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UPPER_ATTACK_POWER(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.UPPER_ATTACK_POWER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ATTACK(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.ATTACK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVP_HURT_UPPER_RATIO(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVP_HURT_UPPER_RATIO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVE_HURT_UPPER_RATIO(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVE_HURT_UPPER_RATIO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ELEM_ATK(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.ELEM_ATK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUCKY(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.LUCKY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ATTACKER_PROPERTY_END(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.ATTACKER_PROPERTY_END);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GOODEVIL(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.GOODEVIL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TRANSFERLEVEL(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.TRANSFERLEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LEVEL(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.LEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CULTIVATION(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.CULTIVATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EXP(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.EXP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FIGHTPOWER(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.FIGHTPOWER);
		return 1;
	}

	/// <summary>
	/// This is the last of the name getters. A new enum member needs a getter like this one plus a
	/// matching RegVar line in Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SKILLEXP(IntPtr L) {
		ToLua.Push(L, Tower.CDefender.EPropertyType.SKILLEXP);
		return 1;
	}

	/// <summary>
	/// Lets a script that holds a raw integer obtain an EPropertyType value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L) {
		// lua_tonumber reads argument 1 as a Lua number and yields 0 when it cannot be converted,
		// so a missing or non-numeric argument becomes 0 rather than an error. The cast to int
		// truncates toward zero, so 3.9 becomes 3 and -2.5 becomes -2.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# enum cast accepts any int, so a number with no matching named member still produces
		// an EPropertyType holding that raw value.
		Tower.CDefender.EPropertyType o = (Tower.CDefender.EPropertyType)arg0;
		ToLua.Push(L, o);
		// One result, the converted enum value, goes back to the caller.
		return 1;
	}
}
