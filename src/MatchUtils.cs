/*
 * Exposes a device-level query through LuaBridgeAttribute; GetDeviceLevel always returns null, so
 * callers must handle a null string.
 */
using AlgorithmLayer;
using Valvalor.UnityEx;

using Valvalor.UnityScriptableFramework;
using UnityEngine;

[LuaBridgeAttribute(LuaScript = "coregame.bridge.MatchUtilsBridge", FunctionPrefix = "MatchUtilsBridge")]
public static class MatchUtils
{
	/* Data Related */
    public static string GetDeviceLevel() {
		return null;
    }

}
