using Xunit;

public class ClipAndNamingTests
{
    [Fact]
    public void ClipAttributeTurnsFramesIntoNormalizedTimes()
    {
        var clip = new AnimationClipAttribute { firstTouchBallFrame = 6, lastTouchBallFrame = 20, totalFrame = 30, transitionFrameCount = 10 };
        // 6 of 30 frames puts the first touch at 0.2 of the clip.
        Assert.Equal(0.2f, clip.firstTouchBallNormalizedTime, 5);
        Assert.Equal(19f / 30f, clip.lastTouchBallNormalizedTime, 5);   // touch ends where the transition begins
        clip.transitionFrameCount = 5;
        Assert.Equal(20f / 30f, clip.lastTouchBallNormalizedTime, 5);
        // A 5-frame transition at the end of 30 frames starts at 25/30.
        Assert.Equal(1f - 5f / 30f, clip.transitionPercent, 5);
        Assert.True(clip.isWithBallClip);
        // With no touch frames set, the clip is not a with-ball clip and its first touch time is
        // 0.
        Assert.False(new AnimationClipAttribute { totalFrame = 30 }.isWithBallClip);
        Assert.Equal(0f, new AnimationClipAttribute { totalFrame = 30 }.firstTouchBallNormalizedTime);
    }

    [Fact]
    public void PlayerNamesAndIdsRoundTrip()
    {
        for (int id = 0; id < Constants.PlayersOnCourtBothTeam; id++)
            Assert.Equal(id, GameHub.GetPlayerIdByName(GameHub.GetPlayerNameById(id)));
        // Opponent ids start right after one team's players.
        Assert.Equal("opponent1", GameHub.GetPlayerNameById(Constants.PlayersOnCourtOneTeam));
        Assert.Equal(Constants.BallId, GameHub.GetPlayerIdByName("Ball"));
        Assert.Null(GameHub.GetPlayerNameById(-1));
    }
}
