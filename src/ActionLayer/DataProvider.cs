/*
 * Buffers match data produced by Lua scripts in static concurrent queues. Init registers static C#
 * functions as Lua globals. When a script calls one, the function reads its arguments from the Lua
 * stack, turns nested tables into Frame, Action, BallFrame or athlete records, and enqueues the
 * result. Each team gets an array of per-athlete action and movement queues; ball, match,
 * coach-skill, team, effect, buff, skill, deployed-event and debug data each share one queue.
 * Wait, Continue and Stop coordinate a thread through one AutoResetEvent plus the volatile
 * isRunning flag, Reset drains everything before a new run, and latestTime lets
 * ClrFuncCoreGameSleep hold back the script when it runs ahead of the timeline.
 */
using UnityEngine;
using System.Threading;
using Unity.Collections.Concurrent;

using AOT;
using System;
using Valvalor.LuaLib;
using Valvalor.Compression;

namespace ActionLayer {
    public static class DataProvider {
        /// <summary>
        /// Sizes every per-team array here: each of the four per-athlete queue arrays and both
        /// penalty id arrays hold one slot per athlete index 0 to 10.
        /// </summary>
        public const int PlayerCount = 11;
        public const int PenaltyShootOutRound = 5;

        /// <summary>  
        /// Global variables  
        /// </summary>  
        public static volatile float latestTime;   // time last enqueue action  
        /// <summary>
        /// Indexed by a team-local athlete index 0..10; the enqueue methods and Lua callbacks index
        /// these arrays directly, so an id outside that range throws IndexOutOfRangeException.
        /// </summary>
        public static ConcurrentQueue<Frame>[] playerMovementQueue;
        public static ConcurrentQueue<Frame>[] opponentMovementQueue;
        public static ConcurrentQueue<Action>[] playerActionQueue;
        public static ConcurrentQueue<Action>[] opponentActionQueue;
        public static ConcurrentQueue<BallFrame> ballFrameQueue;
        public static ConcurrentQueue<MatchKeyFrame> matchKeyFrameQueue;
        public static ConcurrentQueue<CoachSkillFrame> playerCoachSkillFrameQueue;
        public static ConcurrentQueue<CoachSkillFrame> opponentCoachSkillFrameQueue;
        public static ConcurrentQueue<TeamFrame> playerTeamFrameQueue;
        public static ConcurrentQueue<TeamFrame> opponentTeamFrameQueue;
        public static ConcurrentQueue<AthleteEffect> athleteEffectQueue;
        public static ConcurrentQueue<AthleteBuff> athleteBuffQueue;
        public static ConcurrentQueue<AthleteSkill> athleteSkillQueue;
        public static ConcurrentQueue<DeployedEvent> deployedEventQueue;
        public static ConcurrentQueue<DebugInfo> debugInfoQueue;
        /// <summary>
        /// An AutoResetEvent lets one WaitOne through per Set and then resets itself; a Set with no
        /// thread waiting stays pending until the next Wait consumes it.
        /// </summary>
        public static AutoResetEvent running = new AutoResetEvent(false);
        public static AthleteAction newShootAction;

        public static volatile string operationJson;
        public static volatile bool isRunning = false;
        public static volatile bool hasNewShootAction;

        public static int[] playerPenaltyShootOutIds;
        public static int[] opponentPenaltyShootOutIds;

        /// <summary>
        /// Builds every queue once; Reset later empties them in place instead of replacing them, so
        /// any reference taken to one of these queue objects stays valid across runs.
        /// </summary>
        static DataProvider()
        {
            playerActionQueue = new ConcurrentQueue<Action>[PlayerCount];
            for (int i = 0; i < PlayerCount; i++)
                playerActionQueue[i] = new ConcurrentQueue<Action>();
            opponentActionQueue = new ConcurrentQueue<Action>[PlayerCount];
            for (int i = 0; i < PlayerCount; i++)
                opponentActionQueue[i] = new ConcurrentQueue<Action>();
            playerMovementQueue = new ConcurrentQueue<Frame>[PlayerCount];
            for (int i = 0; i < PlayerCount; i++)
                playerMovementQueue[i] = new ConcurrentQueue<Frame>();
            opponentMovementQueue = new ConcurrentQueue<Frame>[PlayerCount];
            for (int i = 0; i < PlayerCount; i++)
                opponentMovementQueue[i] = new ConcurrentQueue<Frame>();
            ballFrameQueue = new ConcurrentQueue<BallFrame>();
            matchKeyFrameQueue = new ConcurrentQueue<MatchKeyFrame>();
            playerCoachSkillFrameQueue = new ConcurrentQueue<CoachSkillFrame>();
            opponentCoachSkillFrameQueue = new ConcurrentQueue<CoachSkillFrame>();
            playerTeamFrameQueue = new ConcurrentQueue<TeamFrame>();
            opponentTeamFrameQueue = new ConcurrentQueue<TeamFrame>();
            athleteEffectQueue = new ConcurrentQueue<AthleteEffect>();
            athleteBuffQueue = new ConcurrentQueue<AthleteBuff>();
            athleteSkillQueue = new ConcurrentQueue<AthleteSkill>();
            deployedEventQueue = new ConcurrentQueue<DeployedEvent>();
            debugInfoQueue = new ConcurrentQueue<DebugInfo>();
            playerPenaltyShootOutIds = new int[PlayerCount];
            opponentPenaltyShootOutIds = new int[PlayerCount];
            // Makes sure the event is unsignaled, so the first Wait blocks until Continue or Stop.
            running.Reset();
        }

