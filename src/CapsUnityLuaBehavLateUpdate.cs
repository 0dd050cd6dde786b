/*
 * Calls the Lua function lateUpdate through CallLuaFunc from Unity's LateUpdate, once per frame
 * while enabled.
 */
using UnityEngine;

public class CapsUnityLuaBehavLateUpdate : CapsUnityLuaBehavEx
{

    void LateUpdate()
    {
        CallLuaFunc<CapsUnityLuaBehavLateUpdate>("lateUpdate");
    }

}
