/*
 * Drives one ordered lateUpdate pass per frame over the registered CapsUnityLuaBehavOrdered
 * instances through DoOrdered. The static UpdateFrame is shared by every instance of this class,
 * so only the first LateUpdate of a frame starts the pass.
 */
using UnityEngine;

public class CapsUnityLuaBehavLateUpdateOrdered : CapsUnityLuaBehavEx
{

    protected internal static int UpdateFrame = 0;
    void LateUpdate()
    {
        // Example: with two instances in frame 42, the first stores 42 and runs the pass, and the
        // second finds 42 < 42 false and skips.
        if (UpdateFrame < Time.frameCount)
        {
            UpdateFrame = Time.frameCount;
            CapsUnityLuaBehavOrdered.DoOrdered(delegate(CapsUnityLuaBehavOrdered behav)
            {
                behav.CallLuaFunc<CapsUnityLuaBehavOrdered>("lateUpdate");

            }, delegate(CapsUnityLuaBehavOrdered behav)
            {
                return true;
            });
        }
    }

}
