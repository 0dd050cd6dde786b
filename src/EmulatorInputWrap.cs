/*
 * Lets Lua scripts read and write every field of the EmulatorInput singleton through a global
 * table named EmulatorInputWrap. The fields cover initializer, tactics and formation JSON text,
 * their changed flags, shot target and control-point coordinates, flight duration, shot style
 * flags, and manual-operation settings. Each setter reads argument 1 from the Lua stack, converts
 * it to the C# type and forwards it, returning 0 results. Each getter calls the singleton, pushes
 * one converted value and returns 1. The wrappers keep no state of their own, so values persist
 * only in EmulatorInput between calls. Init must run before any script uses the table.
 */
using UnityEngine;
using AOT;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using ActionLayer;

public class EmulatorInputWrap
{
	static LuaCoreLib.CFunction setInitializerJsonFunction;
	static LuaCoreLib.CFunction getInitializerJsonFunction;
	static LuaCoreLib.CFunction getTacticsJsonFunction;
	static LuaCoreLib.CFunction setTacticsJsonFunction;
	static LuaCoreLib.CFunction getIsTacticsChangedFunction;
	static LuaCoreLib.CFunction setIsTacticsChangedFunction;
	static LuaCoreLib.CFunction getFormatonJsonFunction;
	static LuaCoreLib.CFunction setFormationJsonFunction;
	static LuaCoreLib.CFunction getIsFormationChangedFunction;
	static LuaCoreLib.CFunction setIsFormationChangedFunction;
	static LuaCoreLib.CFunction getShootTargetPositionXFunction;
	static LuaCoreLib.CFunction setShootTargetPositionXFunction;
	static LuaCoreLib.CFunction getShootTargetPositionYFunction;
	static LuaCoreLib.CFunction setShootTargetPositionYFunction;
	static LuaCoreLib.CFunction getShootTargetPositionHeightFunction;
	static LuaCoreLib.CFunction setShootTargetPositionHeightFunction;
	static LuaCoreLib.CFunction getShootControlPointXFunction;
	static LuaCoreLib.CFunction setShootControlPointXFunction;
	static LuaCoreLib.CFunction getShootControlPointYFunction;
	static LuaCoreLib.CFunction setShootControlPointYFunction;
	static LuaCoreLib.CFunction getFlyDurationFunction;
	static LuaCoreLib.CFunction setFlyDurationFunction;
	static LuaCoreLib.CFunction getIsShootHighFunction;
	static LuaCoreLib.CFunction setIsShootHighFunction;
	static LuaCoreLib.CFunction getIsTouchShootFunction;
	static LuaCoreLib.CFunction setIsTouchShootFunction;
	static LuaCoreLib.CFunction getManualOperateTypeFunction;
	static LuaCoreLib.CFunction setManualOperateTypeFunction;
	static LuaCoreLib.CFunction getManualOperateDirectionIndexFunction;
	static LuaCoreLib.CFunction setManualOperateDirectionIndexFunction;
	static LuaCoreLib.CFunction getManualOperateTargetOnfieldIdFunction;
	static LuaCoreLib.CFunction setManualOperateTargetOnfieldIdFunction;
	public EmulatorInputWrap()
	{
	}
	
