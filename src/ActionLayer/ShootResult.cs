namespace ActionLayer
{
  /// <summary>
  /// Goal is 0, so a default ShootResult reads as a goal.
  /// </summary>
  public enum ShootResult
  {
    Goal,//进球
    Catched,//扑球
    Bounced,//立柱横梁回弹
    Miss,//出界
  }
}
