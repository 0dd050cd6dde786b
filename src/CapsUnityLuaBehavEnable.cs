/*
 * Relays Unity's OnEnable and OnDisable messages to the Lua functions onEnable and onDisable
 * through CallLuaFunc.
 */
using UnityEngine;

public class CapsUnityLuaBehavEnable : CapsUnityLuaBehavEx
{

    void OnEnable()
    {
        CallLuaFunc<CapsUnityLuaBehavEnable>("onEnable");
    }
    void OnDisable()
    {
        CallLuaFunc<CapsUnityLuaBehavEnable>("onDisable");
    }

}
