// Shared by the test files: the scene the example builds, Lua run on the main state, example
// scripts and frames as the start command runs them. Each test closes its scene with MatchScene.Close.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ActionLayer;
using UnityEngine;
using Valvalor.LuaLib;
using Valvalor.UnityFramework;
using Xunit;

public static class TestLua
{
    /// <summary>Frames played since the scene was built, as the example numbers them for OnFrame.</summary>
    public static int FrameNumber { get; private set; }

    public static IntPtr L
    {
        get { return UnityLua.GlobalLua.L; }
    }

    /// <summary>The example's scene for a match data file of coregame/data, or "demo".</summary>
    public static GameHub Build(string matchFile)
    {
        FrameNumber = 0;
        return MatchScene.Build(matchFile == "demo" ? matchFile : Path.Combine(AppContext.BaseDirectory, "lua", "coregame", "data", matchFile));
    }

    /// <summary>
    /// Runs a chunk on the main state and returns its first result as Lua's tostring gives it.
    /// </summary>
    public static string Run(string chunk)
    {
        IntPtr l = L;
        int top = LuaCoreLib.gettop(l);
        int rc = LuaCoreLib.luaL_loadstring(l, "local r = (function() " + chunk + "\nend)() return tostring(r)");
        if (rc == 0)
            rc = LuaCoreLib.pcall(l, 0, 1, 0);
        string result = LuaCoreLib.tostring(l, -1);
        LuaCoreLib.settop(l, top);
        Assert.True(rc == 0, result);
        return result;
    }

    /// <summary>Runs the settings chunk, then an example script as the start command does.</summary>
    public static void Script(string script, string settings = "")
    {
        Run(settings);
        string path = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "example", "scripts", script);
        Assert.Equal(0, Program.RunScript(L, path));
    }

    /// <summary>
    /// Plays frames as the example does, each followed by the script's OnFrame, until done holds
    /// (at most frames of them). The example's frames keep to real time, so the core game's thread
    /// stays ahead of the match clock; here each frame first waits (up to 10 s) while the core game
    /// runs and is not yet 3 s ahead (as when play begins), but not while it waits for the user.
    /// </summary>
    public static void PlayUntil(Func<bool> done, int frames = 3000)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (CoreGameBehind() && clock.Elapsed.TotalSeconds < 10)
            {
                Thread.Sleep(1);
            }
            EngineHost.RunFrame();
            Assert.Equal(0, Program.OnFrame(L, ++FrameNumber));
        }
        Assert.True(done(), "not reached by frame " + FrameNumber + ", match time " + TimeLine.GetInstance().TLMatchTime());
    }

    static bool CoreGameBehind()
    {
        Thread coreGame = MatchScene.CoreGame;
        // Before its first step latestTime is 0; after it, isRunning is false while it waits.
        return coreGame != null && coreGame.IsAlive && (DataProvider.isRunning || DataProvider.latestTime == 0f)
            && DataProvider.latestTime <= TimeLine.GetInstance().TLMatchTime() + 3f;
    }
}