        /// <summary>
        /// Exposes eleven C# callbacks to the Lua state L as global functions. Each pushcfunction
        /// leaves the function on the stack and the following setglobal pops it into the named
        /// global, so the stack is balanced when this returns. The coach-skill, team, match
        /// key-frame and deployed-event queues get no Lua global here and are filled through their
        /// C# enqueue methods.
        /// </summary>
        public static void Init(IntPtr L)
        {
            LuaCoreLib.pushcfunction(L, ClrFuncPlayerMovementEnqueue);
            LuaCoreLib.setglobal(L, "FuncPlayerMovementEnqueue");
            LuaCoreLib.pushcfunction(L, ClrFuncOpponentMovementEnqueue);
            LuaCoreLib.setglobal(L, "FuncOpponentMovementEnqueue");
            LuaCoreLib.pushcfunction(L, ClrFuncSetLatestTime);
            LuaCoreLib.setglobal(L, "FuncSetLatestTime");
            LuaCoreLib.pushcfunction(L, ClrFuncPlayerEnqueue);
            LuaCoreLib.setglobal(L, "FuncPlayerEnqueue");
            LuaCoreLib.pushcfunction(L, ClrFuncOpponentEnqueue);
            LuaCoreLib.setglobal(L, "FuncOpponentEnqueue");
            LuaCoreLib.pushcfunction(L, ClrFuncAthleteEffectEnqueue);
            LuaCoreLib.setglobal(L, "FuncAthleteEffectEnqueue");
            LuaCoreLib.pushcfunction(L, ClrFuncAthleteSkillEnqueue);
            LuaCoreLib.setglobal(L, "FuncAthleteSkillEnqueue");
            LuaCoreLib.pushcfunction(L, ClrFuncAthleteBuffEnqueue);
            LuaCoreLib.setglobal(L, "FuncAthleteBuffEnqueue");
            LuaCoreLib.pushcfunction(L, ClrFuncBallFrameEnqueue);
            LuaCoreLib.setglobal(L, "FuncBallFrameEnqueue");
            LuaCoreLib.pushcfunction(L, ClrFuncCoreGameSleep);
            LuaCoreLib.setglobal(L, "FuncCoreGameSleep");
            LuaCoreLib.pushcfunction(L, ClrFuncDebugInfoEnqueue);
            LuaCoreLib.setglobal(L, "FuncDebugInfoEnqueue");
        }

        /// <summary>
        /// Blocks the calling thread until Continue or Stop signals the event. isRunning is cleared
        /// first, so after returning the thread can tell a Continue (isRunning true) from a Stop
        /// (still false).
        /// </summary>
        public static void Wait()
        {
            Debug.Log("DataProvider wait");
            isRunning = false;
            running.WaitOne();
        }

        public static void Continue()
        {
            Debug.Log("DataProvider continue");
            // Writing the flag before Set means the thread released from Wait reads true.
            isRunning = true;
            running.Set();
        }

        public static void Stop()
        {
            Debug.Log("DataProvider stop");
            isRunning = false;
            // Wakes a thread blocked in Wait just as Continue does, but leaves isRunning false, so
            // the woken thread can tell the two apart.
            running.Set();
        }

        /// <summary>
        /// Dequeues from every queue until each is empty, then returns the event and shared flags
        /// to their starting state: no pending signal, isRunning true, latestTime 0, no pending
        /// shoot action and an empty operationJson.
        /// </summary>
        public static void Reset()
        {
            MatchKeyFrame matchKeyFrame;
            while (matchKeyFrameQueue.TryDequeue(out matchKeyFrame)) ;
            BallFrame ballFrame;
            while (ballFrameQueue.TryDequeue(out ballFrame)) ;
            CoachSkillFrame coachSkillFrame;
            while (playerCoachSkillFrameQueue.TryDequeue(out coachSkillFrame)) ;
            while (opponentCoachSkillFrameQueue.TryDequeue(out coachSkillFrame)) ;
            TeamFrame teamFrame;
            while (playerTeamFrameQueue.TryDequeue(out teamFrame)) ;
            while (opponentTeamFrameQueue.TryDequeue(out teamFrame)) ;
            AthleteEffect athleteEffect;
            while (athleteEffectQueue.TryDequeue(out athleteEffect)) ;
            AthleteBuff athleteBuff;
            while (athleteBuffQueue.TryDequeue(out athleteBuff)) ;
            AthleteSkill athleteSkill;
            while (athleteSkillQueue.TryDequeue(out athleteSkill)) ;
            DeployedEvent deployedEvent;
            while (deployedEventQueue.TryDequeue(out deployedEvent)) ;
            DebugInfo debugInfo;
            while (debugInfoQueue.TryDequeue(out debugInfo)) ;
            for (int i = 0; i < PlayerCount; i++) {
                Action action;
                while (playerActionQueue[i].TryDequeue(out action)) ;
                while (opponentActionQueue[i].TryDequeue(out action)) ;
                Frame frame;
                while (playerMovementQueue[i].TryDequeue(out frame)) ;
                while (opponentMovementQueue[i].TryDequeue(out frame)) ;
            }
            // Discards any Set left over from an earlier run, so the next Wait actually blocks.
            running.Reset();
            isRunning = true;
            latestTime = 0f;
            hasNewShootAction = false;
            operationJson = string.Empty;
        }

        /// <summary>
        /// id is the team-local index into playerActionQueue (0..10), not a global athlete id.
        /// </summary>
        public static void PlayerEnqueue(int id, Action action)
        {
            playerActionQueue[id].Enqueue(action);
        }

        public static void OpponentEnqueue(int id, Action action)
        {
            opponentActionQueue[id].Enqueue(action);
        }

        /// <summary>
        /// Takes a global id instead of a team-local one. Player ids index playerActionQueue
        /// directly, while opponent ids are shifted down by PlayersOnCourtOneTeam to reach their
        /// slot in opponentActionQueue. An id that GameHub classifies as neither leaves both queues
        /// untouched.
        /// </summary>
        public static void ClearActionQueue(int id)
        {
            if (GameHub.IsPlayer(id)) {
                Action action;
                while (playerActionQueue[id].TryDequeue(out action)) ;
            } else if (GameHub.IsOpponent(id)) {
                // Subtracting the per-team count maps the opponent's global id onto its 0-based
                // slot in the opponent array.
                Action action;
                while (opponentActionQueue[id - Constants.PlayersOnCourtOneTeam].TryDequeue(out action)) ;
            }
        }

