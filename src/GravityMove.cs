/*
 * Drifts a UI element in response to device tilt. Each frame the accelerometer is integrated into
 * an x, y, z offset, and each axis's speed grows by addSpeed. An axis that reaches its bound is
 * clamped and drops back to its base speed. The offset is then written to spriteRect's anchored 3D
 * position.
 */
using UnityEngine;

public class GravityMove : MonoBehaviour
{
    public RectTransform spriteRect;
    public Vector3 speed = new Vector3(1, 1, 1);             // 倾斜时的基础移动速度
    public Vector3 addSpeed = new Vector3(0.2f, 0.2f, 0);          // 倾斜时逐渐加快移动应该增加的速度
    public Vector3 moveDistance = new Vector3(0, 0, 0);         // 倾斜时被动画物体的移动距离
    private float x, y, z;
    private Vector3 startSpeed;
    private float standardWidth = 1334.0f; //标准分辨率

    // Use this for initialization
    void Start()
    {
        // When no distance is set, x and z travel defaults to half the width beyond the 1334
        // standard. A 1500 wide rect gives 83, and a narrower rect gives 0.
        float widthMargin = (spriteRect.rect.width - standardWidth) / 2f;
        if (widthMargin < 0f)
        {
            widthMargin = 0f;
        }
        moveDistance.x = moveDistance.x == 0f ? widthMargin : moveDistance.x;
        moveDistance.z = moveDistance.z == 0f ? widthMargin : moveDistance.z;
        startSpeed = speed;
    }

    // Update is called once per frame
    void Update()
    {
        //获取x ， y ， z 当前的值
        x += Input.acceleration.x * startSpeed.x;  // x左右方向
        // y is bounded by moveDistance.y, which defaults to 0, so y stays at 0 unless a distance
        // is set.
        y += -Input.acceleration.z * startSpeed.y;   // y上下方向
        z += -Input.acceleration.y * startSpeed.z;

        startSpeed += addSpeed;       // 逐渐加速使物体移动的更推真实

        //判断数值，当前值是否大于可移动的值或是小于最小值
        if (x <= -moveDistance.x)
        {
            x = -moveDistance.x;
            startSpeed.x = speed.x;
        }
        else if (x >= moveDistance.x)
        {
            x = moveDistance.x;
            startSpeed.x = speed.x;
        }

        if (y <= -moveDistance.y)
        {
            y = -moveDistance.y;
            startSpeed.y = speed.y;
        }
        else if (y >= moveDistance.y)
        {
            y = moveDistance.y;
            startSpeed.y = speed.y;
        }

        // z may only go negative, down to -moveDistance.z.
        if (z >= 0)
        {
            z = 0;
            startSpeed.z = speed.z;
        }
        else if (z <= -moveDistance.z)
        {
            z = -moveDistance.z;
            startSpeed.z = speed.z;
        }

        //执行动画
        spriteRect.anchoredPosition3D = new Vector3(x, y, z);
    }
}
