/*
 * Flattens a dribble, pass or shoot BallAction into one start-to-end segment and can write it into
 * a Lua table. The constructor picks the segment type partly from the ball handler's current or
 * next athlete action, read from the GameHub singleton when the segment is built. The same action
 * can therefore yield different types depending on when it is constructed. The Lua table also
 * carries the derived Time as a plain number.
 */
using System;
using UnityEngine;
using Valvalor.LuaLib;

namespace ActionLayer
{
	public struct BallSegment {
		public BallAction.BallActionType ballActionType;
		public Vector3 start;
		public Vector3 end;
		public float startTime;
		public float endTime;

		/// <summary>
		/// A struct constructor has to assign every field, so each branch sets all five.
		/// </summary>
		public BallSegment (BallAction action)
		{
			if (action.ballActionType == BallAction.BallActionType.Dribble) {
				start = action.dribble.startPosition;
				end = action.dribble.endPosition;
				startTime = action.dribble.startTime;
				endTime = action.dribble.endTime;
				// A dribble becomes Prepass while the handler is currently passing; this branch
				// looks at the current action, whereas the pass branch below looks at the next
				// one.
				if (GameHub.GetInstance().GetBallHandlerCurrentActionType() == AthleteAction.ActionType.Pass) {
					ballActionType = BallAction.BallActionType.Prepass;
				} else {
					ballActionType = BallAction.BallActionType.Dribble;
				}
			}
			else if (action.ballActionType == BallAction.BallActionType.Pass) {
				start = action.pass.startPosition;
				end = action.pass.endPosition;
				startTime = action.pass.startTime;
				endTime = action.pass.endTime;
				// Simulated-dribble passes, unloads and lobs take Dribble or Prepass from the handler's next
				// action; every other pass type stays Pass.
				if (action.pass.passType == BallAction.BallPass.BallPassType.PassSimulatedDribble 
				    || action.pass.passType == BallAction.BallPass.BallPassType.UnloadBall
				    || action.pass.passType == BallAction.BallPass.BallPassType.Lob) {
					if (GameHub.GetInstance().GetBallHandlerNextActionType() == AthleteAction.ActionType.Pass) {
						ballActionType = BallAction.BallActionType.Prepass;
					} else {
						ballActionType = BallAction.BallActionType.Dribble;
					}
				} else {
					ballActionType = BallAction.BallActionType.Pass;
				}
			}
			else if (action.ballActionType == BallAction.BallActionType.Shoot) {
				start = action.shoot.startPoint;
				end = action.shoot.endPoint;
				startTime = action.shoot.startTime;
				endTime = action.shoot.endTime;
				ballActionType = BallAction.BallActionType.Shoot;
			}
			else {
				start = action.shoot.startPoint;
				end = action.shoot.endPoint;
				startTime = action.shoot.startTime;
				endTime = action.shoot.endTime;
				ballActionType = BallAction.BallActionType.Shoot;
			}
		}
		
		/// <summary>
		/// Duration of the segment: start 1.2 and end 2.0 give 0.8; nothing clamps it, so an end
		/// before the start gives a negative value.
		/// </summary>
		public float Time {
			get {
				return endTime - startTime;
			}
		}
	}

	public static class BallSegmentExtension
	{
		private static byte[] ballActionType = LuaLibEx.ASCIIEncode("ballActionType");
		private static byte[] start = LuaLibEx.ASCIIEncode("start");
		private static byte[] end = LuaLibEx.ASCIIEncode("end");
		private static byte[] startTime = LuaLibEx.ASCIIEncode("startTime");
		private static byte[] endTime = LuaLibEx.ASCIIEncode("endTime");
		/// <summary>
		/// Key for the derived duration, which Lua receives as a stored number rather than
		/// computing it.
		/// </summary>
		private static byte[] Time = LuaLibEx.ASCIIEncode("Time");

		public static void PushToLua (this BallSegment ballSegment, IntPtr l)
		{
			LuaCoreLib.newtable(l);
			LuaLibEx.pushbuffer(l, BallSegmentExtension.ballActionType);
			LuaCoreLib.pushnumber(l, (int)ballSegment.ballActionType);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallSegmentExtension.start);
			Vector3Extension.PushToLua (ballSegment.start, l);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallSegmentExtension.end);
			Vector3Extension.PushToLua (ballSegment.end, l);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallSegmentExtension.startTime);
			LuaCoreLib.pushnumber(l, ballSegment.startTime);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallSegmentExtension.endTime);
			LuaCoreLib.pushnumber(l, ballSegment.endTime);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallSegmentExtension.Time);
			LuaCoreLib.pushnumber(l, ballSegment.Time);
			LuaCoreLib.settable(l, -3);
		}
	}
}