        public static void PlayerMovementEnqueue(int id, Frame frame)
        {
            playerMovementQueue[id].Enqueue(frame);
        }

        public static void OpponentMovementEnqueue(int id, Frame frame)
        {
            opponentMovementQueue[id].Enqueue(frame);
        }

        /// <summary>
        /// Uses the same id handling as ClearActionQueue, applied to the movement queues.
        /// </summary>
        public static void ClearFrameQueue(int id)
        {
            if (GameHub.IsPlayer(id)) {
                Frame frame;
                while (playerMovementQueue[id].TryDequeue(out frame)) ;
            } else if (GameHub.IsOpponent(id)) {
                Frame frame;
                while (opponentMovementQueue[id - Constants.PlayersOnCourtOneTeam].TryDequeue(out frame)) ;
            }
        }

        /// <summary>
        /// Each enqueue wrapper appends to the end of its queue, so items are dequeued in the order
        /// they were added.
        /// </summary>
        public static void MatchEnqueue(MatchKeyFrame keyFrame)
        {
            matchKeyFrameQueue.Enqueue(keyFrame);
        }

        public static void BallFrameEnqueue(BallFrame ballFrame)
        {
            ballFrameQueue.Enqueue(ballFrame);
        }

        public static void PlayerCoachSkillEnqueue(CoachSkillFrame coachSkillFrame)
        {
            playerCoachSkillFrameQueue.Enqueue(coachSkillFrame);
        }

        public static void OpponentCoachSkillEnqueue(CoachSkillFrame coachSkillFrame)
        {
            opponentCoachSkillFrameQueue.Enqueue(coachSkillFrame);
        }

        public static void PlayerTeamEnqueue(TeamFrame teamFrame)
        {
            playerTeamFrameQueue.Enqueue(teamFrame);
        }

        public static void OpponentTeamEnqueue(TeamFrame teamFrame)
        {
            opponentTeamFrameQueue.Enqueue(teamFrame);
        }

        public static void AthleteEffectEnqueue(AthleteEffect effect)
        {
            athleteEffectQueue.Enqueue(effect);
        }

        public static void AthleteBuffEnqueue(AthleteBuff buff)
        {
            athleteBuffQueue.Enqueue(buff);
        }

        public static void AthleteSkillEnqueue(AthleteSkill skill)
        {
            athleteSkillQueue.Enqueue(skill);
        }

        /// <summary>
        /// Wraps just the time in a DeployedEvent before queuing it, because the queue stores
        /// DeployedEvent values.
        /// </summary>
        public static void DeployedEventEnqueue(float time)
        {
            DeployedEvent deployedEvent;
            deployedEvent.Time = time;
            deployedEventQueue.Enqueue(deployedEvent);
        }

        public static void DebugInfoEnqueue(DebugInfo debugInfo)
        {
            debugInfoQueue.Enqueue(debugInfo);
        }

        /// <summary>
        /// Expects the id at stack slot 1, then the tables and boolean that ParseFrame reads from
        /// slots 2 to 4. The attribute lets AOT builds hand this static method to native Lua as a C
        /// function pointer, and returning 0 tells Lua the call produces no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncPlayerMovementEnqueue(IntPtr l)
        {
            int top = LuaCoreLib.gettop(l);
            if (top >= 1) {
                // The Lua number is truncated to an int and used unchanged as the team-local queue
                // index.
                int id = (int)LuaCoreLib.tonumber(l, 1);
                Frame frame = ParseFrame(l);
                PlayerMovementEnqueue(id, frame);
            }
            return 0;
        }

        /// <summary>
        /// Same contract as ClrFuncPlayerMovementEnqueue, writing into the opponent array at the
        /// same index.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncOpponentMovementEnqueue(IntPtr l)
        {
            int top = LuaCoreLib.gettop(l);
            if (top >= 1) {
                int id = (int)LuaCoreLib.tonumber(l, 1);
                Frame frame = ParseFrame(l);
                OpponentMovementEnqueue(id, frame);
            }
            return 0;
        }

        /// <summary>
        /// Expects exactly seven arguments: time, a table with x and y ground coordinates, height,
        /// a type name, a curve type number, an owner and a boolean. Any other count only logs a
        /// warning and queues nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncBallFrameEnqueue(IntPtr l)
        {
            int top = LuaCoreLib.gettop(l);
            if (top == 7) {
                BallFrame ballFrame = new BallFrame();
                ballFrame.Time = (float)LuaCoreLib.tonumber(l, 1);
                // GetVector2FromTop reads the x and y fields of the table at slot 2 directly.
                Vector2 position = GetVector2FromTop(l, 2);
                float height = (float)LuaCoreLib.tonumber(l, 3);
                // The 2D ground point fills x and z, and the height becomes Unity's vertical y;
                // position (3, 4) with height 0.5 becomes (3, 0.5, 4).
                ballFrame.Position = new Vector3(position.x, height, position.y);
                string type = LuaCoreLib.tostring(l, 4);
                // Enum.IsDefined with a string matches member names exactly, case included.
                // Unknown names therefore fall back to None with a warning, where an unchecked
                // Enum.Parse would throw.
                if (Enum.IsDefined(typeof(BallFrameType), type))
                    ballFrame.Type = (BallFrameType)Enum.Parse(typeof(BallFrameType), type);
                else {
                    Debug.LogWarning(ballFrame.Time + ": " + type);
                    ballFrame.Type = BallFrameType.None;
                }
                // The curve type arrives as a number and is cast without a range check, so any
                // integer becomes a BallCurveType value.
                ballFrame.CurveType = (BallCurveType)(int)LuaCoreLib.tonumber(l, 5);
                ballFrame.Owner = (int)LuaCoreLib.tonumber(l, 6);
                ballFrame.IsNormalPlayOnStart = LuaCoreLib.toboolean(l, 7);
                ballFrameQueue.Enqueue(ballFrame);
            } else
                Debug.LogWarning("Argument exception in ClrFuncBallFrameEnqueue");
            return 0;
        }

