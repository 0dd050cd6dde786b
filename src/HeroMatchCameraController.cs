/*
 * Drives the close-up camera from an animated rig. While a clip runs, LateUpdate places
 * cameraContainer at the Dummy_camera bone and aims it at Dummy_target. Meanwhile Update fires
 * field-of-view keys as the layer 0 state's normalized time passes them. When normalized time
 * reaches 1, the clip ends and HeroMatchController is told, which may start the next clip right
 * away.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 英雄球相机控制
/// </summary>
public class HeroMatchCameraController : MonoBehaviour {
    public Transform cameraContainer;
    public Camera mainCamera; // 英雄球特写相机，也就是FieldCamera1

    private Transform dummy_camera;
    private Transform dummy_target;

    private UnityEngine.Animator anim;

    private bool isExecuting;
    private float preNt;

    //fov
    private List<HeroMatchClip.HeroMatchFov> fovList;
    /// <summary>
    /// This is the index of the next unfired key. Keys are consumed in list order, so a key is only
    /// reached after every key before it has fired.
    /// </summary>
    private int fovIndex;

    void Start()
    {
        anim = GetComponent<UnityEngine.Animator>();
        dummy_camera = transform.Find("Dummy_root_C/Dummy_camera");
        dummy_target = dummy_camera.Find("Dummy_target");
        isExecuting = false;
    }

    void Update()
    {
        if (isExecuting)
        {
            AnimatorStateInfo curAnimState = anim.GetCurrentAnimatorStateInfo(0);

            if (curAnimState.normalizedTime < 1.0f)
            {
                if (fovIndex < fovList.Count)
                {
                    if (curAnimState.normalizedTime >= fovList[fovIndex].triggerNormalizedTime)
                    {
                        // preNt starts at -1 so a key with trigger time 0 still fires on the first
                        // frame; every key passed since the last frame fires in this one.
                        while (fovIndex < fovList.Count && curAnimState.normalizedTime >= fovList[fovIndex].triggerNormalizedTime
                            && preNt < fovList[fovIndex].triggerNormalizedTime) //只会进一次这
                        {
                            mainCamera.fieldOfView = fovList[fovIndex].fov;
                            fovIndex++;
                        }
                    }
                }

                preNt = curAnimState.normalizedTime;
            }
            else
            {
                EndHeroMatchClip();
            }
        }
    }

    void LateUpdate()
    {
        if (isExecuting)
        {
            // The camera follows the rig only while a clip runs, and otherwise keeps its last
            // placement.
            cameraContainer.position = dummy_camera.position;
            cameraContainer.LookAt(dummy_target.position);
        }
    }

    public void StartHeroMatchClip(string actionName, List<HeroMatchClip.HeroMatchFov> fovList)
    {
        anim.Play(actionName);

        this.fovList = fovList;
        this.fovIndex = 0;

        isExecuting = true;
        preNt = -1;
    }

    private void EndHeroMatchClip()
    {
        // The flag is cleared before notifying, because OnClipEnds may call StartHeroMatchClip
        // here, which sets it back to true for the next clip.
        isExecuting = false;
        HeroMatchController.GetInstance().OnClipEnds();
    }
}
