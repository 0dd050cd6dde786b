/*
 * Carries whether a shot is on target and its 2D target point.
 */
using UnityEngine;

public struct ShootOperationArgs
{
  public bool isOnTarget;
  public Vector2 targetPosition;
}
