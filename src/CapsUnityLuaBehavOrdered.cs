/*
 * Keeps a static registry of CapsUnityLuaBehavOrdered instances grouped by Order; Awake fills it
 * and OnDestroy empties it. DoOrdered walks a snapshot of the registry, lowest Order first and in
 * wake order within a group, and calls work on each live, enabled, active instance that its
 * predicate accepts. CallOrdered, the ordered Start and the Update and LateUpdate drivers all go
 * through DoOrdered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CapsUnityLuaBehavOrdered : CapsUnityLuaBehavEx
{

    /// <summary>
    /// Groups are created on first use and never removed, so a group can stay here empty after all
    /// its members are destroyed.
    /// </summary>
    protected internal static SortedList<int, LinkedList<LuaBehavOrderInfo>> ScriptOrderList = new SortedList<int, LinkedList<LuaBehavOrderInfo>>();
    /// <summary>
    /// Holds instances that have woken but have not yet had the ordered start call; Start's sweep
    /// and OnDestroy take them out.
    /// </summary>
    protected internal static HashSet<CapsUnityLuaBehavOrdered> UnstartedBehavList = new HashSet<CapsUnityLuaBehavOrdered>();

    protected internal Dictionary<string, int> OrderFlags = new Dictionary<string, int>();
    protected internal LuaBehavOrderInfo SelfOrderInfo;

    /// <summary>
    /// Read only once, when Awake calls PrepareOrder, so changing it afterwards does not move the
    /// instance to another group.
    /// </summary>
    public int Order;

    protected internal void PrepareOrder()
    {
        SelfOrderInfo = new LuaBehavOrderInfo { order = Order, wr = new WeakReference(this) };

        LinkedList<LuaBehavOrderInfo> orderGroup = null;
        if (!ScriptOrderList.TryGetValue(Order, out orderGroup))
            ScriptOrderList[Order] = orderGroup = new LinkedList<LuaBehavOrderInfo>();

        // Keeping the node lets DestroyOrder unlink this entry directly, without searching the
        // group.
        SelfOrderInfo.node = orderGroup.AddLast(SelfOrderInfo);
    }
    protected internal void DestroyOrder()
    {

        SelfOrderInfo.node.List.Remove(SelfOrderInfo.node);
    }

    public static void CallOrdered(string name, int flag, params object[] args)
    {
        if (!string.IsNullOrEmpty(name))
        {
            DoOrdered(delegate(CapsUnityLuaBehavOrdered behav)
            {
                behav.CallLuaFunc<CapsUnityLuaBehavOrdered>(name, args);
            }, delegate(CapsUnityLuaBehavOrdered behav)
            {
                // lastFlag stays 0 for a name this behaviour has not seen, so a flag of 0 or below
                // never runs. Example: calls with flags 5, 5, 3, 6 reach a behaviour only on the
                // first and the last.
                int lastFlag;
                behav.OrderFlags.TryGetValue(name, out lastFlag);
                if (lastFlag < flag)
                {
                    // The flag is stored before work runs. A behaviour skipped as disabled or
                    // inactive never gets here, so it records nothing and can still run that flag
                    // later.
                    behav.OrderFlags[name] = flag;
                    return true;
                }
                return false;
            });
        }
    }
    protected internal class LuaBehavOrderInfo
    {
        public LinkedListNode<LuaBehavOrderInfo> node;
        public WeakReference wr;
        public int order;
    }
    public static void DoOrdered(Action<CapsUnityLuaBehavOrdered> work, Func<CapsUnityLuaBehavOrdered, bool> predict)
    {
        //backup list to avoid modification of lst
        var bakList = new LuaBehavOrderInfo[ScriptOrderList.Count][];
        int j = 0;
        // SortedList enumerates its keys in ascending order, so groups with a lower Order run
        // first; instances that wake during the pass are not in this snapshot.
        foreach (var item in ScriptOrderList)
        {
            bakList[j] = item.Value.ToArray();
            j++;
        }

        foreach (var item in bakList)
        {
            foreach (var wri in item)
            {
                CapsUnityLuaBehavOrdered behav = null;
                try
                {
                    if (wri.wr.IsAlive)
                        behav = wri.wr.Target as CapsUnityLuaBehavOrdered;
                }
                catch { }

                // The predicate runs only after the enabled and active checks pass, so its side
                // effects, such as CallOrdered's flag update or Start's set removal, touch only
                // behaviours that then get work.
                if (behav != null && behav.enabled && behav.gameObject.activeInHierarchy && predict(behav))
                {
                    work(behav);
                }
            }
        }
    }
    void Awake()
    {
        PrepareOrder();
        UnstartedBehavList.Add(this);
    }
    void OnDestroy()
    {
        DestroyOrder();
        // One destroyed before its first ordered Start is let go too.
        UnstartedBehavList.Remove(this);
    }
    void Start()
    {
        // The first pending instance whose Start fires sweeps every pending one in Order sequence,
        // so instances already swept find themselves out of the set when their own Start arrives.
        if (UnstartedBehavList.Contains(this))
        {
            DoOrdered(delegate(CapsUnityLuaBehavOrdered behav)
            {
                behav.CallLuaFunc<CapsUnityLuaBehavOrdered>("start");

            }, delegate(CapsUnityLuaBehavOrdered behav)
            {
                // Remove returns true only for an instance that is still pending, so each one gets
                // start once; a disabled or inactive one stays pending for a later sweep.
                return UnstartedBehavList.Remove(behav);
            });
        }
    }
}
