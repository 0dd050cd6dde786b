using UnityEngine;

/// <summary>
/// Explicit numbers keep saved settings stable; Default is 0, the value of an unset field.
/// </summary>
public enum GestureResetMode
{
  Default = 0,
  
  /// <summary>
  /// 每帧重置
  /// </summary>
  NextFrame = 1,
  EndOfTouchSequence = 2
}
