using UnityEngine;

/// <summary>
/// Stop is 0, so a new or default value reads as stopped.
/// </summary>
public enum TimeState
{
  stop, //暂停
  running,//运行
  pause, //中断
  suspend, //挂起
}
