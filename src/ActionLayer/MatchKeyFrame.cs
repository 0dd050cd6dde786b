/*
 * Records one match event at a given time, with the match state snapshot and statistics JSON, and
 * classifies the event as dead-ball or not.
 */
using System;
using MatchPlayer;

namespace ActionLayer
{
	[Serializable]
	public struct MatchKeyFrame
	{
		public Single Time;
		public MatchEventType MatchEvent;
		public MatchInfo MatchInfo;
		public String MatchStatsJson;
		public override string ToString()
		{
			return string.Format("Time: {0}, MatchEvent: {1}, MatchInfo: {2} , StatsJson:[{3}]", this.Time, this.MatchEvent, this.MatchInfo, this.MatchStatsJson);
		}

		/// <summary>
		/// Returns true for every event except NormalPlayOn, PrepareToKickOff and GameOver.
		/// </summary>
		public Boolean IsDeadBallEvent()
		{
			return this.MatchEvent != MatchEventType.NormalPlayOn && this.MatchEvent != MatchEventType.PrepareToKickOff && this.MatchEvent != MatchEventType.GameOver;
		}
	}
}
