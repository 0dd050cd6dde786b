/// <summary>
/// Selects a twist method, Standard (zero) or Pivot.
/// </summary>
public enum TwistMethod
{
  Standard = 0,
  Pivot = 1,
}
