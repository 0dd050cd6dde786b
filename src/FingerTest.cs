using System.Collections;
using UnityEngine;
using ActionLayer;

/// <summary>
/// Touch shooting in a match. Lua activates it when the user's shooter is about to shoot; the swipe
/// from the ball to the goal is read and turned into a curved shot exactly as in GachaFingerTest,
/// and the shot goes to GameEvent.OnTouchShootComplete. Without a valid swipe within
/// touchShootSeconds the simulation's own shot goes to GameEvent.OnTouchShootTimeout instead.
/// </summary>
public class FingerTest : GachaFingerTest
{
    /// <summary>
    /// Unscaled seconds the user has for the swipe.
    /// </summary>
    public float touchShootSeconds = 5f;

    /// <summary>
    /// Flight speed of the shot handed on at a timeout, the middle of the swipe shot speeds (30 to 40).
    /// </summary>
    private const float AutoShootSpeed = 35f;

    private ShootPath autoShootPath;
    private Coroutine timer;

    /// <summary>
    /// poolEffect marks the ground where the ball is shot from, ballPoolEffect shows the ball is
    /// touched, ballEffect plays when the ball is shot; each is a prefab instantiated once here.
    /// </summary>
    public void AddBallEffect(Object poolEffect, Object ballEffect, Object ballPoolEffect)
    {
        effectShootArea = Instantiate(poolEffect) as GameObject;
        effectShoot = Instantiate(ballEffect) as GameObject;
        effectShootSelect = Instantiate(ballPoolEffect) as GameObject;
        InitBallEffect();
    }

    public void PlayShootBallEffect()
    {
        ShowShootBallEffect();
    }

    /// <summary>
    /// act is the shooter's shoot action: its target is the shot handed on if the time runs out, and
    /// picks the goal the guide faces.
    /// </summary>
    public void OnTouchShootActivated(Transform ball, ActionLayer.Action act)
    {
        this.ball = ball;
        gameObject.SetActive(true);

        Vector3 target = act.athleteAction.shootAction.GetTargetPosition();
        autoShootPath.startPosition = ball.position;
        autoShootPath.endPosition = target;
        autoShootPath.controlPoint = ((ball.position + target) * 0.5f).GetProjectOnGround();
        autoShootPath.ProjectedStartPoint = ball.position.GetProjectOnGround();
        autoShootPath.ProjectedEndPoint = target;
        autoShootPath.flyDuration = (target - ball.position).GetProjectOnGround().magnitude / AutoShootSpeed;
        goal = GameHub.GetInstance().GetGoalNear(act.athleteAction.shootAction.targetPosition);

        InitBallEffect();
        ShowBallGuide();
        EnableTouch();
        if (timer != null)
        {
            StopCoroutine(timer);
        }
        timer = StartCoroutine(TouchShootTimer());
        // The interface may end the wait early through the same timeout.
        MatchUIDataLuaBridge.OnTouchShootActivated(OnTouchShootTimeout);
    }

    protected override void OnShootEnd(ShootPath shootPath)
    {
        if (EndTouchShoot())
        {
            GameHub.GetInstance().gameEvent.OnTouchShootComplete(shootPath);
        }
    }

    private IEnumerator TouchShootTimer()
    {
        float end = Time.unscaledTime + touchShootSeconds;
        while (Time.unscaledTime < end)
        {
            yield return null;
        }
        timer = null;
        OnTouchShootTimeout();
    }

    private void OnTouchShootTimeout()
    {
        if (EndTouchShoot())
        {
            InitBallEffect();
            GameHub.GetInstance().gameEvent.OnTouchShootTimeout(autoShootPath);
        }
    }

    /// <summary>
    /// False when the touch shoot has already ended, so a shot and a timeout never both report.
    /// </summary>
    private bool EndTouchShoot()
    {
        if (!touchable)
        {
            return false;
        }
        DisableTouch();
        if (timer != null)
        {
            StopCoroutine(timer);
            timer = null;
        }
        MatchUIDataLuaBridge.OnTouchShootDeactivated();
        return true;
    }
}
