/*
 * Defines value types for one timed athlete action and the extension methods that copy them into
 * Lua tables. An Action anchors its ball offsets to actionStartFrame, and the ball helpers turn
 * those offsets into world positions and times. AthleteAction is a tagged union: a type tag plus
 * kind-specific payloads that all occupy the same bytes, so the tag decides which payload is
 * valid. Each PushToLua creates one new table on the Lua stack, stores one string key per field,
 * and leaves the table on top for its caller. Nested structs push their own sub-table, which the
 * parent then stores under its key.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;
using Valvalor.LuaLib;

namespace ActionLayer
{
    /// <summary>
    /// Plain serializable record of one action. The ball helpers below read every ball offset
    /// relative to actionStartFrame's position, rotation and time, not in world space.
    /// </summary>
    [System.Serializable]
    public struct Action
    {
        public int nameHash;
        public float transitionDuration;
        public Frame actionStartFrame;

        /// <summary>
        /// Still sent to Lua, but only when it is non-empty.
        /// </summary>
        [System.Obsolete]
        public string skill;
        /// <summary>
        /// The payload is meaningful only when its tag is not None. Check hasAthleteAction first,
        /// because a zero-initialized Action has tag None.
        /// </summary>
        public AthleteAction athleteAction;
        public BallOffset firstBallOffset;
        public BallOffset lastBallOffset;
        public Vector2 offset;
        public float applyOffsetDuration;
        public int focusType;
        public bool isWithBallAction;
        public bool isStartOnNormalPlayOn;
        public bool applyOffset;

        /// <summary>
        /// Returns the default struct text, which is the type's full name rather than any field
        /// values. AthleteAction.ToString gives the detailed description.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// True for every tag except None. A default Action returns false because None is 0.
        /// </summary>
        public bool hasAthleteAction()
        {
            return athleteAction.athleteActionType != AthleteAction.ActionType.None;
        }

        /// <summary>
        /// Rotates the frame-local offset by the start frame's rotation before adding the frame's
        /// position, so the same offset follows the athlete's facing.
        /// </summary>
        public Vector3 GetFirstBallPosition()
        {
            return actionStartFrame.GetPosition() + actionStartFrame.GetRotation() * firstBallOffset.offset;
        }

        /// <summary>
        /// Adds the offset's delta to the frame's time. For example, a start time of 3.0 and a
        /// deltaTime of 0.5 give 3.5.
        /// </summary>
        public float GetFirstBallTime()
        {
            return actionStartFrame.time + firstBallOffset.deltaTime;
        }

        /// <summary>
        /// Same rotate-then-translate computation as GetFirstBallPosition, but using
        /// lastBallOffset.
        /// </summary>
        public Vector3 GetLastBallPosition()
        {
            return actionStartFrame.GetPosition() + actionStartFrame.GetRotation() * lastBallOffset.offset;
        }

        /// <summary>
        /// Same as GetFirstBallTime, but adds lastBallOffset.deltaTime.
        /// </summary>
        public float GetLastBallTime()
        {
            return actionStartFrame.time + lastBallOffset.deltaTime;
        }
    }

    /// <summary>
    /// Converts Action into a Lua table. Key names are encoded to byte arrays once, at type
    /// initialization, and reused on every push instead of being re-encoded per call.
    /// </summary>
    public static class ActionExtension
    {
        static byte[] nameHash = LuaLibEx.ASCIIEncode("nameHash");
        static byte[] transitionDuration = LuaLibEx.ASCIIEncode("transitionDuration");
        static byte[] actionStartFrame = LuaLibEx.ASCIIEncode("actionStartFrame");
        static byte[] skill = LuaLibEx.ASCIIEncode("skill");
        static byte[] athleteAction = LuaLibEx.ASCIIEncode("athleteAction");
        static byte[] firstBallOffset = LuaLibEx.ASCIIEncode("firstBallOffset");
        static byte[] lastBallOffset = LuaLibEx.ASCIIEncode("lastBallOffset");
        static byte[] offset = LuaLibEx.ASCIIEncode("offset");
        static byte[] applyOffsetDuration = LuaLibEx.ASCIIEncode("applyOffsetDuration");
        static byte[] isWithBallAction = LuaLibEx.ASCIIEncode("isWithBallAction");
        static byte[] isStartOnNormalPlayOn = LuaLibEx.ASCIIEncode("isStartOnNormalPlayOn");
        static byte[] applyOffset = LuaLibEx.ASCIIEncode("applyOffset");
        static byte[] focusType = LuaLibEx.ASCIIEncode("focusType");

        /// <summary>
        /// Pushes one new table holding the action's fields and leaves it on top of the stack. Each
        /// field follows one pattern: push the key, push the value, then call settable at -3. That
        /// call stores the pair into the table sitting just below them and pops both, so the table
        /// is back on top for the next field.
        /// </summary>
        public static void PushToLua(this Action action, IntPtr l)
        {
            LuaCoreLib.newtable(l);
            LuaLibEx.pushbuffer(l, nameHash);
            LuaCoreLib.pushnumber(l, action.nameHash);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, transitionDuration);
            LuaCoreLib.pushnumber(l, action.transitionDuration);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, actionStartFrame);
            // A nested pusher must leave exactly one value on the stack; otherwise index -3 no
            // longer points at the table.
            action.actionStartFrame.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            // A null or empty skill is skipped, so Lua reads nil for that key rather than an empty
            // string.
            if (!string.IsNullOrEmpty(action.skill))
            {
                LuaLibEx.pushbuffer(l, skill);
                LuaCoreLib.pushstring(l, action.skill);
                LuaCoreLib.settable(l, -3);
            }
            LuaLibEx.pushbuffer(l, athleteAction);
            action.athleteAction.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, firstBallOffset);
            action.firstBallOffset.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, lastBallOffset);
            action.lastBallOffset.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, offset);
            action.offset.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, applyOffsetDuration);
            LuaCoreLib.pushnumber(l, action.applyOffsetDuration);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, isWithBallAction);
            LuaCoreLib.pushboolean(l, action.isWithBallAction);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, isStartOnNormalPlayOn);
            LuaCoreLib.pushboolean(l, action.isStartOnNormalPlayOn);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, applyOffset);
            LuaCoreLib.pushboolean(l, action.applyOffset);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, focusType);
            LuaCoreLib.pushnumber(l, action.focusType);
            LuaCoreLib.settable(l, -3);
        }
    }

    /// <summary>
    /// Tagged union. athleteActionType at offset 0 says which payload is valid, and every payload
    /// starts at offset 8 on the same bytes. Writing one payload overwrites the others, and reading
    /// a payload that does not match the tag returns another kind's bytes reinterpreted.
    /// </summary>
    [System.Serializable]
    [StructLayout(LayoutKind.Explicit)]
    public struct AthleteAction
    {
        [FieldOffset(0)]
        public ActionType athleteActionType;

        /// <summary>
        /// Valid only when the tag is Move; each field below is valid only under its own matching
        /// tag.
        /// </summary>
        [FieldOffset(8)]
        public Move moveAction;

        [FieldOffset(8)]
        public Dribble dribbleAction;

        [FieldOffset(8)]
        public Pass passAction;

        [FieldOffset(8)]
        public Shoot shootAction;

        [FieldOffset(8)]
        public Catch catchAction;

        [FieldOffset(8)]
        public Intercept interceptAction;

        [FieldOffset(8)]
        public Steal stealAction;

        [FieldOffset(8)]
        public Save saveAction;

        [FieldOffset(8)]
        public PostShoot postShootAction;

        [FieldOffset(8)]
        public ManualOperate manualOperateAction;

        public override string ToString()
        {
            // Switches on the tag so only the matching payload is formatted. None, and any number
            // outside the enum, fall to the default and return "None".
            switch (this.athleteActionType)
            {
                case ActionType.Move: return string.Format("Move, marking athlete: {0}", this.moveAction.markingAthlete);
                case ActionType.Dribble: return this.dribbleAction.ToString();
                case ActionType.Pass: return this.passAction.ToString();
                case ActionType.Shoot: return this.shootAction.ToString();
                case ActionType.Intercept: return this.interceptAction.ToString();
                case ActionType.Steal: return this.stealAction.ToString();
                case ActionType.Save: return this.saveAction.ToString();
                case ActionType.Catch: return this.catchAction.ToString();
                case ActionType.PostShoot: return this.postShootAction.ToString();
                case ActionType.ManualOperate: return this.manualOperateAction.ToString();
                default: return "None";
            }
        }

        /// <summary>
        /// Move is 1 and later members count on from it, so Dribble is 2, Pass is 3 and
        /// ManualOperate is 10. Inserting a member in the middle renumbers every member after it,
        /// which changes any value already stored as a number.
        /// </summary>
        public enum ActionType
        {
            None = 0,
            Move = 1,
            Dribble,
            Pass,
            Shoot,
            Intercept,
            Steal,
            Save,
            Catch,
            PostShoot,
            ManualOperate,
        }

        [System.Serializable]
        public struct Move
        {
            public int markingAthlete;
        }

        /// <summary>
        /// ToString prints the steal and foul groups only when their flag is set. DribbleExtension
        /// sends all of these fields regardless of the flags.
        /// </summary>
        [System.Serializable]
        public struct Dribble
        {
            public bool isStolen;
            public Vector2 stealPosition;
            public int stealAthlete;
            public float stealDuration;

            public bool isFouled;
            public Vector2 foulPosition;
            public int foulAthlete;
            public float foulDuration;

            public float successProbability;

            public override string ToString()
            {
                // Starts with the bare name, so a dribble with neither flag set prints just
                // "Dribble".
                System.Text.StringBuilder builder = new System.Text.StringBuilder("Dribble");
                if (this.isStolen)
                {
                    builder.Append(string.Format(", isStolen: {0}, stealPosition: {1}, stealAthlete: {2}, stealDuration: {3}", this.isStolen, this.stealPosition, this.stealAthlete, this.stealDuration));
                }
                if (this.isFouled)
                {
                    builder.Append(string.Format(", isFouled: {0}, foulPosition: {1}, foulAthlete: {2}, foulDuration: {3}", this.isFouled, this.foulPosition, this.foulAthlete, this.foulDuration));
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// The intercept fields are printed only when isIntercepted is true, but PassExtension
        /// always sends them.
        /// </summary>
        [System.Serializable]
        public struct Pass
        {
            public Vector2 targetPosition;
            public int targetAthlete;
            public PassType passType;
            public float duration;
            public Vector2 interceptPosition;
            public int interceptAthlete;
            public float interceptDuration;
            public float successProbability;
            public bool isIntercepted;
            public bool isShowingBallEffect;
            public int passBodyPartType;

            /// <summary>
            /// Explicit values. PassExtension sends passType as this integer, so Lua sees 0, 1 or
            /// 2.
            /// </summary>
            public enum PassType
            {
                Ground = 0,
                Bounce = 1,
                High = 2,
            }

            /// <summary>
            /// Target, position, type, duration and body part are always printed; intercept details
            /// are appended only when isIntercepted is true.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(string.Format("Pass to {0}, Position:{1}, PassType: {2}, Duration: {3}, PassBodyPartType: {4}", this.targetAthlete, this.targetPosition, this.passType, this.duration, this.passBodyPartType));
                if (this.isIntercepted)
                {
                    builder.Append(string.Format(", isIntercepted: {0}, interceptPosition: {1}, interceptAthlete: {2}, interceptDuration: {3}", this.isIntercepted, this.interceptPosition, this.interceptAthlete, this.interceptDuration));
                }
                return builder.ToString();
            }
        }

        [System.Serializable]
        public struct Shoot
        {
            public Vector2 targetPosition;
            public float goalProbability;
            public float shootAbility;
            public int shootAnimationType;

            /// <summary>
            /// Uses the Vector2 ToVector3 extension, whereas PostShoot and Save build their 3D
            /// points field by field.
            /// </summary>
            public Vector3 GetTargetPosition()
            {
                return targetPosition.ToVector3();
            }

            public override string ToString()
            {
                return string.Format("Shoot. Goal probability: {0}, shoot ability: {1}, target position: {2}, shootAnimationType: {3}", this.goalProbability, this.shootAbility, this.GetTargetPosition(), this.shootAnimationType);
            }
        }

        public struct PostShoot
        {
            public float goalProbability;
            public ShootResult shootResult;
            public Vector2 targetPosition;
            public float targetPositionHeight;
            public Vector2 projectedControlPosition;
            public float flyDuration;

            /// <summary>
            /// Puts the ground-plane x and y into world x and z, with targetPositionHeight as world
            /// y. For example, (3, 5) with a height of 1.2 gives (3, 1.2, 5).
            /// </summary>
            public Vector3 GetTargetPosition()
            {
                return new Vector3(targetPosition.x, targetPositionHeight, targetPosition.y);
            }

            public Vector3 GetControlPosition()
            {
                // Uses ToVector3 rather than the manual mapping, and takes no separate height
                // field.
                return projectedControlPosition.ToVector3();
            }

            public override string ToString()
            {
                // The target position is formatted through ToFormatString, while the control
                // position uses the default Vector3 text.
                return string.Format("Post Shoot. New goal probability: {0}, shoot result: {1}, target position: {2}, control position: {3}, fly duration: {4}", this.goalProbability, this.shootResult, this.GetTargetPosition().ToFormatString(), this.GetControlPosition(), this.flyDuration);
            }
        }

        /// <summary>
        /// Holds no data; CatchExtension sends it as an empty table.
        /// </summary>
        [System.Serializable]
        public struct Catch
        {
            public override string ToString()
            {
                return string.Format("Catch");
            }
        }

        /// <summary>
        /// Holds no data; InterceptExtension sends it as an empty table.
        /// </summary>
        [System.Serializable]
        public struct Intercept
        {
            public override string ToString()
            {
                return string.Format("Intercept");
            }
        }

        /// <summary>
        /// Holds no data; StealExtension sends it as an empty table.
        /// </summary>
        [System.Serializable]
        public struct Steal
        {
            public override string ToString()
            {
                return string.Format("Steal");
            }
        }

        /// <summary>
        /// The save point is stored as a ground-plane position plus a separate height. ToString
        /// prints only the save point, shoot result and IK goal, not the shooter or the shot curve.
        /// </summary>
        [System.Serializable]
        public struct Save
        {
            public Vector2 savePosition;
            public float savePositionHeight;
            public SaveIKGoal ikGoal;
            public ShootResult shootResult;

            public int shooterAthleteId;
            public Vector3 shootStartPosition;
            public Vector3 shootControlPoint;
            public Vector3 shootEndPosition;
            public float goalProbability;

            /// <summary>
            /// Which limb reaches for the ball. None is 0, so a default Save targets no limb.
            /// </summary>
            public enum SaveIKGoal
            {
                None = 0,
                LeftFoot = 1,
                LeftHand = 2,
                RightFoot = 3,
                RightHand = 4,
                BothHands = 5,
            }

            /// <summary>
            /// Same mapping as PostShoot.GetTargetPosition. For example, savePosition (2, -1) with
            /// a height of 0.8 gives (2, 0.8, -1).
            /// </summary>
            public Vector3 GetSavePosition()
            {
                return new Vector3(this.savePosition.x, this.savePositionHeight, this.savePosition.y);
            }

            public override string ToString()
            {
                return string.Format("Save, save position: {0}, shoot result: {1}, ik goal: {2}", this.GetSavePosition(), this.shootResult, this.ikGoal);
            }
        }

        /// <summary>
        /// Slots are numbered fields rather than arrays. An array field here would be a reference
        /// overlapping the other payloads at offset 8 of AthleteAction, and the runtime does not
        /// allow a reference field to overlap non-reference fields.
        /// </summary>
        [System.Serializable]
        public struct ManualOperate
        {
            public bool isShootEnabled;
            public int manualOperateTimes;
            /// <summary>
            /// The accessors below never read dribbleCount or passCount, so callers must keep the
            /// counts in step with the filled slots.
            /// </summary>
            public int dribbleCount;
            public ManualDribble dribble1;
            public ManualDribble dribble2;
            public int passCount;
            public ManualPass pass1;
            public ManualPass pass2;
            public ManualPass pass3;
            public ManualPass pass4;
            public ManualPass pass5;
            public ManualPass pass6;
            public ManualPass pass7;
            public ManualPass pass8;
            public ManualPass pass9;
            public ManualPass pass10;
            public ManualPass pass11;
            public int shootEnabledSkillId;

            /// <summary>
            /// Slots are 1-based. Index 1 or 2 returns that dribble; 0, 3 or any other index
            /// returns a zeroed ManualDribble instead of failing.
            /// </summary>
            public ManualDribble GetManualDribble(int index)
            {
                switch (index)
                {
                    case 1: return this.dribble1;
                    case 2: return this.dribble2;
                    default: return default(ManualDribble);
                }
            }

            /// <summary>
            /// Mutates this struct, so call it on a variable or field. Calling it on a copy, such
            /// as a value returned by a property, changes only the copy. Indices other than 1 and 2
            /// are ignored without error.
            /// </summary>
            public void SetManualDribble(int index, ManualDribble dribble)
            {
                switch (index)
                {
                    case 1:
                        this.dribble1 = dribble;
                        break;
                    case 2:
                        this.dribble2 = dribble;
                        break;
                    default: break;
                }
            }

            /// <summary>
            /// 1-based like GetManualDribble: indices 1 to 11 map to pass1 through pass11, and any
            /// other index yields default(ManualPass).
            /// </summary>
            public ManualPass GetManualPass(int index)
            {
                switch (index)
                {
                    case 1: return this.pass1;
                    case 2: return this.pass2;
                    case 3: return this.pass3;
                    case 4: return this.pass4;
                    case 5: return this.pass5;
                    case 6: return this.pass6;
                    case 7: return this.pass7;
                    case 8: return this.pass8;
                    case 9: return this.pass9;
                    case 10: return this.pass10;
                    case 11: return this.pass11;
                    default: return default(ManualPass);
                }
            }

            /// <summary>
            /// Follows the same copy rule as SetManualDribble. An index outside 1 to 11 stores
            /// nothing.
            /// </summary>
            public void SetManualPass(int index, ManualPass pass)
            {
                switch (index)
                {
                    case 1:
                        this.pass1 = pass;
                        break;
                    case 2:
                        this.pass2 = pass;
                        break;
                    case 3:
                        this.pass3 = pass;
                        break;
                    case 4:
                        this.pass4 = pass;
                        break;
                    case 5:
                        this.pass5 = pass;
                        break;
                    case 6:
                        this.pass6 = pass;
                        break;
                    case 7:
                        this.pass7 = pass;
                        break;
                    case 8:
                        this.pass8 = pass;
                        break;
                    case 9:
                        this.pass9 = pass;
                        break;
                    case 10:
                        this.pass10 = pass;
                        break;
                    case 11:
                        this.pass11 = pass;
                        break;
                    default: break;
                }
            }

            public override string ToString()
            {
                return string.Format("ManualOperate");
            }
        }
    }

    /// <summary>
    /// Builds the Move sub-table, which holds the single key markingAthlete.
    /// </summary>
    public static class MoveExtension
    {
        static byte[] markingAthlete = LuaLibEx.ASCIIEncode("markingAthlete");

        public static void PushToLua(this AthleteAction.Move move, IntPtr l)
        {
            LuaCoreLib.newtable(l);
            LuaLibEx.pushbuffer(l, markingAthlete);
            LuaCoreLib.pushnumber(l, move.markingAthlete);
            LuaCoreLib.settable(l, -3);
        }
    }

    /// <summary>
    /// Sends every steal and foul field whether or not isStolen or isFouled is set, so Lua code
    /// must check those flags itself.
    /// </summary>
    public static class DribbleExtension
    {
        static byte[] isStolen = LuaLibEx.ASCIIEncode("isStolen");
        static byte[] stealPosition = LuaLibEx.ASCIIEncode("stealPosition");
        static byte[] stealAthlete = LuaLibEx.ASCIIEncode("stealAthlete");
        static byte[] stealDuration = LuaLibEx.ASCIIEncode("stealDuration");
        static byte[] targetPosition = LuaLibEx.ASCIIEncode("targetPosition");
        static byte[] isFouled = LuaLibEx.ASCIIEncode("isFouled");
        static byte[] foulPosition = LuaLibEx.ASCIIEncode("foulPosition");
        static byte[] foulAthlete = LuaLibEx.ASCIIEncode("foulAthlete");
        static byte[] foulDuration = LuaLibEx.ASCIIEncode("foulDuration");
        static byte[] successProbability = LuaLibEx.ASCIIEncode("successProbability");

        public static void PushToLua(this AthleteAction.Dribble dribble, IntPtr l)
        {
            LuaCoreLib.newtable(l);
            LuaLibEx.pushbuffer(l, isStolen);
            LuaCoreLib.pushboolean(l, dribble.isStolen);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, stealPosition);
            dribble.stealPosition.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, stealAthlete);
            LuaCoreLib.pushnumber(l, dribble.stealAthlete);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, stealDuration);
            LuaCoreLib.pushnumber(l, dribble.stealDuration);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, isFouled);
            LuaCoreLib.pushboolean(l, dribble.isFouled);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, foulPosition);
            dribble.foulPosition.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, foulAthlete);
            LuaCoreLib.pushnumber(l, dribble.foulAthlete);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, foulDuration);
            LuaCoreLib.pushnumber(l, dribble.foulDuration);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, successProbability);
            LuaCoreLib.pushnumber(l, dribble.successProbability);
            LuaCoreLib.settable(l, -3);
        }
    }

    /// <summary>
    /// Sends the intercept fields even when isIntercepted is false, so their values in Lua mean
    /// something only alongside that flag.
    /// </summary>
    public static class PassExtension
    {
        static byte[] targetPosition = LuaLibEx.ASCIIEncode("targetPosition");
        static byte[] targetAthlete = LuaLibEx.ASCIIEncode("targetAthlete");
        static byte[] passType = LuaLibEx.ASCIIEncode("passType");
        static byte[] duration = LuaLibEx.ASCIIEncode("duration");
        static byte[] interceptPosition = LuaLibEx.ASCIIEncode("interceptPosition");
        static byte[] interceptAthlete = LuaLibEx.ASCIIEncode("interceptAthlete");
        static byte[] interceptDuration = LuaLibEx.ASCIIEncode("interceptDuration");
        static byte[] successProbability = LuaLibEx.ASCIIEncode("successProbability");
        static byte[] isIntercepted = LuaLibEx.ASCIIEncode("isIntercepted");
        static byte[] isShowingBallEffect = LuaLibEx.ASCIIEncode("isShowingBallEffect");
        static byte[] passBodyPartType = LuaLibEx.ASCIIEncode("passBodyPartType");

        public static void PushToLua(this AthleteAction.Pass pass, IntPtr l)
        {
            LuaCoreLib.newtable(l);
            LuaLibEx.pushbuffer(l, targetPosition);
            pass.targetPosition.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, targetAthlete);
            LuaCoreLib.pushnumber(l, pass.targetAthlete);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, passType);
            // Cast to int so Lua receives the PassType number rather than a name.
            LuaCoreLib.pushnumber(l, (int)pass.passType);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, duration);
            LuaCoreLib.pushnumber(l, pass.duration);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, interceptPosition);
            pass.interceptPosition.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, interceptAthlete);
            LuaCoreLib.pushnumber(l, pass.interceptAthlete);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, interceptDuration);
            LuaCoreLib.pushnumber(l, pass.interceptDuration);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, successProbability);
            LuaCoreLib.pushnumber(l, pass.successProbability);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, isIntercepted);
            LuaCoreLib.pushboolean(l, pass.isIntercepted);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, isShowingBallEffect);
            LuaCoreLib.pushboolean(l, pass.isShowingBallEffect);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, passBodyPartType);
            LuaCoreLib.pushnumber(l, pass.passBodyPartType);
            LuaCoreLib.settable(l, -3);
        }
    }

    /// <summary>
    /// Sends targetPosition as the raw Vector2, not the 3D point that GetTargetPosition returns.
    /// </summary>
    public static class ShootExtension
    {
        static byte[] targetPosition = LuaLibEx.ASCIIEncode("targetPosition");
        static byte[] goalProbability = LuaLibEx.ASCIIEncode("goalProbability");
        static byte[] shootAbility = LuaLibEx.ASCIIEncode("shootAbility");
        static byte[] shootAnimationType = LuaLibEx.ASCIIEncode("shootAnimationType");

        public static void PushToLua(this AthleteAction.Shoot shoot, IntPtr l)
        {
            LuaCoreLib.newtable(l);
            LuaLibEx.pushbuffer(l, targetPosition);
            shoot.targetPosition.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, goalProbability);
            LuaCoreLib.pushnumber(l, shoot.goalProbability);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, shootAbility);
            LuaCoreLib.pushnumber(l, shoot.shootAbility);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, shootAnimationType);
            LuaCoreLib.pushnumber(l, shoot.shootAnimationType);
            LuaCoreLib.settable(l, -3);
        }
    }

    /// <summary>
    /// Sends targetPosition and targetPositionHeight as separate keys, so Lua must combine them the
    /// way GetTargetPosition does.
    /// </summary>
    public static class PostShootExtension
    {
        static byte[] goalProbability = LuaLibEx.ASCIIEncode("goalProbability");
        static byte[] shootResult = LuaLibEx.ASCIIEncode("shootResult");
        static byte[] targetPosition = LuaLibEx.ASCIIEncode("targetPosition");
        static byte[] targetPositionHeight = LuaLibEx.ASCIIEncode("targetPositionHeight");
        static byte[] projectedControlPosition = LuaLibEx.ASCIIEncode("projectedControlPosition");
        static byte[] flyDuration = LuaLibEx.ASCIIEncode("flyDuration");

        public static void PushToLua(this AthleteAction.PostShoot postShoot, IntPtr l)
        {
            LuaCoreLib.newtable(l);
            LuaLibEx.pushbuffer(l, goalProbability);
            LuaCoreLib.pushnumber(l, postShoot.goalProbability);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, shootResult);
            // shootResult is sent as its underlying integer.
            LuaCoreLib.pushnumber(l, (int)postShoot.shootResult);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, targetPosition);
            postShoot.targetPosition.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, targetPositionHeight);
            LuaCoreLib.pushnumber(l, postShoot.targetPositionHeight);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, projectedControlPosition);
            postShoot.projectedControlPosition.PushToLua(l);
            LuaCoreLib.settable(l, -3);
            LuaLibEx.pushbuffer(l, flyDuration);
            LuaCoreLib.pushnumber(l, postShoot.flyDuration);
            LuaCoreLib.settable(l, -3);
        }
    }

    /// <summary>
    /// Pushes an empty table so the parent still has exactly one value to store under its key.
    /// </summary>
    public static class CatchExtension
    {
        public static void PushToLua(this AthleteAction.Catch _catch, IntPtr l)
        {
            LuaCoreLib.newtable(l);
        }
    }

    /// <summary>
    /// Empty table, for the same stack-balance reason as CatchExtension.
    /// </summary>
    public static class InterceptExtension
    {
        public static void PushToLua(this AthleteAction.Intercept intercept, IntPtr l)
        {
            LuaCoreLib.newtable(l);
        }
    }

    /// <summary>
    /// Empty table, for the same stack-balance reason as CatchExtension.
    /// </summary>
    public static class StealExtension
    {
        public static void PushToLua(this AthleteAction.Steal steal, IntPtr l)
        {
            LuaCoreLib.newtable(l);
        }
    }
}
