/// <summary>
/// Exposes update, late-update and fixed-update hooks for a scheduler to drive.
/// </summary>
public interface IBehaviorScheduler
{
  void UpdateFunction();
  void LateUpdateFunction();
  void FixedUpdateFunction();
}