        /// <summary>
        /// Stores the script's latest time, which ClrFuncCoreGameSleep compares with the timeline's
        /// match time; when no argument is passed, the stored value is left as it was.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncSetLatestTime(IntPtr l)
        {
            int top = LuaCoreLib.gettop(l);
            if (top >= 1)
                latestTime = (float)LuaCoreLib.tonumber(l, 1);
            return 0;
        }

        /// <summary>
        /// Leaves exactly one value on top of the stack: the field reached by following the
        /// dot-separated key from the table at tableIndex. It pushes a copy of the table, then for
        /// each segment pushes the segment and calls gettable on the value below it, which swaps
        /// the key for its value. Finally it removes the copy and every intermediate. For
        /// "animationInfo.name" the stack grows by copy, animationInfo, name, and two removes leave
        /// only name.
        /// </summary>
        private static void PushFieldToStack(IntPtr l, int tableIndex, string key)
        {
            // Starts at 1 for the table copy and counts one per segment, so nsIndex - 1 equals the
            // number of values below the result that must be removed.
            int nsIndex = 1;
            // A negative tableIndex is resolved here, before anything is pushed, so -1 refers to
            // whatever was on top when the method was called.
            LuaCoreLib.pushvalue(l, tableIndex); // current table  
            string[] segments = key.Split('.');
            foreach (var segment in segments) {
                LuaCoreLib.pushstring(l, segment);
                nsIndex++;
                // Every segment except the last must resolve to a table, because indexing a nil
                // value makes Lua raise an error rather than return nil.
                LuaCoreLib.gettable(l, -2);
            }
            for (int i = 0; i < nsIndex - 1; i++)
                LuaCoreLib.remove(l, -2);
        }

        /// <summary>
        /// Returns null when the field is absent or not a string; Lua's isstring also accepts
        /// numbers, which tostring then returns as text.
        /// </summary>
        private static string GetStringField(IntPtr l, int tableIndex, string key)
        {
            PushFieldToStack(l, tableIndex, key);
            string result = null;
            if (LuaCoreLib.isstring(l, -1))
                result = LuaCoreLib.tostring(l, -1);
            // Pops the field pushed above, so each getter leaves the stack as it found it.
            LuaCoreLib.pop(l, 1);  // pop field  
            return result;
        }

        /// <summary>
        /// Returns 0 when the field is absent or not numeric; Lua's isnumber also accepts strings
        /// that convert to numbers.
        /// </summary>
        private static double GetNumberField(IntPtr l, int tableIndex, string key)
        {
            PushFieldToStack(l, tableIndex, key);
            double result = 0;
            if (LuaCoreLib.isnumber(l, -1))
                result = LuaCoreLib.tonumber(l, -1);
            LuaCoreLib.pop(l, 1);  // pop field  
            return result;
        }

        /// <summary>
        /// Only a real Lua boolean counts: a missing field, nil, or a non-boolean value such as 1
        /// all yield false.
        /// </summary>
        private static bool GetBoolField(IntPtr l, int tableIndex, string key)
        {
            PushFieldToStack(l, tableIndex, key);
            bool result = false;
            if (LuaCoreLib.isboolean(l, -1))
                result = LuaCoreLib.toboolean(l, -1);
            LuaCoreLib.pop(l, 1);  // pop field  
            return result;
        }

        /// <summary>
        /// Walks the path twice, once for key.x and once for key.y. The table named by key must
        /// exist, since reading .x through a nil value raises a Lua error, while a missing x or y
        /// inside it reads as 0.
        /// </summary>
        private static Vector2 GetVector2(IntPtr l, int tableIndex, string key)
        {
            float x = (float)GetNumberField(l, tableIndex, key + ".x");
            float y = (float)GetNumberField(l, tableIndex, key + ".y");
            return new Vector2(x, y);
        }

        /// <summary>
        /// Reads x and y straight from the table at tableIndex, which need not be the stack top
        /// despite the name; ParseAction passes -1 right after pushing a vector table.
        /// </summary>
        private static Vector2 GetVector2FromTop(IntPtr l, int tableIndex)
        {
            float x = (float)GetNumberField(l, tableIndex, "x");
            float y = (float)GetNumberField(l, tableIndex, "y");
            return new Vector2(x, y);
        }

        /// <summary>
        /// Reads one movement sample from three different places: currentTime from the table at
        /// slot 2, position and bodyDirection from the table at slot 3, and the boolean at slot 4.
        /// </summary>
        private static Frame ParseFrame(IntPtr l)
        {
            Frame frame;
            frame.time = (float)GetNumberField(l, 2, "currentTime");
            frame.position = GetVector2(l, 3, "position");
            frame.rotation = GetVector2(l, 3, "bodyDirection");
            // toboolean yields false for nil, false or a missing argument, and true for every
            // other value.
            frame.isNormalPlayOnStart = LuaCoreLib.toboolean(l, 4);
            return frame;
        }

