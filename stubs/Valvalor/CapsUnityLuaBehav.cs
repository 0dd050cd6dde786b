// Stand-in for the Lua framework's components: CapsUnityLuaBehav (bound to a Lua module by name), CapsUnityLuaBehavEx, ICapsUnityLuaBehavEx.
using System;
using UnityEngine;
using Valvalor.LuaLib;
using Valvalor.UnityFramework;

/// <summary>
/// A component bound to a Lua module: CallLuaFunc(name, ...) requires LuaModule on the main Lua
/// state and calls module.name(behaviour, ...). A module without that function is skipped.
/// </summary>
public class CapsUnityLuaBehav : MonoBehaviour
{
    /// <summary>
    /// The module name as given to require, e.g. "ui.match.Board".
    /// </summary>
    public string LuaModule;

    public void CallLuaFunc(string name, params object[] args)
    {
        IntPtr l = UnityLua.GlobalLua.L;
        using (new LuaStateRecover(l))
        {
            LuaCoreLib.getglobal(l, "require");
            if (LuaFuncHelper.PushArgsAndCallRaw(l, LuaModule) != 0)
                return;
            LuaCoreLib.getglobal(l, "package");
            LuaCoreLib.getfield(l, -1, "loaded");
            LuaCoreLib.getfield(l, -1, LuaModule);
            if (!LuaCoreLib.istable(l, -1))
                return;
            LuaCoreLib.getfield(l, -1, name);
            if (!LuaCoreLib.isfunction(l, -1))
                return;
            object[] all = new object[args.Length + 1];
            all[0] = this;
            args.CopyTo(all, 1);
            LuaFuncHelper.PushArgsAndCallRaw(l, all);
        }
    }
}

/// <summary>
/// Base of the components that forward engine messages to their module; TSelf names the
/// forwarding class.
/// </summary>
public class CapsUnityLuaBehavEx : CapsUnityLuaBehav
{
    public void CallLuaFunc<TSelf>(string name, params object[] args)
    {
        CallLuaFunc(name, args);
    }

    public void CallLuaFunc<TSelf, P1>(string name, P1 p1)
    {
        CallLuaFunc(name, p1);
    }
}

/// <summary>
/// A component that cannot derive from CapsUnityLuaBehav and reports to the one in Major.
/// </summary>
public interface ICapsUnityLuaBehavEx
{
    CapsUnityLuaBehav Major { get; set; }
}

public static class CapsUnityLuaBehavExExtensions
{
    public static void CallLuaFunc(this ICapsUnityLuaBehavEx self, string name, params object[] args)
    {
        self.Major.CallLuaFunc(name, args);
    }

    public static void CallLuaFunc<TSelf, P1>(this TSelf self, string name, P1 p1) where TSelf : ICapsUnityLuaBehavEx
    {
        self.Major.CallLuaFunc(name, p1);
    }
}
