/*
 * Relays Unity's application focus, pause and quit messages to the Lua functions
 * onApplicationFocus, onApplicationPause and onApplicationQuit through CallLuaFunc, and hands on
 * the bool status for focus and pause.
 */
using UnityEngine;

public class CapsUnityLuaBehavApp : CapsUnityLuaBehavEx
{

    void OnApplicationFocus(bool focusStatus)
    {
        CallLuaFunc<CapsUnityLuaBehavApp, bool>("onApplicationFocus", focusStatus);
    }
    void OnApplicationPause(bool pauseStatus)
    {
        CallLuaFunc<CapsUnityLuaBehavApp, bool>("onApplicationPause", pauseStatus);
    }
    void OnApplicationQuit()
    {
        CallLuaFunc<CapsUnityLuaBehavApp>("onApplicationQuit");
    }

}
