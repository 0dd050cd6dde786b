/*
 * Holds only the time at which a deployment event occurs.
 */
namespace ActionLayer
{
  public struct DeployedEvent
  {
    public float Time;
  }
}