        /// <summary>
        /// Converts the table at slot 2, the start-time number at slot 3 and the boolean at slot 4
        /// into an Action. It reads the current animation for the Animator hash, start frame and
        /// ball-touch offsets, then the last cast skill, then outputActionStatus to pick one
        /// AthleteAction variant. A Move from the closing table is tried only when no status
        /// exists, and focusType is read last. Every nested table is pushed, read through -1 and
        /// popped, and pushes and pops must stay paired so -1 always means the table currently
        /// being read.
        /// </summary>
        private static Action ParseAction(IntPtr l)
        {
            Action action;

            // Current animation (athlete state machine)
            action = new Action();
            // The field is pushed whether or not it exists, which is why the pop after this block
            // runs unconditionally.
            PushFieldToStack(l, 2, "currentAnimation");
            bool isAnimationNotNil = !LuaCoreLib.isnil(l, -1);
            string animationName = null;
            if (isAnimationNotNil) {
                string animationType = GetStringField(l, -1, "type");
                animationName = GetStringField(l, -1, "animationInfo.name");
                // For these two blend types, everything from the last underscore onward is
                // dropped, so "Run_Left" hashes as "Base Layer.Run". Names of these types need at
                // least one underscore: otherwise LastIndexOf returns -1 and Substring rejects the
                // negative length.
                if (animationType == "BlendTurnMove") {
                    int idx = animationName.LastIndexOf('_');
                    string prefix = animationName.Substring(0, idx);
                    action.nameHash = Animator.StringToHash("Base Layer." + prefix);
                } else if (animationType == "BlendForward") {
                    int idx = animationName.LastIndexOf('_');
                    string prefix = animationName.Substring(0, idx);
                    action.nameHash = Animator.StringToHash("Base Layer." + prefix);
                } else {
                    // Other animation types hash the full name, prefixed with the base layer path
                    // as Animator full-path hashes are.
                    action.nameHash = Animator.StringToHash("Base Layer." + animationName);
                }

                // This is read from the animation table on top of the stack. The start frame below
                // comes from the top-level table at slot 2 and the time at slot 3.
                action.transitionDuration = (float)GetNumberField(l, -1, "transitionDuration");
                action.actionStartFrame = new Frame();
                action.actionStartFrame.time = (float)LuaCoreLib.tonumber(l, 3);
                action.actionStartFrame.position = GetVector2(l, 2, "position");
                action.actionStartFrame.rotation = GetVector2(l, 2, "bodyDirection");
                // hasBall decides whether ball-touch offsets are computed; when it is false,
                // firstBallOffset and lastBallOffset are not set here.
                action.isWithBallAction = GetBoolField(l, -1, "hasBall");
                if (action.isWithBallAction) {
                    Vector2 firstTouchBallPosition = GetVector2(l, -1, "animationInfo.firstTouchBallPosition");
                    Vector2 lastTouchBallPosition = GetVector2(l, -1, "animationInfo.lastTouchBallPosition");
                    // Tests for rotationAdjustment by pushing it and popping it again, because
                    // GetNumberField would turn a missing value into 0 and hide whether it exists.
                    PushFieldToStack(l, -1, "rotationAdjustment");
                    bool isRotationAdjustmentExist = !LuaCoreLib.isnil(l, -1);
                    LuaCoreLib.pop(l, 1);
                    if (isRotationAdjustmentExist) {
                        float rotationAdjustment = (float)GetNumberField(l, -1, "rotationAdjustment");
                        PushFieldToStack(l, -1, "positionAdjustment");
                        // positionAdjustment is only looked at when rotationAdjustment exists, and
                        // it shifts both touch points before they are rotated.
                        if (!LuaCoreLib.isnil(l, -1)) {
                            var positionAdjustment = GetVector2FromTop(l, -1);
                            firstTouchBallPosition += positionAdjustment;
                            lastTouchBallPosition += positionAdjustment;
                        }
                        LuaCoreLib.pop(l, 1);
                        // Mathf.Cos and Mathf.Sin take radians, so rotationAdjustment is treated
                        // as an angle in radians.
                        float cos = Mathf.Cos(rotationAdjustment);
                        float sin = Mathf.Sin(rotationAdjustment);
                        // Applies the standard 2D rotation matrix to each shifted point; with an
                        // angle of π/2, (1, 0) becomes (0, 1) and (0, 1) becomes (-1, 0).
                        firstTouchBallPosition = new Vector2(firstTouchBallPosition.x * cos - firstTouchBallPosition.y * sin, firstTouchBallPosition.x * sin + firstTouchBallPosition.y * cos);
                        lastTouchBallPosition = new Vector2(lastTouchBallPosition.x * cos - lastTouchBallPosition.y * sin, lastTouchBallPosition.x * sin + lastTouchBallPosition.y * cos);
                    }

                    BallOffset firstBallOffset;
                    firstBallOffset = new BallOffset();
                    // As with ball frames, the 2D touch point fills x and z, and the height goes
                    // into y.
                    float firstTouchBallHeight = (float)GetNumberField(l, -1, "animationInfo.firstTouchBallHeight");
                    firstBallOffset.offset = new Vector3(firstTouchBallPosition.x, firstTouchBallHeight, firstTouchBallPosition.y);
                    float firstTouch = (float)GetNumberField(l, -1, "animationInfo.firstTouch");
                    // firstTouch is a frame count: dividing by Constants.FramePerSecond gives
                    // seconds into the animation, and dividing by totalFrame gives its normalized
                    // position.
                    firstBallOffset.deltaTime = firstTouch / Constants.FramePerSecond;
                    // For firstTouch 6 and totalFrame 30 the normalized time is 0.2. A missing
                    // totalFrame reads as 0, and float division then gives infinity, or NaN when
                    // firstTouch is also 0.
                    firstBallOffset.normalizedTime = firstTouch / (float)GetNumberField(l, -1, "animationInfo.totalFrame");
                    action.firstBallOffset = firstBallOffset;
                    BallOffset lastBallOffset;
                    lastBallOffset = new BallOffset();
                    float lastTouchBallHeight = (float)GetNumberField(l, -1, "animationInfo.lastTouchBallHeight");
                    lastBallOffset.offset = new Vector3(lastTouchBallPosition.x, lastTouchBallHeight, lastTouchBallPosition.y);
                    float lastTouch = (float)GetNumberField(l, -1, "animationInfo.lastTouch");
                    lastBallOffset.deltaTime = lastTouch / Constants.FramePerSecond;
                    // The added 0.000001 keeps the last touch's normalized time strictly above the
                    // first touch's when both fall on the same frame, e.g. 0.2 and 0.200001 for
                    // frame 6 of 30.
                    lastBallOffset.normalizedTime = lastTouch / (float)GetNumberField(l, -1, "animationInfo.totalFrame") + 0.000001f;
                    action.lastBallOffset = lastBallOffset;
                }
            }
            // Pops currentAnimation, which was pushed even when nil.
            LuaCoreLib.pop(l, 1);

            // skill is left unset when lastSkillCast is nil; if lastSkillCast exists but has no
            // skill table, the path lookup raises a Lua error.
            PushFieldToStack(l, 2, "lastSkillCast");
            if (!LuaCoreLib.isnil(l, -1))
                action.skill = GetStringField(l, -1, "skill.id");
            LuaCoreLib.pop(l, 1);
            action.isStartOnNormalPlayOn = LuaCoreLib.toboolean(l, 4);

            // The status table stays on top until the pop after the whole chain, so every branch
            // reads its fields through -1.
            PushFieldToStack(l, 2, "outputActionStatus");
            AthleteAction athleteAction;
            athleteAction = new AthleteAction();
            athleteAction.athleteActionType = AthleteAction.ActionType.None;
            // Recorded so that the closing-table check below runs only when no status table was
            // given.
            bool isActionStatusExist = !LuaCoreLib.isnil(l, -1);
            if (isActionStatusExist) {
                string name = GetStringField(l, -1, "name");
                if (name == "Dribble") {
                    athleteAction.athleteActionType = AthleteAction.ActionType.Dribble;
                    AthleteAction.Dribble dribbleAction;
                    dribbleAction = new AthleteAction.Dribble();
                    dribbleAction.successProbability = (float)GetNumberField(l, -1, "successProbability");
                    bool isStolen = GetBoolField(l, -1, "isStolen");
                    if (isStolen) {
                        dribbleAction.isStolen = isStolen;
                        dribbleAction.stealPosition = GetVector2(l, -1, "stealPosition");
                        // onfieldId values from Lua are 1-based, and subtracting 1 gives the
                        // 0-based athlete index: onfieldId 3 becomes 2, and a missing field
                        // becomes -1.
                        dribbleAction.stealAthlete = (int)GetNumberField(l, -1, "stealAthlete.onfieldId") - 1;
                        dribbleAction.stealDuration = (float)GetNumberField(l, -1, "stealDuration");
                    }
                    bool isFouled = GetBoolField(l, -1, "isFouled");
                    if (isFouled) {
                        dribbleAction.isFouled = isFouled;
                        dribbleAction.foulPosition = GetVector2(l, -1, "foulPosition");
                        dribbleAction.foulAthlete = (int)GetNumberField(l, -1, "foulAthlete.onfieldId") - 1;
                        dribbleAction.foulDuration = (float)GetNumberField(l, -1, "foulDuration");
                    }
                    athleteAction.dribbleAction = dribbleAction;
                } else if (name == "Pass") {
                    athleteAction.athleteActionType = AthleteAction.ActionType.Pass;
                    AthleteAction.Pass passAction;
                    passAction = new AthleteAction.Pass();
                    // Enum.Parse throws when type is missing (null) or is not a PassType member
                    // name, unlike the checked parse used for ball frames.
                    passAction.passType = (AthleteAction.Pass.PassType)Enum.Parse(typeof(AthleteAction.Pass.PassType), GetStringField(l, -1, "type"));
                    passAction.targetAthlete = (int)GetNumberField(l, -1, "targetAthlete.onfieldId") - 1;
                    passAction.targetPosition = GetVector2(l, -1, "targetPosition");
                    // The duration from Lua is lengthened by 0.1 in the same units, so 0.8 becomes
                    // 0.9.
                    passAction.duration = (float)GetNumberField(l, -1, "duration") + 0.1f;
                    passAction.successProbability = (float)GetNumberField(l, -1, "successProbability");
                    passAction.isShowingBallEffect = GetBoolField(l, -1, "isShowingBallEffect");
                    passAction.passBodyPartType = (int)GetNumberField(l, -1, "passBodyPartType");
                    bool isIntercepted = GetBoolField(l, -1, "isIntercepted");
                    if (isIntercepted) {
                        passAction.isIntercepted = isIntercepted;
                        passAction.interceptPosition = GetVector2(l, -1, "interceptPosition");
                        passAction.interceptAthlete = (int)GetNumberField(l, -1, "interceptAthlete.onfieldId") - 1;
                        passAction.interceptDuration = (float)GetNumberField(l, -1, "interceptDuration");
                    }
                    athleteAction.passAction = passAction;
                } else if (name == "PreShoot") {
                    // The status named PreShoot fills the Shoot variant and the one named Shoot
                    // fills PostShoot, so status names and enum values are one step apart.
                    athleteAction.athleteActionType = AthleteAction.ActionType.Shoot;
                    athleteAction.shootAction = new AthleteAction.Shoot() {
                        targetPosition = GetVector2(l, -1, "targetPosition"),
                        goalProbability = (float)GetNumberField(l, -1, "goalProbability"),
                        shootAbility = (float)GetNumberField(l, -1, "shootAbility"),
                        shootAnimationType = (int)GetNumberField(l, -1, "shootAnimationType")
                    };
                } else if (name == "Shoot") {
                    // shootResult must name a ShootResult member; Enum.Parse throws on a missing
                    // or unknown value.
                    athleteAction.athleteActionType = AthleteAction.ActionType.PostShoot;
                        athleteAction.postShootAction = new AthleteAction.PostShoot() {
                        goalProbability = (float)GetNumberField(l, -1, "goalProbability"),
                        shootResult = (ShootResult)Enum.Parse(typeof(ShootResult), GetStringField(l, -1, "shootResult")),
                        targetPosition = GetVector2(l, -1, "targetPosition"),
                        targetPositionHeight = (float)GetNumberField(l, -1, "targetPositionHeight"),
                        flyDuration = (float)GetNumberField(l, -1, "flyDuration"),
                        projectedControlPosition = GetVector2(l, -1, "controlPosition")
                    };
                } else if (name == "Catch") {
                    athleteAction.athleteActionType = AthleteAction.ActionType.Catch;
                    athleteAction.catchAction = new AthleteAction.Catch();
                } else if (name == "Intercept") {
                    athleteAction.athleteActionType = AthleteAction.ActionType.Intercept;
                    athleteAction.interceptAction = new AthleteAction.Intercept();
                } else if (name == "Steal") {
                    athleteAction.athleteActionType = AthleteAction.ActionType.Steal;
                    athleteAction.stealAction = new AthleteAction.Steal();
                } else if (name == "Foul") {
                    // Foul produces the same Steal type and empty Steal data as a steal, so the
                    // two cannot be told apart after parsing.
                    athleteAction.athleteActionType = AthleteAction.ActionType.Steal;
                    athleteAction.stealAction = new AthleteAction.Steal();
                } else if (name == "Save") {
                    athleteAction.athleteActionType = AthleteAction.ActionType.Save;
                    AthleteAction.Save saveAction;
                    saveAction = new AthleteAction.Save();
                    // The IK choice is looked up by animation name, so it is skipped when there is
                    // no current animation and ikGoal keeps the Save object's own default.
                    if (isAnimationNotNil) {
                        // Save chosen IK
                        LuaCoreLib.getglobal(l, "SaveActionIK");
                        // Indexes the global SaveActionIK with the animation name; that global
                        // must be a table, otherwise gettable raises a Lua error.
                        LuaCoreLib.pushstring(l, animationName);
                        LuaCoreLib.gettable(l, -2);
                        // BothHands is the fallback when the table has no entry for this
                        // animation.
                        saveAction.ikGoal = AthleteAction.Save.SaveIKGoal.BothHands;
                        if (!LuaCoreLib.isnil(l, -1)) {
                            int ikGoal = (int)LuaCoreLib.tonumber(l, -1);
                            // The number goes through its string form into Enum.Parse, which
                            // accepts numeric strings and returns that value even when no member
                            // carries it.
                            saveAction.ikGoal = (AthleteAction.Save.SaveIKGoal)Enum.Parse(typeof(AthleteAction.Save.SaveIKGoal), ikGoal.ToString());
                        }
                        // Removes the looked-up value and the SaveActionIK table, leaving the
                        // status table on top again for the reads below.
                        LuaCoreLib.pop(l, 2);
                    }
                    saveAction.shootResult = (ShootResult)Enum.Parse(typeof(ShootResult), GetStringField(l, -1, "shootResult"));
                    saveAction.savePosition = GetVector2(l, -1, "savePosition");
                    saveAction.savePositionHeight = (float)GetNumberField(l, -1, "savePositionHeight");
                    athleteAction.saveAction = saveAction;
                } else if (name == "ManualOperate") {
                    athleteAction.athleteActionType = AthleteAction.ActionType.ManualOperate;
                    AthleteAction.ManualOperate manualOperateAction;
                    manualOperateAction = new AthleteAction.ManualOperate();
                    manualOperateAction.manualOperateTimes = (int)GetNumberField(l, -1, "manualOperateTimes");
                    manualOperateAction.isShootEnabled = GetBoolField(l, -1, "isShootEnabled");
                    string shootEnabledSkillId = GetStringField(l, -1, "shootEnabledSkillId");
                    manualOperateAction.shootEnabledSkillId = SkillMap.GetSkillId(shootEnabledSkillId);
                    // Each list is read as a Lua sequence: objlen gives its length n, then
                    // elements 1 to n are pushed one at a time, read through -1 and popped.
                    PushFieldToStack(l, -1, "dribbleList");
                    manualOperateAction.dribbleCount = ((int)LuaCoreLib.objlen(l, -1));
                    for (int i = 1; i <= manualOperateAction.dribbleCount; i++) {
                        // Pushing i and calling gettable on the list, now at -2, leaves element i
                        // on top.
                        LuaCoreLib.pushnumber(l, i);   // index
                        LuaCoreLib.gettable(l, -2);
                        ManualDribble manualDribble;
                        manualDribble = new ManualDribble();
                        manualDribble.index = (int)GetNumberField(l, -1, "index");
                        PushFieldToStack(l, -1, "targetPosition");
                        // targetPosition is pushed so GetVector2FromTop can read its x and y at
                        // -1, and the pop right after puts the element back on top.
                        manualDribble.targetPosition = GetVector2FromTop(l, -1);
                        LuaCoreLib.pop(l, 1);
                        manualDribble.successProbability = (float)GetNumberField(l, -1, "successProbability");
                        string skillId = GetStringField(l, -1, "skillId");
                        manualDribble.skillId = SkillMap.GetSkillId(skillId);
                        // Pops element i, so the list is on top again for the next index.
                        LuaCoreLib.pop(l, 1);
                        // The 1-based Lua index i is passed on unchanged.
                        manualOperateAction.SetManualDribble(i, manualDribble);
                    }
                    LuaCoreLib.pop(l, 1);
                    PushFieldToStack(l, -1, "passList");
                    manualOperateAction.passCount = ((int)LuaCoreLib.objlen(l, -1));
                    for (int i = 1; i <= manualOperateAction.passCount; i++) {
                        LuaCoreLib.pushnumber(l, i);   // index
                        LuaCoreLib.gettable(l, -2);
                        ManualPass manualPass;
                        manualPass = new ManualPass();
                        // onfieldId is stored as read, without the -1 applied to the other onfield
                        // ids in this method.
                        manualPass.onfieldId = (int)GetNumberField(l, -1, "onfieldId");
                        PushFieldToStack(l, -1, "targetPosition");
                        manualPass.targetPosition = GetVector2FromTop(l, -1);
                        LuaCoreLib.pop(l, 1);
                        manualPass.successProbability = (float)GetNumberField(l, -1, "successProbability");
                        manualPass.type = GetStringField(l, -1, "type");
                        string skillId = GetStringField(l, -1, "skillId");
                        manualPass.skillId = SkillMap.GetSkillId(skillId);
                        LuaCoreLib.pop(l, 1);
                        manualOperateAction.SetManualPass(i, manualPass);
                    }
                    LuaCoreLib.pop(l, 1);
                    athleteAction.manualOperateAction = manualOperateAction;
                    // Replaces any start frame taken from the animation with a fresh one that
                    // carries only the time at slot 3, so position and rotation return to their
                    // defaults. It also marks the action as a with-ball action.
                    action.actionStartFrame = new Frame();
                    action.actionStartFrame.time = (float)LuaCoreLib.tonumber(l, 3);
                    action.isWithBallAction = true;
                } else {
                    // Unknown names are logged and leave the type as None.
                    Debug.Log("unknown action: " + name);
                    athleteAction.athleteActionType = AthleteAction.ActionType.None;
                }
            }
            // Pops outputActionStatus, which was pushed even when nil.
            LuaCoreLib.pop(l, 1);

            // A status with an unrecognized name still counts as present, so the closing check is
            // skipped for it too.
            if (!isActionStatusExist) {
                // Closing action
                PushFieldToStack(l, 2, "closing");
                if (!LuaCoreLib.isnil(l, -1)) {
                    // A closing table turns the action into a Move whose markingAthlete is the
                    // closing table's onfieldId minus one.
                    athleteAction.athleteActionType = AthleteAction.ActionType.Move;
                    athleteAction.moveAction = new AthleteAction.Move() {
                        markingAthlete = (int)GetNumberField(l, -1, "onfieldId") - 1,
                    };
                }
                LuaCoreLib.pop(l, 1);
            }

            action.athleteAction = athleteAction;
            // focusType is read from slot 2 for every action, including ones with no animation or
            // status; when missing it reads as 0.
            action.focusType = (int)GetNumberField(l, 2, "focusType");
            return action;
        }

