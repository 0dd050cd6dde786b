namespace ActionLayer
{
  /// <summary>
  /// 记录之前各个方向pose点的一个状态位
  /// </summary>
  public enum BallFrameType
  {
    /// <summary>
    /// None is 0, so a default frame has no ball state.
    /// </summary>
    None,//无状态
    Internal,
    Dribble,//运球
    PassGround,//地面传球
    PassHigh,//高传球
    PassBounceOnce,//规则强行指定触球一次的地面传球,规则未来可能去掉暂时还保留着
    ShootPause,//射门停顿
    Shoot,//射门
    Save,//扑救
    Out,//出界,界外球抢断
  }

  public enum BallCurveType
  {
    None,
    LeftCurve,
    RightCurve,
  }
}
