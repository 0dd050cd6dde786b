/*
 * Plays a scripted hero sequence as a list of clips, each driving the camera, the ball and every
 * player controller at once, and relays its milestones to Lua. The camera controller reports each
 * clip's end through OnClipEnds, which starts the next clip or, after the last one, calls the Lua
 * end handler. Player controllers call OnManualOperateStart and OnHeroMatchEvent when their
 * animations cross trigger times. The Lua module is required in Awake, so its bridge functions
 * exist before any callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Valvalor.LuaWrap;
using Valvalor.UnityFramework;
using Valvalor.LuaLib;
using ActionLayer;

/// <summary>
/// 英雄球控制器
/// </summary>
public class HeroMatchController : MonoBehaviour {
    private static HeroMatchController instance = null;
    public static HeroMatchController GetInstance()
    {
        // The scene's instance is found on the first request and cached. The result is null if
        // none exists.
        if (instance == null)
        {
            instance = (HeroMatchController)FindObjectOfType(typeof(HeroMatchController));
        }

        return instance;
    }

    public HeroMatchCameraController cameraCtrl;
    public HeroMatchBallController ballCtrl;
    public HeroMatchPlayerController[] playerCtrls;

    public List<HeroMatchClip> clips;
    /// <summary>
    /// This is the current clip's index. It is -1 before the first clip, so StartClip's increment
    /// makes it 0.
    /// </summary>
    private int index;

    //lua res
    private byte[] _OnHeroMatchManualOperate = LuaLibEx.ASCIIEncode("HeroMatchBridge_OnManualOperateStart");
    private byte[] _OnHeroMatchEvent = LuaLibEx.ASCIIEncode("HeroMatchBridge_OnHeroMatchEvent");
    private byte[] _OnHeroMatchEnds = LuaLibEx.ASCIIEncode("HeroMatchBridge_OnHeroMatchEnds");

    void Awake()
    {
        InitLua();
    }

    void Start()
    {
        index = -1;
        StartCoroutine(DelayStartMatch());
    }

    private bool StartClip()
    {
        index++;

        if (index < clips.Count)
        {
            cameraCtrl.StartHeroMatchClip(clips[index].cameraAction, clips[index].fovList);
            ballCtrl.StartHeroMatchClip(clips[index].ballAction, clips[index].ballPosition);
            // playerActions is read by controller index, so every clip needs an entry for each
            // player controller.
            for (int i = 0; i < playerCtrls.Length; i++)
            {
                playerCtrls[i].StartHeroMatchClip(clips[index].playerActions[i]);
            }

            return true;
        }

        return false;
    }

    public void OnClipEnds()
    {
        if (StartClip() == false)
        {
            OnHeroMatchEnds();
        }
    }

    private IEnumerator DelayStartMatch()
    {
        // The delay lets every controller's Start, which fetches its Animator, run before the
        // first clip plays.
        yield return new WaitForSeconds(0.1f);

        StartClip();
    }
  
	/// <summary>
	/// >> Lua 调用 << 初始化
	/// </summary>
	private void InitLua()
    {
        IntPtr L = UnityLua.GlobalLua.L;

        //require
        LuaCoreLib.getglobal(L, "require");
        // Calls require with the bridge module name, which loads the module into the global Lua
        // state.
        LuaFuncHelper.PushArgsAndCallRaw(L, "coregame.bridge.HeroMatchBridge");
    }

    /// <summary>
    /// >> Lua 调用 << 开始进入手势操作
    /// </summary>
    public void OnManualOperateStart(ManualOperateType operateType)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        // The stack top is recorded so that any values the call leaves are popped afterwards,
        // keeping the shared Lua stack balanced.
        int oldTop = LuaCoreLib.gettop(L);

        int stackPos = LuaBridgeHelper.PreparePCall(L, _OnHeroMatchManualOperate);
        // The enum is passed to Lua as its integer value.
        LuaCoreLib.pushnumber(L, (int)operateType);
        LuaBridgeHelper.ErrHandledPCall(L, stackPos, 1);

        int newTop = LuaCoreLib.gettop(L);
        if (newTop > oldTop)
            LuaCoreLib.pop(L, newTop - oldTop);
    }

    /// <summary>
    /// >> Lua 调用 << 触发事件
    /// </summary>
    public void OnHeroMatchEvent(int eventType)
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);

        int stackPos = LuaBridgeHelper.PreparePCall(L, _OnHeroMatchEvent);
        LuaCoreLib.pushnumber(L, eventType);
        LuaBridgeHelper.ErrHandledPCall(L, stackPos, 1);

        int newTop = LuaCoreLib.gettop(L);
        if (newTop > oldTop)
            LuaCoreLib.pop(L, newTop - oldTop);
    }

    /// <summary>
    /// >> Lua 调用 << 整个英雄球演出完成
    /// </summary>
    public void OnHeroMatchEnds()
    {
        IntPtr L = UnityLua.GlobalLua.L;
        int oldTop = LuaCoreLib.gettop(L);

        int stackPos = LuaBridgeHelper.PreparePCall(L, _OnHeroMatchEnds);
        LuaBridgeHelper.ErrHandledPCall(L, stackPos, 0);

        int newTop = LuaCoreLib.gettop(L);
        if (newTop > oldTop)
            LuaCoreLib.pop(L, newTop - oldTop);
    }
}
