/*
 * Keeps the state of a ball in free flight: horizontal speed as a magnitude and a unit ground
 * direction, a vertical speed, a spin axis, and whether the ball is dropping or rolling.
 * InitFreeFly derives these from a launch velocity, SetFreeFly overwrites only the speeds, and
 * ReInitFreeFly overwrites the speeds and then recomputes the axis and motion from a position.
 * PushToLua copies the state into a new Lua table, sending the motion as its enum number.
 */
using UnityEngine;
using System;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;

namespace ActionLayer
{
    public struct FreeFlyBall
    {
        public float HorizontalSpeedX
        {
            get
            {
                // Magnitude times the unit direction's x. A speed of 10 along (0.6, 0, 0.8) gives
                // 6 here and 8 from HorizontalSpeedZ.
                return this.horizontalSpeedMag * this.horizontalDirection.x;
            }
        }

        public float HorizontalSpeedZ
        {
            get
            {
                return this.horizontalSpeedMag * this.horizontalDirection.z;
            }
        }

        public void InitFreeFly(Vector3 initialSpeed, Vector3 initialPosition, bool _isGoal)
        {
            this.isGoal = _isGoal;
            // Direction and speed are stored separately. A velocity with no ground component gives
            // a zero vector from Unity's normalized, so the direction and the spin axis are both
            // zero.
            Vector3 projectOnGround = initialSpeed.GetProjectOnGround();
            this.horizontalDirection = projectOnGround.normalized;
            this.horizontalSpeedMag = projectOnGround.magnitude;
            this.verticalSpeed = initialSpeed.y;
            this.SetAxisAndMotion(initialPosition);
        }

        // 用于球门球和界外球的时候的修改, 注意, 只能修改速度相关的参数
        public void SetFreeFly(float _horizontalSpeedMag, Vector3 _horiziontalDirection, float _verticalSpeed)
        {
            this.horizontalSpeedMag = _horizontalSpeedMag;
            this.horizontalDirection = _horiziontalDirection;
            this.verticalSpeed = _verticalSpeed;
        }

        public void ReInitFreeFly(float _horizontalSpeedMag, Vector3 _horiziontalDirection, float _verticalSpeed, Vector3 position)
        {
            this.SetFreeFly(_horizontalSpeedMag, _horiziontalDirection, _verticalSpeed);
            this.SetAxisAndMotion(position);
        }

        private void SetAxisAndMotion(Vector3 initialPosition)
        {
            // The spin axis lies on the ground at right angles to travel: a direction of (0,0,1)
            // gives Cross(up, dir) = (1,0,0). Calling SetFreeFly on its own does not refresh it.
            this.rotateAxis = Vector3.Cross(Vector3.up, this.horizontalDirection);

            // Rolling needs both the ball at or below its radius and a vertical speed within the
            // drop-to-roll threshold in either direction. Anything else, such as a ball on the
            // ground with a fast bounce, counts as dropping. Idle is never chosen here.
            if (initialPosition.y <= Constants.BallRadius && Mathf.Abs(this.verticalSpeed) <= BallFreeFlyController.DROP_TO_ROLL_SPEED_THRESHOLD)
            {
                this.motion = Motion.RollingOnGround;
            }
            else
            {
                this.motion = Motion.Dropping;
            }
        }

        public float horizontalSpeedMag;

        public Vector3 horizontalDirection;

        public float verticalSpeed;

        public Vector3 rotateAxis;

        public Motion motion;

        public Vector3 position;

        public bool isGoal;

        public enum Motion
        {
            Idle,
            Dropping,
            RollingOnGround
        }
    }

    public static class FreeFlyBallExtension
    {
        public static void PushToLua(this FreeFlyBall freeFly, IntPtr l)
        {
            LuaCoreLib.newtable(l);
            LuaLibEx.pushbuffer(l, FreeFlyBallExtension.horizontalSpeedMag);
            LuaCoreLib.pushnumber(l, (double)freeFly.horizontalSpeedMag);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, FreeFlyBallExtension.horizontalDirection);
            freeFly.horizontalDirection.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, FreeFlyBallExtension.verticalSpeed);
            LuaCoreLib.pushnumber(l, (double)freeFly.verticalSpeed);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, FreeFlyBallExtension.position);
            freeFly.position.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, FreeFlyBallExtension.rotateAxis);
            freeFly.rotateAxis.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, FreeFlyBallExtension.motion);
            // Motion is sent as its underlying number: Idle 0, Dropping 1, RollingOnGround 2.
            LuaCoreLib.pushnumber(l, (double)freeFly.motion);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, FreeFlyBallExtension.isGoal);
            LuaCoreLib.pushboolean(l, freeFly.isGoal);
            LuaCoreLib.settable(l, -3);
        }

        private static byte[] horizontalSpeedMag = LuaLibEx.ASCIIEncode("horizontalSpeedMag");

        private static byte[] horizontalDirection = LuaLibEx.ASCIIEncode("horizontalDirection");

        private static byte[] verticalSpeed = LuaLibEx.ASCIIEncode("verticalSpeed");

        private static byte[] position = LuaLibEx.ASCIIEncode("position");

        private static byte[] rotateAxis = LuaLibEx.ASCIIEncode("rotateAxis");

        private static byte[] motion = LuaLibEx.ASCIIEncode("motion");

        private static byte[] isGoal = LuaLibEx.ASCIIEncode("isGoal");
    }
}
