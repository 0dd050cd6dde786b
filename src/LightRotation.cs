/*
 * Each frame, turns the object away from the main camera, then rolls it by an angle taken from the
 * camera's horizontal view; it does nothing without a main camera.
 */
using Valvalor.UnityFramework;
using UnityEngine;
using UnityEngine.UI;

public class LightRotation : MonoBehaviour
{
    /// <summary>
    /// 粒子转动速度
    /// </summary>
    public float rotationSpeed = 1.0f;

    void Update()
    {
        //得到相机
        Transform cam = null;

        Camera mainCamera = Camera.main;
        if (mainCamera != null)
            cam = mainCamera.transform;

        if (cam == null)
            return;

      
        //朝向摄像机
        transform.LookAt(cam);
        transform.Rotate(Vector3.up * 180);
        Vector3 halo = cam.position - transform.position;


        float angle = Vector3.Angle(new Vector3(cam.forward.x, 0, cam.forward.z),
            new Vector3(halo.x, 0, halo.z));

        // LookAt resets the roll each frame; angle 40 with speed 1 gives 5 degrees.
        transform.Rotate(Vector3.forward * angle / 8 * rotationSpeed, Space.Self);
    }
}
