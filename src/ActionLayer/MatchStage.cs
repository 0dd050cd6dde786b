namespace ActionLayer
{
  /// <summary>
  /// None is 0 and GameOver is last, so the stages run in match order.
  /// </summary>
  public enum MatchStage
  {
    None, //没有阶段
    FirstHalf,//上半场
    SecondHalf,//下半场
    FirstOvertime,//上半加时场
    SecondOvertime,//下半加时场
    PenaltyShootout,//点球大战
    GameOver,//全场结束
  }
}
