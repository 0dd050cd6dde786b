/*
 * Derives from CapsUnityLuaBehavEx and adds no members, so everything it does comes from that
 * base.
 */
using UnityEngine;

public class LuaEventTriggerBase : CapsUnityLuaBehavEx
{


}
