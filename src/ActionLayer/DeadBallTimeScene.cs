/*
 * Turns one dead-ball scene description into DeadBallTimeAction entries placed in world space: one
 * per character, and one each for the camera, ball, card, flag and board when present.
 * Scene-relative positions are rotated by sceneRotation about the vertical axis and then offset by
 * ScenePosition. Support-role characters skip this and use their own position. Each Try method
 * reports absence by returning false along with a default action.
 */
using System;
using System.Text;
using CFG.ActionLayer;
using UnityEngine;
using ActionLayer;

namespace ActionLayer
{
	public struct DeadBallTimeScene
	{
		public int sceneNO;
		public Vector2 scenePosition;
		public float sceneRotation;
		public string ballAction;
		public string cardAction;
		public string flagAction;
		public string boardAction;
		public CharacterAction[] characterActions;
		public string[] cameraActions;
		
		#region fields accessiable only in this class

		private Vector3 ScenePosition {
			get {
				return ActionLayerExtensition.ToVector3(scenePosition);
			}
		}
		
		private Vector3 SceneRotation {
			get {
				return new Vector3(0.0f, sceneRotation, 0.0f);
			}
		}
		
		// note: positions of support roles are interpreted as relative to world origin,
		// while others' positions are interpreted as relative to their scene's position
		private Vector3 DefaultPosition {
			get {
				// Uses the first character's position whether or not that character is a support
				// role; with no characters it is the origin.
				if (HasCharacterActions && characterActions.Length > 0) {
					return ActionLayerExtensition.ToVector3(characterActions[0].position);
				} else {
					return Vector3.zero;
				}
			}
		}
		#endregion
		
		
		public bool HasCharacterActions {
			get {
				// An empty but non-null array still counts; DefaultPosition then falls back to
				// the origin.
				return characterActions != null;
			}
		}
		
		public bool HasCameraAction {
			get {
				// Unlike the other Has checks, this one treats an empty camera list as absent.
				return (cameraActions != null && cameraActions.Length > 0);
			}
		}
		
		public bool HasBallAction {
			get {
				return ballAction != null;
			}
		}
		
		public bool HasCardAction {
			get {
				return cardAction != null;
			}
		}
		
		public bool HasFlagAction {
			get {
				return flagAction != null;
			}
		}
		
		public bool HasBoardAction {
			get {
				return boardAction != null;
			}
		}

		public DeadBallTimeAction[] GetCharacterActions ()
		{
			// Returns an array of the same length (empty for an empty input), or null when there
			// are no character actions.
			if (characterActions != null) {
				var dbActions = new DeadBallTimeAction[characterActions.Length];
				for (int i = 0; i < characterActions.Length; i++) {
					CharacterAction act = characterActions[i];
					DeadBallTimeAction deadBallAct = new DeadBallTimeAction();
					deadBallAct.sceneNO = sceneNO;
					deadBallAct.id = act.id;
					if (act.isSupportRole){
						deadBallAct.startPosition = ActionLayerExtensition.ToVector3(act.position);
						deadBallAct.startRotation = new Vector3(0, act.rotation, 0);
					}else{
						// Rotates the local position about Y, then offsets it: with sceneRotation
						// 90, a local (1,0,0) becomes (0,0,-1) before ScenePosition is added; the
						// facing angle adds the same way, so 90 plus 30 gives 120.
						deadBallAct.startPosition = ScenePosition + Quaternion.AngleAxis(sceneRotation, Vector3.up) * ActionLayerExtensition.ToVector3(act.position);
						deadBallAct.startRotation = new Vector3(0, (sceneRotation + act.rotation), 0);
					}
					// Only non-support characters report the end of their action.
					deadBallAct.triggerEndNotice = (act.isSupportRole ? false : true);
					deadBallAct.actions = new string[]{act.action};
					// These are the same arrays, not copies, so a change made through either
					// struct is seen by both.
					deadBallAct.leftFootIK = act.leftFootIK;
					deadBallAct.rightFootIK = act.rightFootIK;
					dbActions[i] = deadBallAct;
				}
				return dbActions;
			}
			return null;
		}
		