        /// <summary>
        /// Lua entry point taking the id at slot 1, followed by the slots ParseAction reads; it
        /// returns no results to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncPlayerEnqueue(IntPtr l)
        {
            int top = LuaCoreLib.gettop(l);
            if (top >= 1) {
                // As with movement frames, the id is used directly as the team-local index into
                // playerActionQueue.
                int id = (int)LuaCoreLib.tonumber(l, 1);
                Action action = ParseAction(l);
                PlayerEnqueue(id, action);
            }
            return 0;
        }

        /// <summary>
        /// Same contract as ClrFuncPlayerEnqueue, writing into opponentActionQueue at the same
        /// index.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncOpponentEnqueue(IntPtr l)
        {
            int top = LuaCoreLib.gettop(l);
            if (top >= 1) {
                int id = (int)LuaCoreLib.tonumber(l, 1);
                Action action = ParseAction(l);
                OpponentEnqueue(id, action);
            }
            return 0;
        }

        /// <summary>
        /// Needs at least nine arguments: time, id and the four rates in slots 6 to 9, while slots
        /// 3 to 5 are not read. With fewer than nine arguments nothing is queued.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncAthleteEffectEnqueue(IntPtr l)
        {
            int top = LuaCoreLib.gettop(l);
            if (top >= 9) {
                AthleteEffect effect = new AthleteEffect() {
                    Time = (float)LuaCoreLib.tonumber(l, 1),
                    Id = (int)LuaCoreLib.tonumber(l, 2),
                    InterceptRate = (float)LuaCoreLib.tonumber(l, 6),
                    StealRate = (float)LuaCoreLib.tonumber(l, 7),
                    InfluenceRate = (float)LuaCoreLib.tonumber(l, 8),
                    SaveRate = (float)LuaCoreLib.tonumber(l, 9)
                };
                AthleteEffectEnqueue(effect);
            }
            return 0;
        }

