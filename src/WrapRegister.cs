/*
 * Installs the Lua bindings by calling ten wrapper Init methods on one Lua state. The Time,
 * TimeLine and PlaybackCenter wrappers each leave a global table, so this must run before Lua code
 * uses those tables.
 */
using System;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using ProtoCfg;
using ProtoCfg.ActionLayer.Data;
using ProtoCfg.ActionLayer.Match;
using UnityEngine;
using Vectrosity;
using ActionLayer;
using LuaInterface;
using AOT;
using PBActionLayer;
using Wise.Wrap;
using QuickVR;

public class WrapRegister
{
    public static void Init(IntPtr L)
    {
        TimeWrap.Init(L);
        TimeLineWrap.Init(L);
        GameHubWrap.Init(L);
        EmulatorInputWrap.Init(L);
        CameraCtrlWrap.Init(L);
        BallActionExecutorWrap.Init(L);
        DeadBallTimeManagerWrap.Init(L);
        DemoMatchUtilWrap.Init(L);
        ManualOperationUtilsWrap.Init(L);
        PlaybackCenterWrap.Init(L);
    }
}