		public bool TryGetCameraAction (out DeadBallTimeAction act)
		{
			if (HasCameraAction) {
				act = new DeadBallTimeAction();
				act.sceneNO = sceneNO;
				act.id = -1;
				// The camera is placed like a non-support character at DefaultPosition and takes
				// the whole cameraActions array by reference.
				act.startPosition = this.ScenePosition + Quaternion.AngleAxis(this.sceneRotation, Vector3.up) * this.DefaultPosition;
				// The scene yaw is added to the base rotation on Y: with sceneRotation 45 this
				// gives (270, 225, 0).
				act.startRotation = DeadBallTimeAction.OBJECT_DEFAULT_ROTATION + this.SceneRotation;
				act.triggerEndNotice = true;
				act.actions = cameraActions;
				return true;
			} else {
				act = default(DeadBallTimeAction);
				return false;
			}
		}
		
		public bool TryGetBallAction (out DeadBallTimeAction act)
		{
			if (HasBallAction) {
				act = this.GetObjectAction (ballAction);
				return true;
			}else{
				act = default(DeadBallTimeAction);
				return false;
			}
		}
		
		public bool TryGetCardAction (out DeadBallTimeAction act)
		{
			if (HasCardAction) {
				act = this.GetObjectAction(cardAction);
				return true;
			}else{
				act = default(DeadBallTimeAction);
				return false;
			}
		}
		
		public bool TryGetFlagAction (out DeadBallTimeAction act)
		{
			if (HasFlagAction) {
				act = this.GetObjectAction (flagAction);
				return true;
			}else{
				act = default(DeadBallTimeAction);
				return false;
			}
		}
		
		public bool TryGetBoardAction (out DeadBallTimeAction act)
		{
			if (HasBoardAction) {
				act = this.GetObjectAction (boardAction);
				return true;
			}else{
				act = default(DeadBallTimeAction);
				return false;
			}
		}
		
		private DeadBallTimeAction GetObjectAction (string actionName)
		{
			var act = new DeadBallTimeAction ();
			act.sceneNO = sceneNO;
			act.id = -1;
			// An action named "Origin" puts the object exactly at the scene position; any other
			// name uses the rotated DefaultPosition.
			if (DeadBallTimeAction.VIRTUAL_STATE_ORIGIN.Equals(actionName)) {
				act.startPosition = this.ScenePosition;
			} else {
				act.startPosition = this.ScenePosition + Quaternion.AngleAxis (this.sceneRotation, Vector3.up) * this.DefaultPosition;
			}
			act.startRotation = DeadBallTimeAction.OBJECT_DEFAULT_ROTATION + this.SceneRotation;
			// Objects never report the end of their action, unlike the camera and non-support
			// characters.
			act.triggerEndNotice = false;
			act.actions = new string[]{ actionName };
			return act;
		}

		public override string ToString ()
		{
			var sb = new StringBuilder ("[ scene position: " + ActionLayerExtensition.ToFormatString(ScenePosition) + ", scene rotation: " + sceneRotation + ", character actions:");
			if (HasCharacterActions) {
				for (int i = 0; i < characterActions.Length; i++) {
					sb.Append (string.Format(" [ {0} ],", characterActions [i]));
				}
			}
			sb.Append (" camera actions: [");
			if (cameraActions != null) {
				for (int i = 0; i < cameraActions.Length; i++) {
					sb.Append (string.Format(" {0},", cameraActions [i]));
				}
			}
			sb.Append (string.Format(" ], ball action: {0}, card action: {1}, flag action: {2}, board action: {3}]",
			                         ballAction, cardAction, flagAction, boardAction));
			return sb.ToString ();
		}
	}
}