	public static void Init(System.IntPtr L)
	{
		// Init builds one table and adds a getter and a setter for each field. After pushcfunction
		// the table is at -2; setfield stores the function under the given key and pops it, so the
		// table stays at -2 for the next pair.
		LuaCoreLib.newtable (L);
		
		LuaCoreLib.pushcfunction(L, SetInitializerJson);
		LuaCoreLib.setfield(L, -2, "SetInitializerJson");
		
		LuaCoreLib.pushcfunction(L, GetInitializerJson);
		LuaCoreLib.setfield(L, -2, "GetInitializerJson");
		
		LuaCoreLib.pushcfunction(L, GetTacticsJson);
		LuaCoreLib.setfield(L, -2, "GetTacticsJson");
		
		LuaCoreLib.pushcfunction(L, SetTacticsJson);
		LuaCoreLib.setfield(L, -2, "SetTacticsJson");
		
		LuaCoreLib.pushcfunction(L, GetIsTacticsChanged);
		LuaCoreLib.setfield(L, -2, "GetIsTacticsChanged");
		
		LuaCoreLib.pushcfunction(L, SetIsTacticsChanged);
		LuaCoreLib.setfield(L, -2, "SetIsTacticsChanged");
		
		// The Lua key matches the method spelling "GetFormatonJson", while its setter is keyed
		// "SetFormationJson". Scripts must use both spellings exactly, and renaming either means
		// changing key and callback together.
		LuaCoreLib.pushcfunction(L, GetFormatonJson);
		LuaCoreLib.setfield(L, -2, "GetFormatonJson");
		
		LuaCoreLib.pushcfunction(L, SetFormationJson);
		LuaCoreLib.setfield(L, -2, "SetFormationJson");
		
		LuaCoreLib.pushcfunction(L, GetIsFormationChanged);
		LuaCoreLib.setfield(L, -2, "GetIsFormationChanged");
		
		LuaCoreLib.pushcfunction(L, SetIsFormationChanged);
		LuaCoreLib.setfield(L, -2, "SetIsFormationChanged");
		
		LuaCoreLib.pushcfunction(L, GetShootTargetPositionX);
		LuaCoreLib.setfield(L, -2, "GetShootTargetPositionX");
		
		LuaCoreLib.pushcfunction(L, SetShootTargetPositionX);
		LuaCoreLib.setfield(L, -2, "SetShootTargetPositionX");
		
		LuaCoreLib.pushcfunction(L, GetShootTargetPositionY);
		LuaCoreLib.setfield(L, -2, "GetShootTargetPositionY");
		
		LuaCoreLib.pushcfunction(L, SetShootTargetPositionY);
		LuaCoreLib.setfield(L, -2, "SetShootTargetPositionY");
		
		LuaCoreLib.pushcfunction(L, GetShootTargetPositionHeight);
		LuaCoreLib.setfield(L, -2, "GetShootTargetPositionHeight");
		
		LuaCoreLib.pushcfunction(L, SetShootTargetPositionHeight);
		LuaCoreLib.setfield(L, -2, "SetShootTargetPositionHeight");
		
		LuaCoreLib.pushcfunction(L, GetShootControlPointX);
		LuaCoreLib.setfield(L, -2, "GetShootControlPointX");
		
		LuaCoreLib.pushcfunction(L, SetShootControlPointX);
		LuaCoreLib.setfield(L, -2, "SetShootControlPointX");
		
		LuaCoreLib.pushcfunction(L, GetShootControlPointY);
		LuaCoreLib.setfield(L, -2, "GetShootControlPointY");
		
		LuaCoreLib.pushcfunction(L, SetShootControlPointY);
		LuaCoreLib.setfield(L, -2, "SetShootControlPointY");
		
		LuaCoreLib.pushcfunction(L, GetFlyDuration);
		LuaCoreLib.setfield(L, -2, "GetFlyDuration");
		
		LuaCoreLib.pushcfunction(L, SetFlyDuration);
		LuaCoreLib.setfield(L, -2, "SetFlyDuration");
		
		LuaCoreLib.pushcfunction(L, GetIsShootHigh);
		LuaCoreLib.setfield(L, -2, "GetIsShootHigh");
		
		LuaCoreLib.pushcfunction(L, SetIsShootHigh);
		LuaCoreLib.setfield(L, -2, "SetIsShootHigh");
		
		LuaCoreLib.pushcfunction(L, GetIsTouchShoot);
		LuaCoreLib.setfield(L, -2, "GetIsTouchShoot");
		
		LuaCoreLib.pushcfunction(L, SetIsTouchShoot);
		LuaCoreLib.setfield(L, -2, "SetIsTouchShoot");
		
		LuaCoreLib.pushcfunction(L, GetManualOperateType);
		LuaCoreLib.setfield(L, -2, "GetManualOperateType");
		
		LuaCoreLib.pushcfunction(L, SetManualOperateType);
		LuaCoreLib.setfield(L, -2, "SetManualOperateType");
		
		LuaCoreLib.pushcfunction(L, GetManualOperateDirectionIndex);
		LuaCoreLib.setfield(L, -2, "GetManualOperateDirectionIndex");
		
		LuaCoreLib.pushcfunction(L, SetManualOperateDirectionIndex);
		LuaCoreLib.setfield(L, -2, "SetManualOperateDirectionIndex");
		
		LuaCoreLib.pushcfunction(L, GetManualOperateTargetOnfieldId);
		LuaCoreLib.setfield(L, -2, "GetManualOperateTargetOnfieldId");
		
		LuaCoreLib.pushcfunction(L, SetManualOperateTargetOnfieldId);
		LuaCoreLib.setfield(L, -2, "SetManualOperateTargetOnfieldId");
		
		// setglobal pops the table and binds it to the global name. Running Init again on the same
		// state replaces the earlier table.
		LuaCoreLib.setglobal(L, "EmulatorInputWrap");
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetInitializerJson(System.IntPtr L) 
	{
		string value = LuaCoreLib.tostring(L, 1);
		EmulatorInput.GetInstance().SetInitializerJson(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetInitializerJson(System.IntPtr L) 
	{
		string value = EmulatorInput.GetInstance().GetInitializerJson();
		if(value != null){
			LuaCoreLib.pushstring(L,value);
		}else{
			LuaCoreLib.pushnil(L);
		}
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetTacticsJson(System.IntPtr L) 
	{
		string value = EmulatorInput.GetInstance().GetTacticsJson();
		if(value != null){
			LuaCoreLib.pushstring(L,value);
		}else{
			LuaCoreLib.pushnil(L);
		}
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetTacticsJson(System.IntPtr L) 
	{
		string value = LuaCoreLib.tostring(L, 1);
		EmulatorInput.GetInstance().SetTacticsJson(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetIsTacticsChanged(System.IntPtr L) 
	{
		bool value = EmulatorInput.GetInstance().GetIsTacticsChanged();
		LuaCoreLib.pushboolean(L,(bool)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetIsTacticsChanged(System.IntPtr L) 
	{
		bool value = LuaCoreLib.toboolean(L, 1);
		EmulatorInput.GetInstance().SetIsTacticsChanged(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetFormatonJson(System.IntPtr L) 
	{
		string value = EmulatorInput.GetInstance().GetFormatonJson();
		if(value != null){
			LuaCoreLib.pushstring(L,value);
		}else{
			LuaCoreLib.pushnil(L);
		}
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetFormationJson(System.IntPtr L) 
	{
		string value = LuaCoreLib.tostring(L, 1);
		EmulatorInput.GetInstance().SetFormationJson(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetIsFormationChanged(System.IntPtr L) 
	{
		bool value = EmulatorInput.GetInstance().GetIsFormationChanged();
		LuaCoreLib.pushboolean(L,(bool)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetIsFormationChanged(System.IntPtr L) 
	{
		bool value = LuaCoreLib.toboolean(L, 1);
		EmulatorInput.GetInstance().SetIsFormationChanged(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetShootTargetPositionX(System.IntPtr L) 
	{
		double value = EmulatorInput.GetInstance().GetShootTargetPositionX();
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetShootTargetPositionX(System.IntPtr L) 
	{
		float value = (float)LuaCoreLib.tonumber(L, 1);
		EmulatorInput.GetInstance().SetShootTargetPositionX(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetShootTargetPositionY(System.IntPtr L) 
	{
		double value = EmulatorInput.GetInstance().GetShootTargetPositionY();
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetShootTargetPositionY(System.IntPtr L) 
	{
		float value = (float)LuaCoreLib.tonumber(L, 1);
		EmulatorInput.GetInstance().SetShootTargetPositionY(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetShootTargetPositionHeight(System.IntPtr L) 
	{
		double value = EmulatorInput.GetInstance().GetShootTargetPositionHeight();
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetShootTargetPositionHeight(System.IntPtr L) 
	{
		float value = (float)LuaCoreLib.tonumber(L, 1);
		EmulatorInput.GetInstance().SetShootTargetPositionHeight(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetShootControlPointX(System.IntPtr L) 
	{
		double value = EmulatorInput.GetInstance().GetShootControlPointX();
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetShootControlPointX(System.IntPtr L) 
	{
		float value = (float)LuaCoreLib.tonumber(L, 1);
		EmulatorInput.GetInstance().SetShootControlPointX(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetShootControlPointY(System.IntPtr L) 
	{
		double value = EmulatorInput.GetInstance().GetShootControlPointY();
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetShootControlPointY(System.IntPtr L) 
	{
		float value = (float)LuaCoreLib.tonumber(L, 1);
		EmulatorInput.GetInstance().SetShootControlPointY(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetFlyDuration(System.IntPtr L) 
	{
		double value = EmulatorInput.GetInstance().GetFlyDuration();
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetFlyDuration(System.IntPtr L) 
	{
		float value = (float)LuaCoreLib.tonumber(L, 1);
		EmulatorInput.GetInstance().SetFlyDuration(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetIsShootHigh(System.IntPtr L) 
	{
		bool value = EmulatorInput.GetInstance().GetIsShootHigh();
		LuaCoreLib.pushboolean(L,(bool)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetIsShootHigh(System.IntPtr L) 
	{
		bool value = LuaCoreLib.toboolean(L, 1);
		EmulatorInput.GetInstance().SetIsShootHigh(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetIsTouchShoot(System.IntPtr L) 
	{
		bool value = EmulatorInput.GetInstance().GetIsTouchShoot();
		LuaCoreLib.pushboolean(L,(bool)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetIsTouchShoot(System.IntPtr L) 
	{
		bool value = LuaCoreLib.toboolean(L, 1);
		EmulatorInput.GetInstance().SetIsTouchShoot(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetManualOperateType(System.IntPtr L) 
	{
		// The enum is cast to its int value and then pushed as a number, so Lua sees only the
		// integer. A member with value 2 reaches Lua as 2, and SetManualOperateType turns 2 back
		// into that member.
		double value = (int)EmulatorInput.GetInstance().GetManualOperateType();
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetManualOperateType(System.IntPtr L) 
	{
		// The double is truncated toward zero to an int before the enum cast, so 2.9 becomes 2 and
		// -0.5 becomes 0.
		ActionLayer.ManualOperateType value = (ActionLayer.ManualOperateType)(int)LuaCoreLib.tonumber(L, 1);
		EmulatorInput.GetInstance().SetManualOperateType(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetManualOperateDirectionIndex(System.IntPtr L) 
	{
		// Pushes the direction index as one Lua number.
		double value = EmulatorInput.GetInstance().GetManualOperateDirectionIndex();
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetManualOperateDirectionIndex(System.IntPtr L) 
	{
		// The cast to int truncates toward zero, so 3.7 is stored as 3.
		int value = (int)LuaCoreLib.tonumber(L, 1);
		EmulatorInput.GetInstance().SetManualOperateDirectionIndex(value);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int GetManualOperateTargetOnfieldId(System.IntPtr L) 
	{
		// Pushes the target id as one Lua number.
		double value = EmulatorInput.GetInstance().GetManualOperateTargetOnfieldId();
		LuaCoreLib.pushnumber(L,(double)value);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCoreLib.CFunction))]
	public static int SetManualOperateTargetOnfieldId(System.IntPtr L) 
	{
		// Truncated to int like the direction index, so 12.6 becomes 12.
		int value = (int)LuaCoreLib.tonumber(L, 1);
		EmulatorInput.GetInstance().SetManualOperateTargetOnfieldId(value);
		return 0;
	}
}
