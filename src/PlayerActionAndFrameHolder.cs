/*
 * Holds a match key frame list, twenty-two action lists, twenty-two frame lists, one ball frame
 * list and one team frame list in a ScriptableObject. Init creates the lists that AddAction and
 * AddFrame append to, and GetActionListById, GetFrameListById and GetName read them back. All four
 * id-based methods share one mapping: ids 0 to 10 select the player1 to player11 lists, and ids 11
 * to 21 select opponent1 to opponent11. Each method repeats that mapping in its own switch, so a
 * change to the id layout has to be made in all four.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerActionAndFrameHolder : ScriptableObject
{
	/// <summary>
	/// Read by GetName, which uses only the first and last entries.
	/// </summary>
	public List<ActionLayer.MatchKeyFrame> matchKeyFrameList;

	/// <summary>
	/// Action lists for ids 0 to 10, one list per id; e.g. id 0 appends to player1ActionList and id
	/// 10 to player11ActionList.
	/// </summary>
	public List<ActionLayer.Action> player1ActionList;
	public List<ActionLayer.Action> player2ActionList;
	public List<ActionLayer.Action> player3ActionList;
	public List<ActionLayer.Action> player4ActionList;
	public List<ActionLayer.Action> player5ActionList;
	public List<ActionLayer.Action> player6ActionList;
	public List<ActionLayer.Action> player7ActionList;
	public List<ActionLayer.Action> player8ActionList;
	public List<ActionLayer.Action> player9ActionList;
	public List<ActionLayer.Action> player10ActionList;
	public List<ActionLayer.Action> player11ActionList;

	/// <summary>
	/// Action lists for ids 11 to 21: the opponent number is the id minus 10, so id 11 is opponent1
	/// and id 21 is opponent11.
	/// </summary>
	public List<ActionLayer.Action> opponent1ActionList;
	public List<ActionLayer.Action> opponent2ActionList;
	public List<ActionLayer.Action> opponent3ActionList;
	public List<ActionLayer.Action> opponent4ActionList;
	public List<ActionLayer.Action> opponent5ActionList;
	public List<ActionLayer.Action> opponent6ActionList;
	public List<ActionLayer.Action> opponent7ActionList;
	public List<ActionLayer.Action> opponent8ActionList;
	public List<ActionLayer.Action> opponent9ActionList;
	public List<ActionLayer.Action> opponent10ActionList;
	public List<ActionLayer.Action> opponent11ActionList;

	/// <summary>
	/// Frame lists with the same id layout as the action lists, ids 0 to 10 here.
	/// </summary>
	public List<ActionLayer.Frame> player1FrameList;
	public List<ActionLayer.Frame> player2FrameList;
	public List<ActionLayer.Frame> player3FrameList;
	public List<ActionLayer.Frame> player4FrameList;
	public List<ActionLayer.Frame> player5FrameList;
	public List<ActionLayer.Frame> player6FrameList;
	public List<ActionLayer.Frame> player7FrameList;
	public List<ActionLayer.Frame> player8FrameList;
	public List<ActionLayer.Frame> player9FrameList;
	public List<ActionLayer.Frame> player10FrameList;
	public List<ActionLayer.Frame> player11FrameList;

	/// <summary>
	/// Frame lists for ids 11 to 21, e.g. id 15 selects opponent5FrameList.
	/// </summary>
	public List<ActionLayer.Frame> opponent1FrameList;
	public List<ActionLayer.Frame> opponent2FrameList;
	public List<ActionLayer.Frame> opponent3FrameList;
	public List<ActionLayer.Frame> opponent4FrameList;
	public List<ActionLayer.Frame> opponent5FrameList;
	public List<ActionLayer.Frame> opponent6FrameList;
	public List<ActionLayer.Frame> opponent7FrameList;
	public List<ActionLayer.Frame> opponent8FrameList;
	public List<ActionLayer.Frame> opponent9FrameList;
	public List<ActionLayer.Frame> opponent10FrameList;
	public List<ActionLayer.Frame> opponent11FrameList;

	/// <summary>
	/// No id-based method touches these two lists, so they are read and written through the fields
	/// directly.
	/// </summary>
	public List<ActionLayer.BallFrame> ballFrameList;
	public List<ActionLayer.TeamFrame> teamFrameList;

	/// <summary>
	/// Replaces every list, ball and team included, with a new empty one. Anything stored before is
	/// dropped, and list objects already handed out by GetActionListById or GetFrameListById stay
	/// with whoever holds them instead of being cleared.
	/// </summary>
	public void Init(){
		matchKeyFrameList = new List<ActionLayer.MatchKeyFrame>();
		
		player1ActionList = new List<ActionLayer.Action>();
		player2ActionList = new List<ActionLayer.Action>();
		player3ActionList = new List<ActionLayer.Action>();
		player4ActionList = new List<ActionLayer.Action>();
		player5ActionList = new List<ActionLayer.Action>();
		player6ActionList = new List<ActionLayer.Action>();
		player7ActionList = new List<ActionLayer.Action>();
		player8ActionList = new List<ActionLayer.Action>();
		player9ActionList = new List<ActionLayer.Action>();
		player10ActionList = new List<ActionLayer.Action>();
		player11ActionList = new List<ActionLayer.Action>();
		
		opponent1ActionList = new List<ActionLayer.Action>();
		opponent2ActionList = new List<ActionLayer.Action>();
		opponent3ActionList = new List<ActionLayer.Action>();
		opponent4ActionList = new List<ActionLayer.Action>();
		opponent5ActionList = new List<ActionLayer.Action>();
		opponent6ActionList = new List<ActionLayer.Action>();
		opponent7ActionList = new List<ActionLayer.Action>();
		opponent8ActionList = new List<ActionLayer.Action>();
		opponent9ActionList = new List<ActionLayer.Action>();
		opponent10ActionList = new List<ActionLayer.Action>();
		opponent11ActionList = new List<ActionLayer.Action>();

		player1FrameList = new List<ActionLayer.Frame>();
		player2FrameList = new List<ActionLayer.Frame>();
		player3FrameList = new List<ActionLayer.Frame>();
		player4FrameList = new List<ActionLayer.Frame>();
		player5FrameList = new List<ActionLayer.Frame>();
		player6FrameList = new List<ActionLayer.Frame>();
		player7FrameList = new List<ActionLayer.Frame>();
		player8FrameList = new List<ActionLayer.Frame>();
		player9FrameList = new List<ActionLayer.Frame>();
		player10FrameList = new List<ActionLayer.Frame>();
		player11FrameList = new List<ActionLayer.Frame>();

		opponent1FrameList = new List<ActionLayer.Frame>();
		opponent2FrameList = new List<ActionLayer.Frame>();
		opponent3FrameList = new List<ActionLayer.Frame>();
		opponent4FrameList = new List<ActionLayer.Frame>();
		opponent5FrameList = new List<ActionLayer.Frame>();
		opponent6FrameList = new List<ActionLayer.Frame>();
		opponent7FrameList = new List<ActionLayer.Frame>();
		opponent8FrameList = new List<ActionLayer.Frame>();
		opponent9FrameList = new List<ActionLayer.Frame>();
		opponent10FrameList = new List<ActionLayer.Frame>();
		opponent11FrameList = new List<ActionLayer.Frame>();

		ballFrameList = new List<ActionLayer.BallFrame>();
		teamFrameList = new List<ActionLayer.TeamFrame>();

	}

	/// <summary>
	/// Appends to the action list chosen by id. If that list is null, Add throws a
	/// NullReferenceException, so the lists must already exist, as Init makes them. Ids outside 0
	/// to 21 fall to the default branch and the action is dropped without any signal.
	/// </summary>
	public void AddAction( int id, ActionLayer.Action action ){
		switch( id ){
		case 0:
			player1ActionList.Add(action);break;
		case 1:
			player2ActionList.Add(action);break;
		case 2:
			player3ActionList.Add(action);break;
		case 3:
			player4ActionList.Add(action);break;
		case 4:
			player5ActionList.Add(action);break;
		case 5:
			player6ActionList.Add(action);break;
		case 6:
			player7ActionList.Add(action);break;
		case 7:
			player8ActionList.Add(action);break;
		case 8:
			player9ActionList.Add(action);break;
		case 9:
			player10ActionList.Add(action);break;
		case 10:
			player11ActionList.Add(action);break;
		// Id 11 is the first opponent slot, because the player block ends at id 10.
		case 11:
			opponent1ActionList.Add(action);break;
		case 12:
			opponent2ActionList.Add(action);break;
		case 13:
			opponent3ActionList.Add(action);break;
		case 14:
			opponent4ActionList.Add(action);break;
		case 15:
			opponent5ActionList.Add(action);break;
		case 16:
			opponent6ActionList.Add(action);break;
		case 17:
			opponent7ActionList.Add(action);break;
		case 18:
			opponent8ActionList.Add(action);break;
		case 19:
			opponent9ActionList.Add(action);break;
		case 20:
			opponent10ActionList.Add(action);break;
		case 21:
			opponent11ActionList.Add(action);break;
		// Negative ids and ids of 22 or more land here and are ignored.
		default:
			break;
		}
	}

	/// <summary>
	/// Same id mapping and null rule as AddAction, applied to the frame lists; e.g. id 3 appends to
	/// player4FrameList and id 21 to opponent11FrameList.
	/// </summary>
	public void AddFrame( int id, ActionLayer.Frame frame ){
		switch( id ){
		case 0:
			player1FrameList.Add(frame);break;
		case 1:
			player2FrameList.Add(frame);break;
		case 2:
			player3FrameList.Add(frame);break;
		case 3:
			player4FrameList.Add(frame);break;
		case 4:
			player5FrameList.Add(frame);break;
		case 5:
			player6FrameList.Add(frame);break;
		case 6:
			player7FrameList.Add(frame);break;
		case 7:
			player8FrameList.Add(frame);break;
		case 8:
			player9FrameList.Add(frame);break;
		case 9:
			player10FrameList.Add(frame);break;
		case 10:
			player11FrameList.Add(frame);break;
		case 11:
			opponent1FrameList.Add(frame);break;
		case 12:
			opponent2FrameList.Add(frame);break;
		case 13:
			opponent3FrameList.Add(frame);break;
		case 14:
			opponent4FrameList.Add(frame);break;
		case 15:
			opponent5FrameList.Add(frame);break;
		case 16:
			opponent6FrameList.Add(frame);break;
		case 17:
			opponent7FrameList.Add(frame);break;
		case 18:
			opponent8FrameList.Add(frame);break;
		case 19:
			opponent9FrameList.Add(frame);break;
		case 20:
			opponent10FrameList.Add(frame);break;
		case 21:
			opponent11FrameList.Add(frame);break;
		// An out-of-range id drops the frame silently, matching AddAction.
		default:
			break;
		}
	}

	/// <summary>
	/// Builds a label from the first and last key frames: each one's Time in square brackets
	/// followed by its MatchEvent, the two joined by a dash. With key frames at Time 5 and Time 80,
	/// the label starts with [5] and has [80] right after the dash.
	/// </summary>
	public string GetName(){
		// Needs at least two key frames; zero or one gives the literal Invalid, and a null list
		// throws here.
		if (matchKeyFrameList.Count > 1) {
			return string.Format ("[{0}]{1}-[{2}]{3}", matchKeyFrameList [0].Time, matchKeyFrameList [0].MatchEvent,
			                      matchKeyFrameList [matchKeyFrameList.Count - 1].Time, matchKeyFrameList [matchKeyFrameList.Count - 1].MatchEvent);
		}
		else {
			return "Invalid";
		}
	}

	/// <summary>
	/// Returns the stored list itself, not a copy, so changes made through the result show up in
	/// this holder until Init replaces the list.
	/// </summary>
	public List< ActionLayer.Action > GetActionListById( int id ){
		switch( id ){
		case 0:
			return player1ActionList;
		case 1:
			return player2ActionList;
		case 2:
			return player3ActionList;
		case 3:
			return player4ActionList;
		case 4:
			return player5ActionList;
		case 5:
			return player6ActionList;
		case 6:
			return player7ActionList;
		case 7:
			return player8ActionList;
		case 8:
			return player9ActionList;
		case 9:
			return player10ActionList;
		case 10:
			return player11ActionList;
		case 11:
			return opponent1ActionList;
		case 12:
			return opponent2ActionList;
		case 13:
			return opponent3ActionList;
		case 14:
			return opponent4ActionList;
		case 15:
			return opponent5ActionList;
		case 16:
			return opponent6ActionList;
		case 17:
			return opponent7ActionList;
		case 18:
			return opponent8ActionList;
		case 19:
			return opponent9ActionList;
		case 20:
			return opponent10ActionList;
		case 21:
			return opponent11ActionList;
		// Ids outside 0 to 21 return null, so callers must check the result before using it.
		default:
			return null;
		}
	}

	/// <summary>
	/// Frame-list counterpart of GetActionListById with the same mapping; e.g. id 12 returns
	/// opponent2FrameList, the live list rather than a copy.
	/// </summary>
	public List< ActionLayer.Frame > GetFrameListById( int id ){
		switch( id ){
		case 0:
			return player1FrameList;
		case 1:
			return player2FrameList;
		case 2:
			return player3FrameList;
		case 3:
			return player4FrameList;
		case 4:
			return player5FrameList;
		case 5:
			return player6FrameList;
		case 6:
			return player7FrameList;
		case 7:
			return player8FrameList;
		case 8:
			return player9FrameList;
		case 9:
			return player10FrameList;
		case 10:
			return player11FrameList;
		case 11:
			return opponent1FrameList;
		case 12:
			return opponent2FrameList;
		case 13:
			return opponent3FrameList;
		case 14:
			return opponent4FrameList;
		case 15:
			return opponent5FrameList;
		case 16:
			return opponent6FrameList;
		case 17:
			return opponent7FrameList;
		case 18:
			return opponent8FrameList;
		case 19:
			return opponent9FrameList;
		case 20:
			return opponent10FrameList;
		case 21:
			return opponent11FrameList;
		// Null for any id outside 0 to 21, as with the action lookup.
		default:
			return null;
		}
	}
}
