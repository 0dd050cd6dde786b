/*
 * Animates one actor of the hero sequence and reports timed cues to HeroMatchController.
 * StartHeroMatchClip plays the clip's action at the clip's position, turned 180 degrees about the
 * up axis. If the action is empty, it parks the actor idle at defaultPosition instead. While a
 * clip runs, Update compares the previous and current layer 0 normalized time. It fires the
 * manual-operation cue and each event whose time was crossed, and stops at normalized time 1.
 */
using UnityEngine;
using System.Collections.Generic;
using ActionLayer;

/// <summary>
/// 英雄球演员控制
/// </summary>
public class HeroMatchPlayerController : MonoBehaviour {
    private List<HeroMatchClip.HeroMatchEvent> eventList;
    private static readonly Vector3 defaultPosition = new Vector3(0, -100, 0);
    private static readonly Quaternion defaultRotation = Quaternion.AngleAxis(180, Vector3.up);

    private UnityEngine.Animator anim;

    private float preNt;
    private int eventIndex;
    private bool isExecuting;
    private ManualOperateType manualOperateType = ManualOperateType.Invalid;
    private float triggerNormalizedTime = -1;

    void Start()
    {
        anim = GetComponent<UnityEngine.Animator>();
        isExecuting = false;
    }

    void Update()
    {
        if (isExecuting)
        {
            AnimatorStateInfo curAnimState = anim.GetCurrentAnimatorStateInfo(0);

            // Invalid disables the cue. The preNt check makes it fire only on the frame in which
            // its time is crossed.
            if (manualOperateType != ManualOperateType.Invalid && preNt < triggerNormalizedTime && curAnimState.normalizedTime >= triggerNormalizedTime)
            {
                TriggerManualOperate();
            }

			if (eventList != null && eventIndex < eventList.Count)
            {
                // Events fire in list order; all that the clip passed since the last frame fire in
                // this one.
                while (eventIndex < eventList.Count && preNt < eventList[eventIndex].normalizedTime && curAnimState.normalizedTime >= eventList[eventIndex].normalizedTime)
                {
                    TriggerHeroMatchEvent();
                }
            }

            preNt = curAnimState.normalizedTime;

            if (curAnimState.normalizedTime >= 1.0f)
            {
                isExecuting = false;
            }
        }
    }

    public void StartHeroMatchClip(HeroMatchClip.HeroMatchPlayerClip clip)
    {
        // A null or empty action means the actor has no part in this clip.
        if (clip.action != null && clip.action.Equals(string.Empty) == false)
        {
            anim.Play(clip.action);
            anim.Update(0);

            transform.position = clip.position;
            transform.rotation = defaultRotation;

            manualOperateType = clip.manualOperateType;
            triggerNormalizedTime = clip.triggerNormalizedTime;

            eventList = clip.eventList;
            eventIndex = 0;
            preNt = 0;
            isExecuting = true;
        }
        else
        {
            transform.position = defaultPosition;
            anim.Play("Idle");
            isExecuting = false;
        }
    }

    private void TriggerManualOperate()
    {
        HeroMatchController.GetInstance().OnManualOperateStart(manualOperateType);
    }

    private void TriggerHeroMatchEvent()
    {
        HeroMatchController.GetInstance().OnHeroMatchEvent(eventList[eventIndex].eventType);
        // Advancing the index here is what ends the while loop in Update.
        eventIndex++;
    }
}
