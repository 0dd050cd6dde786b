/*
 * Keeps a ball object attached to the Dummy_ball bone of this animated rig, and starts the rig's
 * clips at a given position.
 */
using UnityEngine;

/// <summary>
/// 英雄球球控制
/// </summary>
public class HeroMatchBallController : MonoBehaviour {
    public Transform ball;

    private Transform bone_ball;

    private UnityEngine.Animator anim;

    private float preNt;

    void Start()
    {
        anim = GetComponent<UnityEngine.Animator>();
        bone_ball = transform.Find("Dummy_root/Dummy_ball");
    }

    void LateUpdate()
    {
        // This runs in LateUpdate so the bone already holds this frame's animated pose.
        ball.position = bone_ball.position;
        ball.rotation = bone_ball.rotation;
    }

    public void StartHeroMatchClip(string actionName, Vector3 heroPosition)
    {
        anim.Play(actionName);
        // Update(0) applies the new state's first pose at once, before the rig is moved.
        anim.Update(0);

        transform.position = heroPosition;
    }
}
