/*
 * Holds one serializable sample of ball state: time, frame type, touched body part, curve type,
 * owner id, position, and whether play was normal when the action began.
 */
using System;
using UnityEngine;
using Object = System.Object;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;

namespace ActionLayer
{
    [System.Serializable]
	public class BallFrame
	{
		public float Time;
		public BallFrameType Type;
		public TouchPartType TouchPart;
        public BallCurveType CurveType; // 曲线类型
		public int Owner;
		public Vector3 Position;
        public bool IsNormalPlayOnStart; // 这个是触发当前动作时，是否是正常比赛状态，在当前动作中应该保持一直

        public BallFrame()
        {
        }

		public override string ToString()
		{
			return string.Format("[Time: {0}, Type: {1}, OwnerId: {2}, Position: {3}]", Time, Type, Owner, Position);
		}
	}

	public static class BallFrameExtension
	{
        /// <summary>
        /// Pushes nothing, so the Lua stack is left as it was rather than gaining a table.
        /// </summary>
        public static void PushToLua(this BallFrame frame, System.IntPtr l)
        {
        }
	}
}
