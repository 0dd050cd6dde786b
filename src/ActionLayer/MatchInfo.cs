/*
 * Holds a snapshot of match state: scores, shoot-out state, ball position, timing, the stage, and
 * per-athlete and per-round arrays. The two factory methods give the arrays their sizes, and
 * ToString formats the whole snapshot for logging.
 */
using System;
using System.Text;
using MatchPlayer;
using UnityEngine;

namespace ActionLayer
{
	[Serializable]
	public struct MatchInfo
	{
		public MatchBreakReason BreakReason;
		public Vector2 BallPosition;
		public Single DisplayTimeOffset;
		public Single StoppageTime;
		public Int32 PlayerScore;
		public Int32 OpponentScore;
		public Int32 PlayerShootOutScore;
		public Int32 OpponentShootOutScore;
		public MatchStage Stage;
		public Boolean IsPlayerOnNorth;
		public Boolean IsGoal;
		public Int32 GoalAthleteId;
		public Int32 FoulAthlete;
		public Boolean IsDeployed;
		public Int32 PenaltyShootOutRound;
		public Int32[] ToAthleteId;
		public PenaltyShootOutScore[] PenaltyShootOutScore;

		/// <summary>
		/// Sizes the athlete array to Constants.PlayersOnCourtBothTeam, one slot for each player of
		/// both teams.
		/// </summary>
		public static Int32[] CreateAthleteArray()
		{
			return new Int32[Constants.PlayersOnCourtBothTeam];
		}

		/// <summary>
		/// Shoot-out score arrays are made with a fixed 10 entries, all holding the enum's zero
		/// value.
		/// </summary>
		public static PenaltyShootOutScore[] CreatePenaltyShootOutScoreArray()
		{
			return new PenaltyShootOutScore[10];
		}

		/// <summary>
		/// Each array is written as [position:value] pairs. The null test sits in the loop
		/// condition, so a null array prints as an empty string instead of throwing.
		/// </summary>
		public override string ToString()
		{
			StringBuilder athletes = new StringBuilder();
			for (Int32 i = 0; this.ToAthleteId != null && i < this.ToAthleteId.Length; i++)
			{
				athletes.AppendFormat("[{0}:{1}]", i, this.ToAthleteId[i]);
			}
			StringBuilder shootOutScores = new StringBuilder();
			for (Int32 i = 0; this.PenaltyShootOutScore != null && i < this.PenaltyShootOutScore.Length; i++)
			{
				shootOutScores.AppendFormat("[{0}:{1}]", i, this.PenaltyShootOutScore[i]);
			}
			return string.Format("Score: {0}:{1}, BallPosition: {2}, ToAthleteId:{3}, DisplayTimeOffset: {4}, StoppageTime: {5}, IsPlayerOnNorth: {6}, IsGoal: {7}, GoalAthleteId: {8}, FoulAthleteId: {9}, IsDeployed: {10}, PenaltyShootOutRound: {11}, PenaltyShootOutScore: {12}",
				this.PlayerScore, this.OpponentScore, this.BallPosition, athletes, this.DisplayTimeOffset, this.StoppageTime, this.IsPlayerOnNorth, this.IsGoal, this.GoalAthleteId, this.FoulAthlete, this.IsDeployed, this.PenaltyShootOutRound, shootOutScores);
		}
	}
}
