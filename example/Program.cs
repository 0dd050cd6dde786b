// The host's part: builds the match scene in code and runs frames.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using ActionLayer;
using UnityEngine;
using Valvalor.LuaLib;
using Valvalor.UnityFramework;

public static class Program
{
    static readonly string[] Watched = { "player9", "player10", "player11", "opponent10" };

    /// <summary>
    /// Example &lt;match data file&gt; [frames, default 400] [Lua script]: plays the match for that many
    /// frames ("demo" for the demo match; "gacha" runs the gacha scene instead, without a match). The
    /// script runs on the main Lua state once the scene is built; if it defines a global
    /// OnFrame(frame), that is called after every frame.
    /// </summary>
    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.WriteLine("usage: Example <match data file> | demo | gacha [frames] [Lua script]");
            return 2;
        }
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        int frames = args.Length > 1 ? int.Parse(args[1]) : 400;
        GameHub hub = args[0] == "gacha" ? null : MatchScene.Build(args[0]);
        if (hub == null)
        {
            GachaScene.Build();
        }
        try
        {
            return Play(hub, frames, args.Length > 2 ? args[2] : null);
        }
        finally
        {
            MatchScene.Close();
        }
    }

    static int Play(GameHub hub, int frames, string script)
    {
        IntPtr l = UnityLua.GlobalLua.L;
        if (script != null && RunScript(l, script) != 0)
        {
            return 1;
        }

        bool loading = true;
        int lastHalfSecond = -1;
        string lastPositions = null;
        Stopwatch clock = Stopwatch.StartNew();
        for (int frame = 1; frame <= frames; frame++)
        {
            // Frames keep to real time, as an engine's do, so the core game's thread stays ahead.
            Thread.Sleep(Math.Max(0, (int)(frame * EngineHost.FrameTime * 1000f - clock.ElapsedMilliseconds)));
            if (hub == null)
            {
                EngineHost.RunFrame();
                if (OnFrame(l, frame) != 0)
                {
                    return 1;
                }
                continue;
            }
            MatchKeyFrame next;
            bool hasNext = DataProvider.matchKeyFrameQueue.TryPeek(out next);
            int eventCount = hub.matchEventCount;
            EngineHost.RunFrame();
            float time = TimeLine.GetInstance().TLMatchTime();
            if (loading && GameObject.Find("/MatchLoading") == null)
            {
                loading = false;
                Console.WriteLine("frame {0}: MatchLoading removed", frame);
            }
            if (hasNext && hub.matchEventCount > eventCount)
            {
                Console.WriteLine("frame {0}: t={1:F2} event {2} (stage {3}, score {4}:{5})", frame, time, next.MatchEvent, next.MatchInfo.Stage, next.MatchInfo.PlayerScore, next.MatchInfo.OpponentScore);
            }
            if ((int)(time * 2) != lastHalfSecond && Positions() != lastPositions)
            {
                lastHalfSecond = (int)(time * 2);
                lastPositions = Positions();
                Console.WriteLine("frame {0}: t={1:F2} {2}", frame, time, lastPositions);
            }
            if (OnFrame(l, frame) != 0)
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Runs the script file on l, its own folder first on package.path for the modules beside it
    /// (common.lua). Nonzero on a Lua error.
    /// </summary>
    public static int RunScript(IntPtr l, string script)
    {
        LuaCoreLib.luaL_loadstring(l, "package.path = [[" + Path.Combine(Path.GetDirectoryName(Path.GetFullPath(script)), "?.lua") + ";]] .. package.path");
        return LuaFuncHelper.PushArgsAndCallRaw(l) == 0 ? RunLua(l, "dofile", script) : 1;
    }

    /// <summary>Calls the script's global OnFrame(frame) if it defines one. Nonzero on a Lua error.</summary>
    public static int OnFrame(IntPtr l, int frame)
    {
        LuaCoreLib.getglobal(l, "OnFrame");
        bool defined = LuaCoreLib.isfunction(l, -1);
        LuaCoreLib.pop(l, 1);
        return defined ? RunLua(l, "OnFrame", frame) : 0;
    }

    static string Positions()
    {
        string line = "ball " + Format(GameObject.Find("Ball").transform.position);
        foreach (string name in Watched)
        {
            line += "  " + name + " " + Format(GameObject.Find(name).transform.position);
        }
        return line;
    }

    static string Format(Vector3 v)
    {
        return string.Format("({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);
    }

    static int RunLua(IntPtr l, string function, object argument)
    {
        LuaCoreLib.getglobal(l, function);
        return LuaFuncHelper.PushArgsAndCallRaw(l, argument);
    }
}
