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
            string chunk =
                "local arr = ActionLayer.MatchInfo.CreateAthleteArray()\n" +
                "local m = ActionLayer.MatchInfo()\n" +
                "m.PlayerScore = given.OpponentScore - 5\n" +
                "m.OpponentScore = m.PlayerScore + 1\n" +
                "m.ToAthleteId = arr\n" +
                "return m, #arr";
            int rc = LuaCoreLib.luaL_loadstring(l, chunk);
            if (rc == 0)
                rc = LuaCoreLib.pcall(l, 0, 2, 0);
            Assert.True(rc == 0, LuaCoreLib.tostring(l, -1));

            MatchInfo info;
            LuaHub.GetLua(l, -2, out info);
            Assert.Equal(22.0, LuaCoreLib.tonumber(l, -1));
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
