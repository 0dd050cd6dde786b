namespace ActionLayer
{
  /// <summary>
  /// 上半身动作存储结构
  /// </summary>
  public struct UpperBodyLayerAction
  {
    public string actionName;//动作名
    /// <summary>
    /// A share of the action's length, not seconds.
    /// </summary>
    public float transitionPercent;//混合过渡时间百分比
  }
}
