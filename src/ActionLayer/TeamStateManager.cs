/*
 * Keeps one lazily created shared record of match team state: the current ball handler, which side
 * is on offense, shooting and manual-operation flags, and which goal each side defends. Goal
 * orientation is learned once, from a goalkeeper's first non-ball action, through
 * GoalKeeperOnKickOff; until then GetOppositeGoalGate returns zero. Ball ownership passes from
 * OnWithBallActionStart into OnBallHandlerChange, which sets the offense side and notifies
 * GameHub's event object. Reset runs at construction and on NormalPlayOn, clearing everything and
 * re-reading both goals from GameHub; StartPlayback clears the flags but keeps the learned goal
 * orientation.
 */
using UnityEngine;

namespace ActionLayer
{
    public class TeamStateManager : IBehaviorScheduler
    {
        public enum OffenseTeam
        {
            None,
            Player,
            Opponent
        }

        private static TeamStateManager instance = null;
        /// <summary>
        /// True once playerGate and opponentGate are assigned; the gate fields are only read while
        /// this is true.
        /// </summary>
        private bool offenseDirKnown;
        /// <summary>
        /// -1 means no ball handler, as set by Reset and StartPlayback.
        /// </summary>
        public int ballHandler;
        private TeamStateManager.OffenseTeam offenseTeam;
        public bool inShooting;
        private FingerTest fingerTest;
        private bool inManualOperating;

        public bool InManualOperating
        {
            get
            {
                return this.inManualOperating;
            }
            set
            {
                this.inManualOperating = value;
            }
        }

        public bool inManualOperateView;
        private Transform goal1;
        private Transform goal2;
        private Transform playerGate;
        private Transform opponentGate;

        /// <summary>
        /// Reset reads goal1 and goal2 from GameHub, so GameHub's goals are captured when
        /// GetInstance is first called.
        /// </summary>
        private TeamStateManager()
        {
            this.Reset();
        }

        public static TeamStateManager GetInstance()
        {
            if (TeamStateManager.instance == null)
                TeamStateManager.instance = new TeamStateManager();
            return TeamStateManager.instance;
        }

        /// <summary>
        /// The scheduler hooks do nothing; state changes only through the event methods below.
        /// </summary>
        public void UpdateFunction()
        {
        }

        public void LateUpdateFunction()
        {
        }

        public void FixedUpdateFunction()
        {
        }

        public void OnMatchEvent(MatchEventType matchEventType)
        {
            // Every match event other than NormalPlayOn is ignored.
            if (matchEventType != MatchEventType.NormalPlayOn)
                return;
            this.Reset();
        }

        public void GoalKeeperOnKickOff(int id, ActionLayer.Action initAction)
        {
            // Orientation is decided at most once per reset, only by a goalkeeper, and only from
            // an action without the ball.
            if (this.offenseDirKnown || !GameHub.IsGoalKeeper(id) || initAction.isWithBallAction)
                return;
            if (GameHub.IsPlayer(id))
            {
                // Squared distances keep the same order as distances. For example, a player keeper
                // starting 2 units from goal1 and 50 from goal2 makes goal1 the player gate.
                if (Vector3.SqrMagnitude(initAction.actionStartFrame.GetPosition() - this.goal1.position) < Vector3.SqrMagnitude(initAction.actionStartFrame.GetPosition() - this.goal2.position))
                {
                    this.playerGate = this.goal1;
                    this.opponentGate = this.goal2;
                }
                else
                {
                    this.playerGate = this.goal2;
                    this.opponentGate = this.goal1;
                }
            }
            else if (Vector3.SqrMagnitude(initAction.actionStartFrame.GetPosition() - this.goal1.position) < Vector3.SqrMagnitude(initAction.actionStartFrame.GetPosition() - this.goal2.position))
            {
                // An opponent keeper nearer goal1 defends goal1, so goal1 becomes the opponent's
                // gate.
                this.playerGate = this.goal2;
                this.opponentGate = this.goal1;
            }
            else
            {
                this.playerGate = this.goal1;
                this.opponentGate = this.goal2;
            }
            this.offenseDirKnown = true;
        }

        /// <summary>
        /// A player attacks opponentGate and any other id attacks playerGate; Vector3.zero comes
        /// back when orientation is unknown or the gate is null.
        /// </summary>
        public Vector3 GetOppositeGoalGate(int id)
        {
            if (!this.offenseDirKnown)
                return Vector3.zero;
            if (GameHub.IsPlayer(id))
            {
                if (this.opponentGate == null)
                {
                    Debug.LogError("Gate is null!");
                    return Vector3.zero;
                }
                return this.opponentGate.position;
            }
            if (this.playerGate == null)
            {
                Debug.LogError("Gate is null!");
                return Vector3.zero;
            }
            return this.playerGate.position;
        }

        public void OnWithBallActionStart(int id, ActionLayer.Action action)
        {
            this.OnBallHandlerChange(id);
            // inShooting is cleared only by Reset or StartPlayback, not when the shot ends.
            if (action.athleteAction.athleteActionType == AthleteAction.ActionType.Shoot)
                this.inShooting = true;
            ActionLayerUtilsLuaBridge.OnWithBallActionStart(id, action);
        }

        public void OnBallHandlerChange(int id)
        {
            this.ballHandler = id;
            // Any id for which IsPlayer is false counts as the opponent side.
            TeamStateManager.OffenseTeam offenseTeam = !GameHub.IsPlayer(id) ? TeamStateManager.OffenseTeam.Opponent : TeamStateManager.OffenseTeam.Player;
            if (offenseTeam != this.offenseTeam)
                this.offenseTeam = offenseTeam;
            // The owner update fires on every call, even when the same id keeps the ball.
            GameHub.GetInstance().gameEvent.OnBallOwnerUpdate(id);
        }

        public bool IsOfOffenseTeam(int id)
        {
            // While offenseTeam is None, both this and IsOfDefenseTeam return false for every id.
            return this.offenseTeam == TeamStateManager.OffenseTeam.Player && GameHub.IsPlayer(id) || this.offenseTeam == TeamStateManager.OffenseTeam.Opponent && GameHub.IsOpponent(id);
        }

        public bool IsOfDefenseTeam(int id)
        {
            return this.offenseTeam == TeamStateManager.OffenseTeam.Opponent && GameHub.IsPlayer(id) || this.offenseTeam == TeamStateManager.OffenseTeam.Player && GameHub.IsOpponent(id);
        }

        public void Reset()
        {
            this.offenseDirKnown = false;
            this.ballHandler = -1;
            this.offenseTeam = TeamStateManager.OffenseTeam.None;
            this.inShooting = false;
            this.inManualOperating = false;
            this.inManualOperateView = false;
            this.goal1 = GameHub.GetInstance().goal1;
            this.goal2 = GameHub.GetInstance().goal2;
        }

        /// <summary>
        /// Unlike Reset, this keeps offenseDirKnown and both gates, so goal orientation survives
        /// playback.
        /// </summary>
        public void StartPlayback()
        {
            this.ballHandler = -1;
            this.offenseTeam = TeamStateManager.OffenseTeam.None;
            this.inShooting = false;
            this.inManualOperating = false;
            this.inManualOperateView = false;
        }
    }
}
