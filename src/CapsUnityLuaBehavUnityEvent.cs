/*
 * Offers two public handlers that call the Lua function named by MethodName through CallLuaFunc:
 * one passes no argument and the other passes a Vector2.
 */
using UnityEngine;
using UnityEngine.Events;
using XLua;

public class CapsUnityLuaBehavUnityEvent : CapsUnityLuaBehavEx
{


    public string MethodName;

    public void Handler()
    {
        // A null or empty MethodName makes either handler do nothing.
        if (!string.IsNullOrEmpty(MethodName))
            CallLuaFunc<CapsUnityLuaBehavUnityEvent>(MethodName);
    }
    public void HandlerVector2(Vector2 val)
    {
        if (!string.IsNullOrEmpty(MethodName))
            CallLuaFunc<CapsUnityLuaBehavUnityEvent, Vector2>(MethodName, val);
    }
}
