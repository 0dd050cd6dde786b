/*
 * Holds one object's or character's placement and action names for a dead-ball scene, with the
 * base rotation and the action names that DeadBallTimeScene relies on when building these.
 */
using CFG.ActionLayer;

namespace ActionLayer
{
	using InfCommon;
	using UnityEngine;
	using System.Text;
	using CFG.Path;

	public struct DeadBallTimeAction
	{

		public static readonly Vector3 OBJECT_DEFAULT_ROTATION = new Vector3(270, 180, 0);
		public static readonly string IDLE_STATE = "Empty";
		public static readonly string VIRTUAL_STATE_ORIGIN = "Origin";

		public int sceneNO;
		public int id;
		public Vector3 startPosition;
		public Vector3 startRotation;
		public string[] actions;
		public bool triggerEndNotice;
		public FootIKSegment[] leftFootIK;
		public FootIKSegment[] rightFootIK;

		public override string ToString ()
		{

			var sb = new StringBuilder ();
			sb.Append ("[ scene #: " + sceneNO + ", player id: " + id);
			sb.Append (", start position: " + ActionLayerExtensition.ToFormatString(startPosition) + ", start rotation: " + ActionLayerExtensition.ToFormatString(startRotation) );
			sb.Append (", actions: ( ");
			// Expects actions to be non-null; the default value that the scene's Try methods
			// return on failure has it null. Items are separated by ", " with none after the last.
			for (var i = 0; i < actions.Length; ++i) {
				sb.Append (actions [i]);
				if (i != actions.Length - 1)
					sb.Append (", ");
			}
			sb.Append (" ) ]");
			return sb.ToString ();
		}
	}
}
