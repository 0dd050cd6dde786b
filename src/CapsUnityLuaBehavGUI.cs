/*
 * Calls the Lua function onGUI through CallLuaFunc whenever Unity sends OnGUI, which may happen
 * several times per frame.
 */
using UnityEngine;

public class CapsUnityLuaBehavGUI : CapsUnityLuaBehavEx
{

    void OnGUI()
    {
        CallLuaFunc<CapsUnityLuaBehavGUI>("onGUI");
    }

}