        /// <summary>
        /// Only three arguments are required, yet slots 4 to 6 are read too; Lua's tonumber gives 0
        /// for an absent slot, so TargetOnfieldId and both Reserved values then become 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncAthleteSkillEnqueue(IntPtr l)
        {
            int top = LuaCoreLib.gettop(l);
            if (top >= 3) {
                AthleteSkill skill = new AthleteSkill() {
                    Time = (float)LuaCoreLib.tonumber(l, 1),
                    OnfieldId = (int)LuaCoreLib.tonumber(l, 2),
                    SkillId = LuaCoreLib.tostring(l, 3),
                    TargetOnfieldId = (int)LuaCoreLib.tonumber(l, 4),
                    Reserved1 = (int)LuaCoreLib.tonumber(l, 5),
                    Reserved2 = (int)LuaCoreLib.tonumber(l, 6)
                };
                AthleteSkillEnqueue(skill);
            }
            return 0;
        }

        /// <summary>
        /// The argument order starts with BuffId and puts Time second, unlike the effect and skill
        /// callbacks, where time comes first.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncAthleteBuffEnqueue(IntPtr l)
        {
            int top = LuaCoreLib.gettop(l);
            if (top >= 8) {
                AthleteBuff buff = new AthleteBuff() {
                    BuffId = (int)LuaCoreLib.tonumber(l, 1),
                    Time = (float)LuaCoreLib.tonumber(l, 2),
                    AthleteId = (int)LuaCoreLib.tonumber(l, 3),
                    OnfieldId = (int)LuaCoreLib.tonumber(l, 4),
                    Value = (float)LuaCoreLib.tonumber(l, 5),
                    State = (int)LuaCoreLib.tonumber(l, 6),
                    SkillId = LuaCoreLib.tostring(l, 7),
                    MarkedSkillId = LuaCoreLib.tostring(l, 8)
                };
                AthleteBuffEnqueue(buff);
            }
            return 0;
        }

        /// <summary>
        /// Holds back the Lua side. When the timeline's match time trails latestTime by more than
        /// 10, the calling thread sleeps 500 ms before returning. With a match time of 20 and
        /// latestTime 31 it sleeps; with latestTime 30 it does not, since 30 is not less than 30.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncCoreGameSleep(IntPtr l)
        {
            float time = TimeLine.GetInstance().TLMatchTime();
            if (time + 10f < latestTime)
                Thread.Sleep(500);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
        public static int ClrFuncDebugInfoEnqueue(IntPtr l)
        {
            return 0;
        }
    }
}
