using System;
using ActionLayer;
using Valvalor.LuaLib;
using Valvalor.UnityFramework;
using Xunit;

/// <summary>
/// The generated type hubs on the worker-thread state UnityLuaSimple.Init makes: a record's
/// fields read and written from Lua through its hub, and a static method reached by full name.
/// </summary>
public class LuaHubTests
{
    [Fact]
    public void MatchInfoFieldsAndStaticMethodWorkThroughItsHub()
    {
        UnityLuaSimple.Init();
        IntPtr l = UnityLuaSimple.GlobalLua.L;
        try
        {
            LuaHub.PushLua(l, new MatchInfo { OpponentScore = 7 });
            LuaCoreLib.setglobal(l, "given");
            Assert.Equal("22", TestLua.Run(
                "local arr = ActionLayer.MatchInfo.CreateAthleteArray()\n" +
                "local m = ActionLayer.MatchInfo()\n" +
                "m.PlayerScore = given.OpponentScore - 5\n" +
                "m.OpponentScore = m.PlayerScore + 1\n" +
                "m.ToAthleteId = arr\n" +
                "made = m return #arr", l));

            MatchInfo info;
            LuaCoreLib.getglobal(l, "made");
            LuaHub.GetLua(l, -1, out info);
            Assert.Equal(2, info.PlayerScore);
            Assert.Equal(3, info.OpponentScore);
            Assert.Equal(22, info.ToAthleteId.Length);
        }
        finally
        {
            UnityLuaSimple.GlobalLua.Dispose();
        }
    }
}
