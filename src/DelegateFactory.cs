/*
 * Wraps Lua functions in C# delegates of specific types so that script code can be handed to
 * engine, UI and tween code wherever those callback types are expected. Register fills a static
 * table that maps each delegate type to a factory. The static constructor runs it before first
 * use, and CreateDelegate looks up the requested type and calls that factory. Each factory returns
 * a do-nothing delegate, which returns the default value where one is required, when given no
 * function. Otherwise it binds the Call method of a small LuaDelegate subclass that carries the
 * arguments into Lua and reads any result back. RemoveDelegate reverses this for one function,
 * finding its wrapper in a combined delegate by the wrapper's target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public static class DelegateFactory
{
    /// <summary>
    /// Shape every factory in this class matches: it takes the Lua function, which may be null, and
    /// returns a delegate whose runtime type is exactly the key it is stored under in the table.
    /// </summary>
    delegate Delegate DelegateValue(LuaFunction func);
    /// <summary>
    /// Table shared by Register and CreateDelegate. Lookups match the Type exactly, so a delegate
    /// type that is merely assignable to a key, or has the same signature as one, still counts as
    /// unregistered.
    /// </summary>
    static Dictionary<Type, DelegateValue> dict = new Dictionary<Type, DelegateValue>();
    /// <summary>
    /// Fills the table once, before any static member is first used, so CreateDelegate never sees
    /// an empty table unless Register is later changed.
    /// </summary>
    static DelegateFactory()
    {
        Register();
    }

	/// <summary>
	/// Can be called again to rebuild the table. The Clear comes first because Dictionary.Add
	/// throws on a duplicate key, so a second call without it would fail on the very first entry.
	/// </summary>
	[NoToLua]
    public static void Register()
	{
		dict.Clear();
		// Each entry pairs one closed delegate type with the factory for it. Delegate types with
		// the same parameters are still separate keys, as System.Action here and UnityAction on
		// the next line show, because one cannot be cast to the other.
		dict.Add(typeof(System.Action), new DelegateValue(System_Action));
		dict.Add(typeof(UnityEngine.Events.UnityAction), new DelegateValue(UnityEngine_Events_UnityAction));
		dict.Add(typeof(System.Action<String>), new DelegateValue(System_Action_string));
		dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), new DelegateValue(DG_Tweening_Core_DOGetter_UnityEngine_Vector3));
		dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), new DelegateValue(DG_Tweening_Core_DOSetter_UnityEngine_Vector3));
		dict.Add(typeof(DG.Tweening.Core.DOGetter<System.Single>), new DelegateValue(DG_Tweening_Core_DOGetter_float));
		dict.Add(typeof(DG.Tweening.Core.DOSetter<System.Single>), new DelegateValue(DG_Tweening_Core_DOSetter_float));
		dict.Add(typeof(System.Action<System.Int32, String>), new DelegateValue(System_Action_int_string));
		// The key must spell out all five type arguments in order, so Action<int, byte, byte[],
		// string, int> is found but the same types in another order are not.
		dict.Add(typeof(System.Action<System.Int32, System.Byte, Byte[], String, System.Int32>), new DelegateValue(System_Action_int_byte_bytes_string_int));
		dict.Add(typeof(UnityEngine.UI.InputField.OnValidateInput), new DelegateValue(UnityEngine_UI_InputField_OnValidateInput));
		dict.Add(typeof(System.Action<System.Boolean>), new DelegateValue(System_Action_bool));
		dict.Add(typeof(System.Action<ZUICheckBox, bool>), new DelegateValue(System_Action_ZUICheckBox_bool));
		// Func<object[], bool> is keyed on the array type, so a Func taking a single object is not
		// covered by this entry.
		dict.Add(typeof(System.Func<System.Object[], System.Boolean>), new DelegateValue(System_Func_objects_bool));
		dict.Add(typeof(System.Func<ZUIListCellView, bool>), new DelegateValue(System_Func_ZUIListCellView_bool));
		dict.Add(typeof(System.Action<ZUIList, UnityEngine.GameObject, int, System.Object[]>), new DelegateValue(System_Action_ZUIList_UnityEngine_GameObject_int_objects));
		dict.Add(typeof(System.Action<System.Int32>), new DelegateValue(System_Action_int));
		dict.Add(typeof(ZUIDrag.GetDragObjDelegate), new DelegateValue(ZUIDrag_GetDragObjDelegate));
		dict.Add(typeof(System.Action<ZUIDrag>), new DelegateValue(System_Action_ZUIDrag));
		dict.Add(typeof(System.Action<ZUIImage, String, String>), new DelegateValue(System_Action_ZUIImage_string_string));
		dict.Add(typeof(System.Func<String, String, UnityEngine.Sprite>), new DelegateValue(System_Func_string_string_UnityEngine_Sprite));
		dict.Add(typeof(UnityEngine.Events.UnityAction<System.Int32>), new DelegateValue(UnityEngine_Events_UnityAction_int));
		dict.Add(typeof(UnityEngine.Events.UnityAction<System.String>), new DelegateValue(UnityEngine_Events_UnityAction_string));
		// The nested generic Dictionary<string, string> is part of the key, so a UnityAction with
		// any other second parameter type misses this entry.
		dict.Add(typeof(UnityEngine.Events.UnityAction<System.String, Dictionary<String, String>>), new DelegateValue(UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string));
		dict.Add(typeof(ZUITween.OnTweenComplete), new DelegateValue(ZUITween_OnTweenComplete));
		dict.Add(typeof(UnityEngine.Canvas.WillRenderCanvases), new DelegateValue(UnityEngine_Canvas_WillRenderCanvases));
		dict.Add(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), new DelegateValue(UnityEngine_RectTransform_ReapplyDrivenProperties));
		dict.Add(typeof(System.Action<System.Object>), new DelegateValue(System_Action_object));
		dict.Add(typeof(System.Action<Tower.IParam>), new DelegateValue(System_Action_Tower_IParam));
		dict.Add(typeof(UnityEngine.Application.LogCallback), new DelegateValue(UnityEngine_Application_LogCallback));
		dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), new DelegateValue(UnityEngine_Application_AdvertisingIdentifierCallback));
		dict.Add(typeof(UnityEngine.Camera.CameraCallback), new DelegateValue(UnityEngine_Camera_CameraCallback));
		dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), new DelegateValue(UnityEngine_AudioClip_PCMReaderCallback));
		dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), new DelegateValue(UnityEngine_AudioClip_PCMSetPositionCallback));
	}

    [NoToLua]
    public static Delegate CreateDelegate(Type t, LuaFunction func = null)
    {
        DelegateValue dv = null;

        // An unregistered type ends here with a LuaException whose message names the type through
        // LuaMisc.GetTypeName, and no delegate is built.
        if (!dict.TryGetValue(t, out dv))
        {
            throw new LuaException(string.Format("Delegate {0} not register", LuaMisc.GetTypeName(t)));
        }

        return dv(func);
    }

    [NoToLua]
    public static Delegate RemoveDelegate(Delegate obj, LuaFunction func)
    {
        LuaState state = func.GetLuaState();
	    // Works on the flattened invocation list so each single entry can be tested on its own
	    // target.
	    Delegate[] ds = obj.GetInvocationList();

	    for (int i = 0; i < ds.Length; i++)
        {
            // Only wrappers built by these factories have a LuaDelegate as Target. Plain C#
            // methods and the do-nothing lambdas have other targets, so they are skipped and can
            // never be removed through this method.
            LuaDelegate ld = ds[i].Target as LuaDelegate;

            // The match is on the function held by the wrapper, not on the delegate type, so the
            // same function is found whichever factory wrapped it.
            if (ld != null && ld.func == func)
            {
                obj = Delegate.Remove(obj, ds[i]);
                // Disposal of the Lua function goes through the state as a delayed dispose instead
                // of being done here, once the wrapper is unhooked.
                state.DelayDispose(ld.func);
                // Stops at the first match. If the same function was added twice, one wrapper
                // stays attached and a second call is needed to remove it.
                break;
            }
        }

        return obj;
    }
    /// <summary>
    /// Wrapper class for System.Action. Its func field comes from the LuaDelegate base, and the
    /// instance becomes the Target of the bound delegate, which is what RemoveDelegate looks for.
    /// </summary>
    class System_Action_Event : LuaDelegate
    {
        public System_Action_Event(LuaFunction func) : base(func) { }

        public void Call()
        {
            // No arguments and no result are needed here, so the plain Call is used instead of the
            // BeginPCall/PCall/EndPCall sequence.
            func.Call();
        }
    }

    /// <summary>
    /// Every factory follows the same pattern: a null function gives an empty lambda, so callers
    /// always get a non-null delegate they can invoke, and otherwise the function is wrapped and
    /// its Call is bound.
    /// </summary>
    public static Delegate System_Action(LuaFunction func)
    {
        if (func == null)
        {
		// The empty body makes invoking this delegate do nothing.
		System.Action fn = () =>
		{
			
		};
        return fn;
        }

        System_Action_Event target = new System_Action_Event(func);
        // Converting the method group binds target as the delegate's Target, and that is what
        // links the delegate back to the Lua function.
        System.Action d = target.Call;
        return d;
    }
    /// <summary>
    /// Same as the System.Action wrapper, but it yields a UnityAction, which needs its own wrapper
    /// because the two delegate types cannot be converted into each other.
    /// </summary>
    class UnityEngine_Events_UnityAction_Event : LuaDelegate
    {
        public UnityEngine_Events_UnityAction_Event(LuaFunction func) : base(func) { }

        public void Call()
        {
            func.Call();
        }
    }

    public static Delegate UnityEngine_Events_UnityAction(LuaFunction func)
    {
        if (func == null)
        {
		UnityEngine.Events.UnityAction fn = () =>
		{
			
		};
        return fn;
        }

        UnityEngine_Events_UnityAction_Event target = new UnityEngine_Events_UnityAction_Event(func);
        UnityEngine.Events.UnityAction d = target.Call;
        return d;
    }
    class System_Action_string_Event : LuaDelegate
    {
        public System_Action_string_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Arguments are pushed after BeginPCall and before PCall, in declared order, so the Lua
        /// function receives param0 as its first parameter. EndPCall closes the call, and nothing
        /// is read back for a void delegate.
        /// </summary>
        public void Call(System.String param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_string(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<System.String> fn = (param0) =>
		{
			
		};
        return fn;
        }

        System_Action_string_Event target = new System_Action_string_Event(func);
        System.Action<System.String> d = target.Call;
        return d;
    }
    /// <summary>
    /// Getter for DOTween: the Lua function takes no arguments and must return a Vector3.
    /// </summary>
    class DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// If the Lua result is not a Vector3, CheckVector3 fails, and that surfaces to whatever
        /// invoked the getter.
        /// </summary>
        public UnityEngine.Vector3 Call()
        {
            func.BeginPCall();
            func.PCall();
			// PCall runs the function and then its first result is read as a Vector3, before
			// EndPCall. Moving the read before the call would read a stale value.
			UnityEngine.Vector3 __o = func.CheckVector3();
			func.EndPCall();
			return __o;
        }
    }

    public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector3(LuaFunction func)
    {
        if (func == null)
        {
		// With no function, the getter reports the zero vector each time, because default(Vector3)
		// is (0, 0, 0).
		DG.Tweening.Core.DOGetter<UnityEngine.Vector3> fn = () =>
		{
			
		UnityEngine.Vector3 __o = default(UnityEngine.Vector3);
		return __o;
		};
        return fn;
        }

        DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event target = new DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(func);
        DG.Tweening.Core.DOGetter<UnityEngine.Vector3> d = target.Call;
        return d;
    }
    /// <summary>
    /// Setter for DOTween: each tweened Vector3 value is pushed to Lua as the only argument.
    /// </summary>
    class DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(LuaFunction func) : base(func) { }

        public void Call(UnityEngine.Vector3 param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector3(LuaFunction func)
    {
        if (func == null)
        {
		DG.Tweening.Core.DOSetter<UnityEngine.Vector3> fn = (param0) =>
		{
			
		};
        return fn;
        }

        DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event target = new DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(func);
        DG.Tweening.Core.DOSetter<UnityEngine.Vector3> d = target.Call;
        return d;
    }
    class DG_Tweening_Core_DOGetter_float_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_float_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The Lua number is read between PCall and EndPCall and narrowed by the cast to float, so
        /// a value with more precision is rounded to the nearest float.
        /// </summary>
        public System.Single Call()
        {
            func.BeginPCall();
            func.PCall();
			System.Single __o = (float)func.CheckNumber();
			func.EndPCall();
			return __o;
        }
    }

    public static Delegate DG_Tweening_Core_DOGetter_float(LuaFunction func)
    {
        if (func == null)
        {
		// The fallback getter always reports 0.
		DG.Tweening.Core.DOGetter<System.Single> fn = () =>
		{
			
		float __o = 0;
		return __o;
		};
        return fn;
        }

        DG_Tweening_Core_DOGetter_float_Event target = new DG_Tweening_Core_DOGetter_float_Event(func);
        DG.Tweening.Core.DOGetter<System.Single> d = target.Call;
        return d;
    }
    class DG_Tweening_Core_DOSetter_float_Event : LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_float_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Same push-and-call sequence as the other setters, with a float as the only argument.
        /// </summary>
        public void Call(System.Single param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate DG_Tweening_Core_DOSetter_float(LuaFunction func)
    {
        if (func == null)
        {
		DG.Tweening.Core.DOSetter<System.Single> fn = (param0) =>
		{
			
		};
        return fn;
        }

        DG_Tweening_Core_DOSetter_float_Event target = new DG_Tweening_Core_DOSetter_float_Event(func);
        DG.Tweening.Core.DOSetter<System.Single> d = target.Call;
        return d;
    }
    class System_Action_int_string_Event : LuaDelegate
    {
        public System_Action_int_string_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The int is pushed before the string, so Lua sees (param0, param1) in that order.
        /// </summary>
        public void Call(System.Int32 param0, System.String param1)
        {
        func.BeginPCall();
        func.Push(param0);
        func.Push(param1);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_int_string(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<System.Int32, System.String> fn = (param0, param1) =>
		{
			
		};
        return fn;
        }

        System_Action_int_string_Event target = new System_Action_int_string_Event(func);
        System.Action<System.Int32, System.String> d = target.Call;
        return d;
    }
    class System_Action_int_byte_bytes_string_int_Event : LuaDelegate
    {
        public System_Action_int_byte_bytes_string_int_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Five pushes in declared order. The byte array goes across as a single argument, not one
        /// value per byte.
        /// </summary>
        public void Call(System.Int32 param0, System.Byte param1, Byte[] param2, System.String param3, System.Int32 param4)
        {
        func.BeginPCall();
        func.Push(param0);
        func.Push(param1);
        func.Push(param2);
        func.Push(param3);
        func.Push(param4);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_int_byte_bytes_string_int(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<System.Int32, System.Byte, Byte[], System.String, System.Int32> fn = (param0, param1, param2, param3, param4) =>
		{
			
		};
        return fn;
        }

        System_Action_int_byte_bytes_string_int_Event target = new System_Action_int_byte_bytes_string_int_Event(func);
        System.Action<System.Int32, System.Byte, Byte[], System.String, System.Int32> d = target.Call;
        return d;
    }
    class UnityEngine_UI_InputField_OnValidateInput_Event : LuaDelegate
    {
        public UnityEngine_UI_InputField_OnValidateInput_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushes the text, the index and the character, then reads the Lua result as a number and
        /// casts it to char. For example, a Lua return of 65 becomes 'A'. A non-number result makes
        /// CheckNumber fail.
        /// </summary>
        public System.Char Call(System.String param0, System.Int32 param1, System.Char param2)
        {
            func.BeginPCall();
        func.Push(param0);
        func.Push(param1);
        func.Push(param2);
            func.PCall();
			System.Char __o = (char)func.CheckNumber();
			func.EndPCall();
			return __o;
        }
    }

    public static Delegate UnityEngine_UI_InputField_OnValidateInput(LuaFunction func)
    {
        if (func == null)
        {
		// The fallback returns '\0' for every input, whatever the character passed in.
		UnityEngine.UI.InputField.OnValidateInput fn = (param0, param1, param2) =>
		{
			
		char __o = '\0';
		return __o;
		};
        return fn;
        }

        UnityEngine_UI_InputField_OnValidateInput_Event target = new UnityEngine_UI_InputField_OnValidateInput_Event(func);
        UnityEngine.UI.InputField.OnValidateInput d = target.Call;
        return d;
    }
    class System_Action_bool_Event : LuaDelegate
    {
        public System_Action_bool_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// A single bool is passed to Lua, and nothing comes back.
        /// </summary>
        public void Call(System.Boolean param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_bool(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<System.Boolean> fn = (param0) =>
		{
			
		};
        return fn;
        }

        System_Action_bool_Event target = new System_Action_bool_Event(func);
        System.Action<System.Boolean> d = target.Call;
        return d;
    }
    class System_Action_ZUICheckBox_bool_Event : LuaDelegate
    {
        public System_Action_ZUICheckBox_bool_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The checkbox is pushed first and its bool second.
        /// </summary>
        public void Call(ZUICheckBox param0, bool param1)
        {
        func.BeginPCall();
        func.Push(param0);
        func.Push(param1);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_ZUICheckBox_bool(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<ZUICheckBox, bool> fn = (param0, param1) =>
		{
			
		};
        return fn;
        }

        System_Action_ZUICheckBox_bool_Event target = new System_Action_ZUICheckBox_bool_Event(func);
        System.Action<ZUICheckBox, bool> d = target.Call;
        return d;
    }
    class System_Func_objects_bool_Event : LuaDelegate
    {
        public System_Func_objects_bool_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The object array is pushed as one argument, and the Lua result must be a boolean or
        /// CheckBoolean fails.
        /// </summary>
        public System.Boolean Call(System.Object[] param0)
        {
            func.BeginPCall();
        func.Push(param0);
            func.PCall();
			System.Boolean __o = func.CheckBoolean();
			func.EndPCall();
			return __o;
        }
    }

    public static Delegate System_Func_objects_bool(LuaFunction func)
    {
        if (func == null)
        {
		// The fallback answers false for any input array.
		System.Func<System.Object[], System.Boolean> fn = (param0) =>
		{
			
		bool __o = false;
		return __o;
		};
        return fn;
        }

        System_Func_objects_bool_Event target = new System_Func_objects_bool_Event(func);
        System.Func<System.Object[], System.Boolean> d = target.Call;
        return d;
    }
    class System_Func_ZUIListCellView_bool_Event : LuaDelegate
    {
        public System_Func_ZUIListCellView_bool_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The cell view is pushed with PushObject rather than Push, and the boolean Lua result is
        /// read back before EndPCall.
        /// </summary>
        public bool Call(ZUIListCellView param0)
        {
            func.BeginPCall();
        func.PushObject(param0);
            func.PCall();
			bool __o = func.CheckBoolean();
			func.EndPCall();
			return __o;
        }
    }

    public static Delegate System_Func_ZUIListCellView_bool(LuaFunction func)
    {
        if (func == null)
        {
		// The fallback rejects every cell by returning false.
		System.Func<ZUIListCellView, bool> fn = (param0) =>
		{
			
		bool __o = false;
		return __o;
		};
        return fn;
        }

        System_Func_ZUIListCellView_bool_Event target = new System_Func_ZUIListCellView_bool_Event(func);
        System.Func<ZUIListCellView, bool> d = target.Call;
        return d;
    }
    class System_Action_ZUIList_UnityEngine_GameObject_int_objects_Event : LuaDelegate
    {
        public System_Action_ZUIList_UnityEngine_GameObject_int_objects_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Four arguments are pushed in declared order: list, game object, int, then the object
        /// array as one value.
        /// </summary>
        public void Call(ZUIList param0, UnityEngine.GameObject param1, System.Int32 param2, System.Object[] param3)
        {
        func.BeginPCall();
        func.Push(param0);
        func.Push(param1);
        func.Push(param2);
        func.Push(param3);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_ZUIList_UnityEngine_GameObject_int_objects(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<ZUIList, UnityEngine.GameObject, System.Int32, System.Object[]> fn = (param0, param1, param2, param3) =>
		{
			
		};
        return fn;
        }

        System_Action_ZUIList_UnityEngine_GameObject_int_objects_Event target = new System_Action_ZUIList_UnityEngine_GameObject_int_objects_Event(func);
        System.Action<ZUIList, UnityEngine.GameObject, System.Int32, System.Object[]> d = target.Call;
        return d;
    }
    class System_Action_int_Event : LuaDelegate
    {
        public System_Action_int_Event(LuaFunction func) : base(func) { }

        public void Call(System.Int32 param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_int(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<System.Int32> fn = (param0) =>
		{
			
		};
        return fn;
        }

        System_Action_int_Event target = new System_Action_int_Event(func);
        System.Action<System.Int32> d = target.Call;
        return d;
    }
    class ZUIDrag_GetDragObjDelegate_Event : LuaDelegate
    {
        public ZUIDrag_GetDragObjDelegate_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Gets the object to drag from the script. It has no arguments, but the result is read
        /// between PCall and EndPCall.
        /// </summary>
        public UnityEngine.GameObject Call()
        {
            func.BeginPCall();
            func.PCall();
			// The result must be a GameObject, or CheckObject fails. The cast then gives the typed
			// value that is returned.
			UnityEngine.GameObject __o = (UnityEngine.GameObject)func.CheckObject(typeof(UnityEngine.GameObject));
			func.EndPCall();
			return __o;
        }
    }

    public static Delegate ZUIDrag_GetDragObjDelegate(LuaFunction func)
    {
        if (func == null)
        {
		// With no function, the getter returns null, so the caller gets no object to drag.
		ZUIDrag.GetDragObjDelegate fn = () =>
		{
			
		UnityEngine.GameObject __o = null;
		return __o;
		};
        return fn;
        }

        ZUIDrag_GetDragObjDelegate_Event target = new ZUIDrag_GetDragObjDelegate_Event(func);
        ZUIDrag.GetDragObjDelegate d = target.Call;
        return d;
    }
    class System_Action_ZUIDrag_Event : LuaDelegate
    {
        public System_Action_ZUIDrag_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The drag component is passed as the single argument to Lua.
        /// </summary>
        public void Call(ZUIDrag param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_ZUIDrag(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<ZUIDrag> fn = (param0) =>
		{
			
		};
        return fn;
        }

        System_Action_ZUIDrag_Event target = new System_Action_ZUIDrag_Event(func);
        System.Action<ZUIDrag> d = target.Call;
        return d;
    }
    class System_Action_ZUIImage_string_string_Event : LuaDelegate
    {
        public System_Action_ZUIImage_string_string_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The image is pushed, then the two strings in order.
        /// </summary>
        public void Call(ZUIImage param0, System.String param1, System.String param2)
        {
        func.BeginPCall();
        func.Push(param0);
        func.Push(param1);
        func.Push(param2);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_ZUIImage_string_string(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<ZUIImage, System.String, System.String> fn = (param0, param1, param2) =>
		{
			
		};
        return fn;
        }

        System_Action_ZUIImage_string_string_Event target = new System_Action_ZUIImage_string_string_Event(func);
        System.Action<ZUIImage, System.String, System.String> d = target.Call;
        return d;
    }
    class System_Func_string_string_UnityEngine_Sprite_Event : LuaDelegate
    {
        public System_Func_string_string_UnityEngine_Sprite_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Two strings go in, and the result is read as a Sprite before EndPCall. A result of
        /// another type makes CheckObject fail.
        /// </summary>
        public UnityEngine.Sprite Call(System.String param0, System.String param1)
        {
            func.BeginPCall();
        func.Push(param0);
        func.Push(param1);
            func.PCall();
			UnityEngine.Sprite __o = (UnityEngine.Sprite)func.CheckObject(typeof(UnityEngine.Sprite));
			func.EndPCall();
			return __o;
        }
    }

    public static Delegate System_Func_string_string_UnityEngine_Sprite(LuaFunction func)
    {
        if (func == null)
        {
		// The fallback always returns null instead of a sprite.
		System.Func<System.String, System.String, UnityEngine.Sprite> fn = (param0, param1) =>
		{
			
		UnityEngine.Sprite __o = null;
		return __o;
		};
        return fn;
        }

        System_Func_string_string_UnityEngine_Sprite_Event target = new System_Func_string_string_UnityEngine_Sprite_Event(func);
        System.Func<System.String, System.String, UnityEngine.Sprite> d = target.Call;
        return d;
    }
    class UnityEngine_Events_UnityAction_int_Event : LuaDelegate
    {
        public UnityEngine_Events_UnityAction_int_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Body is identical to the Action&lt;int&gt; wrapper, but it is kept separate because it
        /// binds a UnityAction&lt;int&gt;.
        /// </summary>
        public void Call(System.Int32 param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate UnityEngine_Events_UnityAction_int(LuaFunction func)
    {
        if (func == null)
        {
		UnityEngine.Events.UnityAction<System.Int32> fn = (param0) =>
		{
			
		};
        return fn;
        }

        UnityEngine_Events_UnityAction_int_Event target = new UnityEngine_Events_UnityAction_int_Event(func);
        UnityEngine.Events.UnityAction<System.Int32> d = target.Call;
        return d;
    }
    class UnityEngine_Events_UnityAction_string_Event : LuaDelegate
    {
        public UnityEngine_Events_UnityAction_string_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Body is identical to the Action&lt;string&gt; wrapper, but it binds a
        /// UnityAction&lt;string&gt;.
        /// </summary>
        public void Call(System.String param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate UnityEngine_Events_UnityAction_string(LuaFunction func)
    {
        if (func == null)
        {
		UnityEngine.Events.UnityAction<System.String> fn = (param0) =>
		{
			
		};
        return fn;
        }

        UnityEngine_Events_UnityAction_string_Event target = new UnityEngine_Events_UnityAction_string_Event(func);
        UnityEngine.Events.UnityAction<System.String> d = target.Call;
        return d;
    }
    class UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string_Event : LuaDelegate
    {
        public UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The string goes through Push, while the dictionary goes through PushObject as one object
        /// instead of being expanded.
        /// </summary>
        public void Call(System.String param0, System.Collections.Generic.Dictionary<System.String, System.String> param1)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PushObject(param1);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string(LuaFunction func)
    {
        if (func == null)
        {
		UnityEngine.Events.UnityAction<System.String, System.Collections.Generic.Dictionary<System.String, System.String>> fn = (param0, param1) =>
		{
			
		};
        return fn;
        }

        UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string_Event target = new UnityEngine_Events_UnityAction_string_System_Collections_Generic_Dictionary_string_string_Event(func);
        UnityEngine.Events.UnityAction<System.String, System.Collections.Generic.Dictionary<System.String, System.String>> d = target.Call;
        return d;
    }
    class ZUITween_OnTweenComplete_Event : LuaDelegate
    {
        public ZUITween_OnTweenComplete_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Completion callback with no arguments, so the plain Call is enough.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }

    public static Delegate ZUITween_OnTweenComplete(LuaFunction func)
    {
        if (func == null)
        {
		ZUITween.OnTweenComplete fn = () =>
		{
			
		};
        return fn;
        }

        ZUITween_OnTweenComplete_Event target = new ZUITween_OnTweenComplete_Event(func);
        ZUITween.OnTweenComplete d = target.Call;
        return d;
    }
    class UnityEngine_Canvas_WillRenderCanvases_Event : LuaDelegate
    {
        public UnityEngine_Canvas_WillRenderCanvases_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// No arguments, so it uses the plain Call like the System.Action wrapper.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }

    public static Delegate UnityEngine_Canvas_WillRenderCanvases(LuaFunction func)
    {
        if (func == null)
        {
		UnityEngine.Canvas.WillRenderCanvases fn = () =>
		{
			
		};
        return fn;
        }

        UnityEngine_Canvas_WillRenderCanvases_Event target = new UnityEngine_Canvas_WillRenderCanvases_Event(func);
        UnityEngine.Canvas.WillRenderCanvases d = target.Call;
        return d;
    }
    class UnityEngine_RectTransform_ReapplyDrivenProperties_Event : LuaDelegate
    {
        public UnityEngine_RectTransform_ReapplyDrivenProperties_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The RectTransform is pushed as the single argument.
        /// </summary>
        public void Call(UnityEngine.RectTransform param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate UnityEngine_RectTransform_ReapplyDrivenProperties(LuaFunction func)
    {
        if (func == null)
        {
		UnityEngine.RectTransform.ReapplyDrivenProperties fn = (param0) =>
		{
			
		};
        return fn;
        }

        UnityEngine_RectTransform_ReapplyDrivenProperties_Event target = new UnityEngine_RectTransform_ReapplyDrivenProperties_Event(func);
        UnityEngine.RectTransform.ReapplyDrivenProperties d = target.Call;
        return d;
    }
    class System_Action_object_Event : LuaDelegate
    {
        public System_Action_object_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Takes any object and pushes it through the general Push overload.
        /// </summary>
        public void Call(System.Object param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_object(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<System.Object> fn = (param0) =>
		{
			
		};
        return fn;
        }

        System_Action_object_Event target = new System_Action_object_Event(func);
        System.Action<System.Object> d = target.Call;
        return d;
    }
    class System_Action_Tower_IParam_Event : LuaDelegate
    {
        public System_Action_Tower_IParam_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The interface value is pushed with PushObject, matching the other object-typed arguments
        /// that avoid the typed Push.
        /// </summary>
        public void Call(Tower.IParam param0)
        {
        func.BeginPCall();
        func.PushObject(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate System_Action_Tower_IParam(LuaFunction func)
    {
        if (func == null)
        {
		System.Action<Tower.IParam> fn = (param0) =>
		{
			
		};
        return fn;
        }

        System_Action_Tower_IParam_Event target = new System_Action_Tower_IParam_Event(func);
        System.Action<Tower.IParam> d = target.Call;
        return d;
    }
    class UnityEngine_Application_LogCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_LogCallback_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Unity's log callback order is kept: condition string, stack trace string, then the
        /// LogType.
        /// </summary>
        public void Call(System.String param0, System.String param1, UnityEngine.LogType param2)
        {
        func.BeginPCall();
        func.Push(param0);
        func.Push(param1);
        func.Push(param2);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate UnityEngine_Application_LogCallback(LuaFunction func)
    {
        if (func == null)
        {
		UnityEngine.Application.LogCallback fn = (param0, param1, param2) =>
		{
			
		};
        return fn;
        }

        UnityEngine_Application_LogCallback_Event target = new UnityEngine_Application_LogCallback_Event(func);
        UnityEngine.Application.LogCallback d = target.Call;
        return d;
    }
    class UnityEngine_Application_AdvertisingIdentifierCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// Pushed in Unity's order for this callback: the identifier string, the tracking flag,
        /// then the error string.
        /// </summary>
        public void Call(System.String param0, System.Boolean param1, System.String param2)
        {
        func.BeginPCall();
        func.Push(param0);
        func.Push(param1);
        func.Push(param2);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate UnityEngine_Application_AdvertisingIdentifierCallback(LuaFunction func)
    {
        if (func == null)
        {
		UnityEngine.Application.AdvertisingIdentifierCallback fn = (param0, param1, param2) =>
		{
			
		};
        return fn;
        }

        UnityEngine_Application_AdvertisingIdentifierCallback_Event target = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func);
        UnityEngine.Application.AdvertisingIdentifierCallback d = target.Call;
        return d;
    }
    class UnityEngine_Camera_CameraCallback_Event : LuaDelegate
    {
        public UnityEngine_Camera_CameraCallback_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The camera is passed through as the only argument.
        /// </summary>
        public void Call(UnityEngine.Camera param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate UnityEngine_Camera_CameraCallback(LuaFunction func)
    {
        if (func == null)
        {
		UnityEngine.Camera.CameraCallback fn = (param0) =>
		{
			
		};
        return fn;
        }

        UnityEngine_Camera_CameraCallback_Event target = new UnityEngine_Camera_CameraCallback_Event(func);
        UnityEngine.Camera.CameraCallback d = target.Call;
        return d;
    }
    class UnityEngine_AudioClip_PCMReaderCallback_Event : LuaDelegate
    {
        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The sample buffer is pushed as one argument, and nothing is read back from Lua after the
        /// call.
        /// </summary>
        public void Call(System.Single[] param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate UnityEngine_AudioClip_PCMReaderCallback(LuaFunction func)
    {
        if (func == null)
        {
		UnityEngine.AudioClip.PCMReaderCallback fn = (param0) =>
		{
			
		};
        return fn;
        }

        UnityEngine_AudioClip_PCMReaderCallback_Event target = new UnityEngine_AudioClip_PCMReaderCallback_Event(func);
        UnityEngine.AudioClip.PCMReaderCallback d = target.Call;
        return d;
    }
    class UnityEngine_AudioClip_PCMSetPositionCallback_Event : LuaDelegate
    {
        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaFunction func) : base(func) { }

        /// <summary>
        /// The new position, an int, is passed as the only argument.
        /// </summary>
        public void Call(System.Int32 param0)
        {
        func.BeginPCall();
        func.Push(param0);
        func.PCall();
        func.EndPCall();
        }
    }

    public static Delegate UnityEngine_AudioClip_PCMSetPositionCallback(LuaFunction func)
    {
        if (func == null)
        {
		// The fallback ignores the position it is given.
		UnityEngine.AudioClip.PCMSetPositionCallback fn = (param0) =>
		{
			
		};
        return fn;
        }

        UnityEngine_AudioClip_PCMSetPositionCallback_Event target = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func);
        UnityEngine.AudioClip.PCMSetPositionCallback d = target.Call;
        return d;
    }
}
