/*
 * Describes one shot by its time window, start and end points, a projected control point, the
 * shooter's id and the result. It writes the shot into a new Lua table left on top of the stack,
 * keyed by the field names. Vector fields go through Vector3Extension, which must push exactly one
 * value so that each settable at -3 reaches the table.
 */
using System;
using UnityEngine;
using Valvalor.LuaLib;

namespace ActionLayer
{
	public struct BallShoot {
		public float startTime;
		public float endTime;
		public Vector3 startPoint;
		public Vector3 endPoint;
		public Vector3 projectedControlPoint;
		public int shooterId;
		public ShootResult shootResult;
		
		public override string ToString ()
		{
			// The text leaves out projectedControlPoint.
			return string.Format ("[ start time: {0}, end time: {1}, shooter id: {2}, start position: {3}, end position: {4}, shoot result: {5} ]", 
			                      startTime, endTime, shooterId, ActionLayerExtensition.ToFormatString(startPoint),
			                      ActionLayerExtensition.ToFormatString(endPoint), shootResult);
		}
	}

	public static class BallShootExtension
	{
		private static byte[] startTime = LuaLibEx.ASCIIEncode("startTime");
		private static byte[] endTime = LuaLibEx.ASCIIEncode("endTime");
		private static byte[] startPoint = LuaLibEx.ASCIIEncode("startPoint");
		private static byte[] endPoint = LuaLibEx.ASCIIEncode("endPoint");
		private static byte[] projectedControlPoint = LuaLibEx.ASCIIEncode("projectedControlPoint");
		private static byte[] shooterId = LuaLibEx.ASCIIEncode("shooterId");
		private static byte[] shootResult = LuaLibEx.ASCIIEncode("shootResult");

		public static void PushToLua (this BallShoot ballShoot, IntPtr l)
		{
			LuaCoreLib.newtable(l);
			LuaLibEx.pushbuffer(l, BallShootExtension.startTime);
			LuaCoreLib.pushnumber(l, ballShoot.startTime);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallShootExtension.endTime);
			LuaCoreLib.pushnumber(l, ballShoot.endTime);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallShootExtension.startPoint);
			Vector3Extension.PushToLua (ballShoot.startPoint, l);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallShootExtension.endPoint);
			Vector3Extension.PushToLua (ballShoot.endPoint, l);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallShootExtension.projectedControlPoint);
			Vector3Extension.PushToLua (ballShoot.projectedControlPoint, l);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallShootExtension.shooterId);
			// The int id and the result enum both travel as Lua numbers; the enum is cast to its
			// underlying int, so Lua sees a number rather than a name.
			LuaCoreLib.pushnumber(l, ballShoot.shooterId);
			LuaCoreLib.settable(l, -3);
			LuaLibEx.pushbuffer(l, BallShootExtension.shootResult);
			LuaCoreLib.pushnumber(l, (int)ballShoot.shootResult);
			LuaCoreLib.settable(l, -3);
		}
	}
}
