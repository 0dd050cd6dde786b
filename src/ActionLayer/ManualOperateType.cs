/*
 * Lists manual operation kinds, with Invalid at -1 and Auto at 0.
 */
namespace ActionLayer
{
  public enum ManualOperateType
  {
    Invalid = -1,
    Auto = 0,
    Pass = 1,
    Dribble = 2,
    Shoot = 3,
  }
}
