/*
 * Lists why play stops, offside or foul, with Invalid as zero.
 */
namespace ActionLayer
{

  /// <summary>
  /// 比赛事件触发后会带来不同的玩耍状态.进而影响开局和中圈开球类型
  /// </summary>
  public enum MatchBreakReason
  {
    Invalid = 0,
    Offside = 1,
    Foul=2,
  }
}
