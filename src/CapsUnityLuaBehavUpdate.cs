/*
 * Calls the Lua function update through CallLuaFunc from Unity's Update, once per frame while
 * enabled.
 */
using UnityEngine;

public class CapsUnityLuaBehavUpdate : CapsUnityLuaBehavEx
{

    void Update()
    {
        CallLuaFunc<CapsUnityLuaBehavUpdate>("update");
    }

}
