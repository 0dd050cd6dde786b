/*
 * Models what the ball is doing as a tagged union: a type tag at offset 0, plus dribble, pass,
 * shoot and free-flight payloads that all overlap at offset 8, so only the payload named by the
 * tag holds meaningful data. The getters switch on the tag to read the start time, end time, start
 * position and ball handler from whichever payload is live, with Prepass treated as a dribble.
 * Companion extension classes turn the dribble and pass payloads, and the whole action, into
 * nested Lua tables.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;
using Valvalor.LuaLib;
using System.Text;

namespace ActionLayer
{
    /// <summary>
    /// Explicit layout lets the payload fields share memory, so writing one payload overwrites the
    /// others; set ballActionType together with its matching payload.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
	public struct BallAction
    {
        /// <summary>
        /// These values are pushed to Lua as their integers, 0 to 3 in declaration order.
        /// </summary>
        public enum BallActionType
        {
            Dribble,        // 带球
            Prepass,        // 预传球
            Pass,           // 传球
            Shoot,          // 射门
        }
            
        public struct BallDribble
        {
            public float startTime;         // 动作开始时间
            public float endTime;           // 动作结束时间
            public Vector3 startPosition;   // 带球开始位置
            public Vector3 endPosition;     // 带球结束位置
            public int dribbler;            // 带球人 ID
			
            public override string ToString()
            {
                return string.Format("[ start time: {0}, end time: {1}, dribbler id: {2}, start position: {3}, end position: {4} ]",
				    startTime, endTime, dribbler, startPosition, endPosition);
            }
        }

        public struct BallPass
        {
            /// <summary>
            /// The first three members carry explicit values 0, 1 and 2 and the rest continue from
            /// there, so PassGroundStraight is 3 and HeaderPass is 10. Lua receives these integers,
            /// so reordering the members changes what scripts see.
            /// </summary>
            public enum BallPassType
            {
                PassSimulatedDribble = 0,   // 模拟带球
                UnloadBall = 1,             // 解围
                Lob = 2,                    // 发球
                PassGroundStraight,         // 地滚直线球
                PassAirStraight,            // 空中直线球
                PassRainbow,                // 彩虹球
                PassRainbowInCurve,         // 弧线球（内旋）
                PassRainbowOutCurve,        // 弧线球（外旋）
                PassBounceOnce,             // 弹跳球
                DoubleHandsThrow,           // 界外球
                HeaderPass,                 // 头球
            }
			
            public float startTime;         // 动作开始时间
            public float endTime;           // 动作结束时间
            public Vector3 startPosition;   // 开始位置
            public Vector3 endPosition;     // 结束位置
            public int passerId;            // 传球人 ID
            public int catcherId;           // 球的接受者 ID
            public BallPassType passType;   // 传球类型
            public bool causeShoot;         // 是否引起射门
            public BallCurveType curveType; // 曲线类型
			
            /// <summary>
            /// A plain difference with no check, e.g. start 1.5 and end 2.25 give 0.75; an end
            /// earlier than the start gives a negative result.
            /// </summary>
            public float GetDuration()
            {
                return endTime - startTime;
            }

            /// <summary>
            /// False for the simulated-dribble, unload and lob types and true for every other type,
            /// e.g. PassRainbow returns true and UnloadBall returns false.
            /// </summary>
            public bool IsActualPass()
            {
                return passType != BallPassType.PassSimulatedDribble &&
                    passType != BallPassType.UnloadBall &&
                    passType != BallPassType.Lob;
            }
			
            public override string ToString()
            {
                return string.Format(
                    "[ start time: {0}, end time: {1}, start position: {2}, end position: {3}, passer id: {4}, catcher id: {5}, pass type: {6} ]",
                    startTime, endTime, startPosition, endPosition, passerId, catcherId, passType);
            } 
        }

        /// <summary>
        /// This tag decides which overlapping payload below is valid; every getter and PushToLua
        /// switches on it.
        /// </summary>
        [FieldOffset(0)]
        public BallActionType ballActionType;

        /// <summary>
        /// All four payloads start at the same offset and share storage.
        /// </summary>
        [FieldOffset(8)]
        public BallDribble dribble;

        [FieldOffset(8)]
        public BallPass pass;

        [FieldOffset(8)]
        public BallShoot shoot;

        [FieldOffset(8)]
        public BallFreeFly freeFly;

        /// <summary>
        /// Prepass reads the dribble payload just as Dribble does; a tag outside the four enum
        /// values returns 0.
        /// </summary>
        public float GetStartTime()
        {
            switch (ballActionType)
            {
            case BallActionType.Dribble:
            case BallActionType.Prepass:
                return dribble.startTime;
            case BallActionType.Pass:
                return pass.startTime;
            case BallActionType.Shoot:
                return shoot.startTime;
            default:
                return 0f;
            }
        }

        /// <summary>
        /// Mirrors GetStartTime, returning the live payload's end time, or 0 for an unknown tag.
        /// </summary>
        public float GetEndTime()
        {
            switch (ballActionType)
            {
            case BallActionType.Dribble:
            case BallActionType.Prepass:
                return dribble.endTime;
            case BallActionType.Pass:
                return pass.endTime;
            case BallActionType.Shoot:
                return shoot.endTime;
            default:
                return 0f;
            }
        }
        
        /// <summary>
        /// For shots the start comes from the shoot payload's startPoint; an unknown tag yields
        /// Vector3.zero.
        /// </summary>
        public Vector3 GetStartPosition()
        {
            switch (ballActionType)
            {
            case BallActionType.Dribble:
            case BallActionType.Prepass:
                return dribble.startPosition;
            case BallActionType.Pass:
                return pass.startPosition;
            case BallActionType.Shoot:
                return shoot.startPoint;
            default:
                return Vector3.zero;
            }
        }

        /// <summary>
        /// 拿球的人
        /// </summary>
        public int GetBallHandler()
        {
            // Returns the dribbler, passer or shooter id from the live payload, and -1 for a tag
            // outside the enum.
            switch (ballActionType)
            {
            case BallActionType.Dribble:
            case BallActionType.Prepass:
                return dribble.dribbler;
            case BallActionType.Pass:
                return pass.passerId;
            case BallActionType.Shoot:
                return shoot.shooterId;
            default:
                return -1;
            }
        }
		
		public override string ToString()
        {
            // The opening bracket is written here, and each case appends the payload text together
            // with the closing bracket.
            StringBuilder sb = new StringBuilder(
                string.Format("[ Ball action type: {0}", ballActionType));
			
            // Prepass carries the dribble payload, so it prints as a dribble does.
            switch (ballActionType)
            {
            case BallActionType.Dribble:
            case BallActionType.Prepass:
                sb.Append(string.Format(", Dribble: {0} ]", dribble.ToString()));
                break;
            case BallActionType.Pass:
                sb.Append(string.Format(", Pass: {0} ]", pass.ToString()));
                break;
            case BallActionType.Shoot:
                sb.Append(string.Format(", Shoot: {0} ]", shoot.ToString()));
                break;
            default:
                break; 
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Writes a dribble payload as a Lua table holding the times, both positions as nested values
    /// from the Vector3 PushToLua, and the dribbler id.
    /// </summary>
    public static class BallDribbleExtension
    {
        private static byte[] startTime = LuaLibEx.ASCIIEncode("startTime");
        private static byte[] endTime = LuaLibEx.ASCIIEncode("endTime");
        private static byte[] startPosition = LuaLibEx.ASCIIEncode("startPosition");
        private static byte[] endPosition = LuaLibEx.ASCIIEncode("endPosition");
        private static byte[] dribbler = LuaLibEx.ASCIIEncode("dribbler");

        public static void PushToLua(this BallAction.BallDribble ballDribble, System.IntPtr l)
        {   
            LuaCoreLib.newtable(l);

			LuaLibEx.pushbuffer(l, startTime);
			LuaCoreLib.pushnumber(l, ballDribble.startTime);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, endTime);
			LuaCoreLib.pushnumber(l, ballDribble.endTime);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, startPosition);
			// The Vector3 push must leave exactly one value on the stack for settable(l, -3) to
			// reach the table.
			ballDribble.startPosition.PushToLua(l);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, endPosition);
			ballDribble.endPosition.PushToLua(l);
			LuaCoreLib.settable(l, -3);

			LuaLibEx.pushbuffer(l, dribbler);
			LuaCoreLib.pushnumber(l, ballDribble.dribbler);
			LuaCoreLib.settable(l, -3);
        }
    }

    /// <summary>
    /// Writes a pass payload the same way, adding the passer and catcher ids, the pass type as its
    /// integer and causeShoot as a Lua boolean.
    /// </summary>
    public static class BallPassExtension
    {
        private static byte[] startTime = LuaLibEx.ASCIIEncode("startTime");
        private static byte[] endTime = LuaLibEx.ASCIIEncode("endTime");
        private static byte[] startPosition = LuaLibEx.ASCIIEncode("startPosition");
        private static byte[] endPosition = LuaLibEx.ASCIIEncode("endPosition");
        private static byte[] passerId = LuaLibEx.ASCIIEncode("passerId");
        private static byte[] catcherId = LuaLibEx.ASCIIEncode("catcherId");
        private static byte[] passType = LuaLibEx.ASCIIEncode("passType");
        private static byte[] causeShoot = LuaLibEx.ASCIIEncode("causeShoot");

        public static void PushToLua(this BallAction.BallPass ballPass, System.IntPtr l)
        {   
            LuaCoreLib.newtable(l);
            
			LuaLibEx.pushbuffer(l, startTime);
			LuaCoreLib.pushnumber(l, ballPass.startTime);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, endTime);
			LuaCoreLib.pushnumber(l, ballPass.endTime);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, startPosition);
			ballPass.startPosition.PushToLua(l);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, endPosition);
			ballPass.endPosition.PushToLua(l);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, passerId);
			LuaCoreLib.pushnumber(l, ballPass.passerId);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, catcherId);
			LuaCoreLib.pushnumber(l, ballPass.catcherId);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, passType);
			// Cast to int so Lua gets the numeric enum value, e.g. PassRainbow arrives as 5.
			LuaCoreLib.pushnumber(l, (int) ballPass.passType);
			LuaCoreLib.settable(l, -3);
            
			LuaLibEx.pushbuffer(l, causeShoot);
			LuaCoreLib.pushboolean(l, ballPass.causeShoot);
			LuaCoreLib.settable(l, -3);
        }
    }

    public static class BallActionExtension
    {
        private static byte[] ballActionType = LuaLibEx.ASCIIEncode("ballActionType");
        private static byte[] dribble = LuaLibEx.ASCIIEncode("dribble");
        private static byte[] pass = LuaLibEx.ASCIIEncode("pass");
        private static byte[] shoot = LuaLibEx.ASCIIEncode("shoot");
        private static byte[] freeFly = LuaLibEx.ASCIIEncode("freeFly");
        
        /// <summary>
        /// Writes the tag, then only the live payload under its key. Only Dribble, Pass and Shoot
        /// are handled, so any other tag, Prepass included, yields a table holding only
        /// ballActionType.
        /// </summary>
        public static void PushToLua(this BallAction ballAction, System.IntPtr l)
        {   
            LuaCoreLib.newtable(l);

			LuaLibEx.pushbuffer(l, ballActionType);
			LuaCoreLib.pushnumber(l, (int) ballAction.ballActionType);
			LuaCoreLib.settable(l, -3);

            switch (ballAction.ballActionType)
            {
                case BallAction.BallActionType.Dribble:
                {
					LuaLibEx.pushbuffer(l, dribble);
					ballAction.dribble.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;

                case BallAction.BallActionType.Pass:
                {
					LuaLibEx.pushbuffer(l, pass);
					ballAction.pass.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;

                case BallAction.BallActionType.Shoot:
                {
					LuaLibEx.pushbuffer(l, shoot);
					ballAction.shoot.PushToLua(l);
					LuaCoreLib.settable(l, -3);
                } break;
            }
        }
    }
}
