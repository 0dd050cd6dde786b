using System;
using UnityEngine;
using Object = System.Object;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;

namespace ActionLayer
{
    /// <summary>
    /// 传球的状态
    /// </summary>
    [System.Serializable]
    public enum BallFrameType
    {
        /// <summary>
        /// Values are fixed explicitly because the enum is serializable and stored data depends on
        /// the numbers.
        /// </summary>
        ToPasser    = 0,    // 传球者
        ToCatcher   = 1,    // 接球者
        ToSave      = 2,    // 门将扑救
        Drop        = 3,    // 落球
        Dribble     = 4,    // 带球
        Shoot       = 5,    // 射门
        FreeFly     = 6,    // 自由球
        BallInAir   = 7,    // 球没有确切位置, 已从空中落向球场
    }

    /// <summary>
    /// 触球部位
    /// </summary>
    [System.Serializable]
    public enum TouchPartType
    {
        Normal  = 0,    // 脚、头、胸部这种普通部位
        Hand    = 1,    // 手
    }

    /// <summary>
    /// 传球路线类型
    /// </summary>
    [System.Serializable]
    public enum BallCurveType
    {
        CurveNormal = 0,    // 无旋转
        CurveOut = 1,       // 右弧（外旋）
        CurveIn = 2,        // 左弧（内旋）
    }

    /// <summary>
    /// Serializable class, so changing field names or types affects saved or inspected data.
    /// </summary>
    [System.Serializable]
	public class BallFrame
	{
		public float Time;
		public BallFrameType Type;
		public TouchPartType TouchPart;
        public BallCurveType CurveType; // 曲线类型
		public int Owner;
		public Vector3 Position;
        /// <summary>
        /// Taken when the action starts and kept for the whole action, even if play stops partway
        /// through.
        /// </summary>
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
        /// Pushes nothing onto the Lua stack, so a caller that expects a table on top will read the
        /// wrong slot.
        /// </summary>
        public static void PushToLua(this BallFrame frame, System.IntPtr l)
        {
        }
	}
}
