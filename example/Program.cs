// The host's part: builds the match scene in code and runs frames (written in issue 6).
using System;
using System.Diagnostics;
using System.Globalization;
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
    /// frames. The script runs on the main Lua state once the scene is built; if it defines a global
    /// OnFrame(frame), that is called after every frame.
    /// </summary>
    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.WriteLine("usage: Example <match data file> [frames] [Lua script]");
            return 2;
        }
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        int frames = args.Length > 1 ? int.Parse(args[1]) : 400;
        GameHub hub = MatchScene.Build(args[0]);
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
        if (script != null && RunLua(l, "dofile", script) != 0)
        {
            return 1;
        }

        bool loading = true;
        int lastHalfSecond = -1;
        string lastPositions = null;
        Stopwatch clock = Stopwatch.StartNew();
        for (int frame = 1; frame <= frames; frame++)
        {
            MatchKeyFrame next;
            bool hasNext = DataProvider.matchKeyFrameQueue.TryPeek(out next);
            int eventCount = hub.matchEventCount;
            // Frames keep to real time, as an engine's do, so the core game's thread stays ahead.
            Thread.Sleep(Math.Max(0, (int)(frame * EngineHost.FrameTime * 1000f - clock.ElapsedMilliseconds)));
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
            LuaCoreLib.getglobal(l, "OnFrame");
            bool defined = LuaCoreLib.isfunction(l, -1);
            LuaCoreLib.pop(l, 1);
            if (defined && RunLua(l, "OnFrame", frame) != 0)
            {
                return 1;
            }
        }
        return 0;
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
