/*
 * Drives one ordered update pass per frame over the registered CapsUnityLuaBehavOrdered instances
 * through DoOrdered. Its static UpdateFrame is separate from the LateUpdate driver's field, and
 * only the first Update of a frame starts the pass.
 */
using UnityEngine;

public class CapsUnityLuaBehavUpdateOrdered : CapsUnityLuaBehavEx
{

    protected internal static int UpdateFrame = 0;
    void Update()
    {
        // Example: with three instances in frame 42, the first stores 42 and runs the pass, and
        // the other two find 42 < 42 false and skip.
        if (UpdateFrame < Time.frameCount)
        {
            UpdateFrame = Time.frameCount;
            CapsUnityLuaBehavOrdered.DoOrdered(delegate(CapsUnityLuaBehavOrdered behav)
            {
                behav.CallLuaFunc<CapsUnityLuaBehavOrdered>("update");

            }, delegate(CapsUnityLuaBehavOrdered behav)
            {
                return true;
            });
        }
    }

}
