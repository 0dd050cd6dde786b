/*
 * Records a shoot-out kick result as Goal or Miss, with Idle as zero.
 */
namespace ActionLayer
{

  public enum PenaltyShootOutScore
  {
    Idle=0,
    Goal=1,
    Miss=2,
  }
}
