/*
 * Calls the Lua function start through CallLuaFunc when Unity sends Start, before this component's
 * first Update.
 */
using UnityEngine;

public class CapsUnityLuaBehavStart : CapsUnityLuaBehavEx
{

    void Start()
    {
        CallLuaFunc<CapsUnityLuaBehavStart>("start");
    }

}
