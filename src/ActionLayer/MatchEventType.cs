/*
 * Enumerates match events with explicit integer values, zero meaning Invalid, from kickoff
 * preparation through set pieces to game over.
 */
namespace ActionLayer
{
  /// <summary>
  /// 比赛事件
  /// </summary>
  public enum MatchEventType
  {
    Invalid=0,
    PrepareToKickOff=1,
    NontimedKickOff=2,
    TimedKickOff=3,
    NormalPlayOn=4,
    PenaltyKick=5,
    CenterDirectFreeKick=6,
    WingDirectFreeKick=7,
    IndirectFreeKick=8,
    Substitution=9,
    ThrowIn=10,
    GoalKick=11,
    CornerKick=12,
    PenaltyShootOut=13,
    GameOver=14,
    PenaltyShootOutKick=15,
  }
}
