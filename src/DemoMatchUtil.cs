/*
 * Streams a recording, loaded from a resource path, into ActionLayer.DataProvider.
 * LoadUserGuideData starts a coroutine that waits, loads the recording, resets the event consumer
 * and forces the timeline to the in-game start. It then queues three match key frames and streams
 * each athlete's actions and movement frames, plus ball and team frames, shifted from recorded
 * time into game time. Streaming runs in 4-second windows, one per frame, and ends by clearing the
 * provider's running flag and unloading the recording. The coroutine also sets sceneStartTime and
 * saveStartTime for the getters.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Valvalor.UnityFramework;
using Valvalor.Utilities;
using LuaInterface;
using CapUnityLuaFramework;

public class DemoMatchUtil : MonoBehaviour
{
    private CapsUnityLuaBehav demoMatchManager;
    private float sceneStartTime;
    private float saveStartTime;
    public PlayerActionAndFrameHolder holder = null;
    private static DemoMatchUtil instance = null;

    /// <summary>
    /// Finds the scene's component on the first call and caches it; OnDestroy clears the cache so
    /// that the next call searches again.
    /// </summary>
    public static DemoMatchUtil GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<DemoMatchUtil>();
        }
        return instance;
    }

    private void Start()
    {
        demoMatchManager = GetComponent<CapsUnityLuaBehav>();

    }
    private void OnDestroy()
    {
        instance = null;
    }
    [Wrap]
    public float GetSceneStartTime()
    {
        return sceneStartTime;
    }

    [Wrap]
    public float GetSaveStartTime()
    {
        return saveStartTime;
    }

    [Wrap]
    public void LoadUserGuideData(float delay, string path, float loadStartTime, float inGameStartTime)
    {
        StartCoroutine(EnqueueUserGuideData(delay, path, loadStartTime, inGameStartTime));
    }

    private IEnumerator EnqueueUserGuideData(float delay, string path, float loadStartTime, float inGameStartTime)
    {
        yield return new WaitForSeconds(delay);

        PlayerActionAndFrameHolder holder = (PlayerActionAndFrameHolder)ResManager.LoadRes(path);

        // Only a recording with exactly three match key frames is streamed. Otherwise nothing is
        // queued, but a loaded holder still ends the run and is unloaded below.
        if (holder != null && holder.matchKeyFrameList != null && holder.matchKeyFrameList.Count == 3)
        {
            if (MatchEventConsumer.GetInstance() != null)
            {
                MatchEventConsumer.GetInstance().Reset();
            }

            ActionLayer.DataProvider.latestTime = 0f;

            // This offset from recorded time to game time is taken before the 0.1 s adjustment
            // below. So streamed actions and frames keep the unadjusted shift, while the key
            // frames and sceneStartTime use the adjusted start.
            float delta = inGameStartTime - loadStartTime;
            
            bool isStartOnMatchEvent = ActionUtils.CmpF(loadStartTime, holder.matchKeyFrameList[0].Time) == 0;
            if (!isStartOnMatchEvent)
            {
                inGameStartTime -= 0.1f;
            }

            sceneStartTime = inGameStartTime;
            // This stays 1000 unless a Save action is streamed; it then becomes the earliest such
            // action's shifted start time.
            saveStartTime = 1000f;

            TimeLine.GetInstance().SetTimeByForce(inGameStartTime);

            for (int i = 0; i < holder.matchKeyFrameList.Count; ++i)
            {
                ActionLayer.MatchKeyFrame matchKeyFrame = new ActionLayer.MatchKeyFrame();
                matchKeyFrame.MatchEvent = holder.matchKeyFrameList[i].MatchEvent;

                // Key frames 0 and 1 are pinned 0.1 s apart at the start, while key frame 2 keeps
                // its recorded spacing. For example, load start 30, in-game start 100 and recorded
                // time 45 give 115.
                switch (i)
                {
                    case 0:
                        matchKeyFrame.Time = inGameStartTime;
                        break;
                    case 1:
                        matchKeyFrame.Time = inGameStartTime + 0.1f;
                        break;
                    case 2:
                        matchKeyFrame.Time = holder.matchKeyFrameList[i].Time - loadStartTime + inGameStartTime;
                        break;
                }

                matchKeyFrame.MatchInfo = holder.matchKeyFrameList[i].MatchInfo;
                matchKeyFrame.MatchStatsJson = holder.matchKeyFrameList[i].MatchStatsJson;

                ActionLayer.DataProvider.MatchEnqueue(matchKeyFrame);
            }


            // Each pass of the loop below widens the window by 4 s of recorded time, queues
            // everything up to that point and then yields a frame, spreading the work over several
            // frames.
            float endTime = loadStartTime;
            int[] actionIdx = new int[Constants.PlayersOnCourtBothTeam];

            actionIdx.Initialize();

            int[] frameIdx = new int[Constants.PlayersOnCourtBothTeam];
            frameIdx.Initialize();

            int ballFrameIdx = 0;
            int teamFrameIdx = 0;

            for (int i = 0; i < Constants.PlayersOnCourtBothTeam; ++i)
            {
                // Leaves each index on the first item still relevant at loadStartTime.
                SkipTillTime(holder.GetActionListById(i), loadStartTime, ref actionIdx[i]);
                SkipTillTime(holder.GetFrameListById(i), loadStartTime, ref frameIdx[i]);
            }

            SkipTillTime(holder.ballFrameList, loadStartTime, ref ballFrameIdx);
            SkipTillTime(holder.teamFrameList, loadStartTime, ref teamFrameIdx);

            bool[] isComplete = new bool[Constants.PlayersOnCourtBothTeam];
            isComplete.Initialize();

            bool[] isStarted = new bool[Constants.PlayersOnCourtBothTeam];
            isStarted.Initialize();

            int finishCount = 0;

            // Stops once every athlete's movement frames are used up, or once the window passes
            // the last key frame; ball and team frames play no part in ending it.
            while (finishCount < Constants.PlayersOnCourtBothTeam && endTime <= holder.matchKeyFrameList[holder.matchKeyFrameList.Count - 1].Time)
            {
                endTime += 4f;

                for (int i = 0; i < Constants.PlayersOnCourtBothTeam; ++i)
                {
                    if (!isComplete[i])
                    {

                        List<ActionLayer.Action> actionList = holder.GetActionListById(i);
                        while (actionIdx[i] < actionList.Count && actionList[actionIdx[i]].actionStartFrame.time <= endTime)
                        {
                            ActionLayer.Action action = actionList[actionIdx[i]];
                            action.actionStartFrame.time += delta;

                            // The first streamed action of each athlete is flagged
                            // isStartOnNormalPlayOn and forced to key frame 1's time.
                            if (!isStarted[i])
                            {
                                action.isStartOnNormalPlayOn = true;
                                action.actionStartFrame.time = inGameStartTime + 0.1f;
                                isStarted[i] = true;
                            }

                            if (action.athleteAction.athleteActionType == ActionLayer.AthleteAction.ActionType.Save)
                            {
                                if (action.actionStartFrame.time < saveStartTime)
                                {
                                    saveStartTime = action.actionStartFrame.time;
                                }
                            }

                            if (GameHub.IsPlayer(i))
                            {
                                ActionLayer.DataProvider.PlayerEnqueue(i, action);
                            }
                            else if (GameHub.IsOpponent(i))
                            {
                                // Opponents are queued with an index counted from the first
                                // opponent id, that is, i minus PlayersOnCourtOneTeam.
                                ActionLayer.DataProvider.OpponentEnqueue(i - Constants.PlayersOnCourtOneTeam, action);
                            }

                            ++actionIdx[i];
                        }

                        List<ActionLayer.Frame> frameList = holder.GetFrameListById(i);
                        while (frameIdx[i] < frameList.Count && frameList[frameIdx[i]].time <= endTime)
                        {
                            ActionLayer.Frame frame = frameList[frameIdx[i]];
                            frame.time += delta;

                            if (GameHub.IsPlayer(i))
                            {
                                ActionLayer.DataProvider.PlayerMovementEnqueue(i, frame);
                            }
                            else if (GameHub.IsOpponent(i))
                            {
                                ActionLayer.DataProvider.OpponentMovementEnqueue(i - Constants.PlayersOnCourtOneTeam, frame);
                            }

                            ++frameIdx[i];
                        }

                        // Completion is judged on the frame list alone. Once it is set, this
                        // athlete's actions are no longer read either.
                        isComplete[i] = frameIdx[i] >= frameList.Count;
                        if (isComplete[i])
                        {
                            ++finishCount;
                        }
                    }
                }

                while (ballFrameIdx < holder.ballFrameList.Count && holder.ballFrameList[ballFrameIdx].Time <= endTime)
                {
                    ActionLayer.BallFrame ballFrame = holder.ballFrameList[ballFrameIdx];
                    ballFrame.Time += delta;
                    ActionLayer.DataProvider.BallFrameEnqueue(ballFrame);
                    ++ballFrameIdx;
                }

                while (teamFrameIdx < holder.teamFrameList.Count && holder.teamFrameList[teamFrameIdx].Time <= endTime)
                {
                    ActionLayer.TeamFrame teamFrame = holder.teamFrameList[teamFrameIdx];
                    teamFrame.Time += delta;
                    ActionLayer.DataProvider.PlayerTeamEnqueue(teamFrame);
                    ++teamFrameIdx;
                }

                // Tells the data provider how far, in game time, data has been queued.
                ActionLayer.DataProvider.latestTime = endTime + delta;
                yield return null;
            }
        }

        if (holder != null)
        {
            // This is reached after streaming and also after a rejected recording; one frame
            // passes before the asset is unloaded.
            ActionLayer.DataProvider.isRunning = false;
            yield return null;
            Resources.UnloadAsset(holder);
            holder = null;
        }
    }

    /// <summary>
    /// Unlike the frame versions, this keeps the last action starting at or before time, which is
    /// the one in progress. For example, starts of 10, 20 and 35 with time 30 leave the index on
    /// the action at 20.
    /// </summary>
    private void SkipTillTime(List<ActionLayer.Action> source, float time, ref int startIdx)
    {
        while (startIdx < source.Count)
        {
            ActionLayer.Action action = source[startIdx];
            if (action.actionStartFrame.time < time)
            {
                if (startIdx + 1 < source.Count)
                {
                    ActionLayer.Action nextAction = source[startIdx + 1];
                    if (nextAction.actionStartFrame.time <= time)
                    {
                        ++startIdx;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }
    }
    /// <summary>
    /// Moves past the items strictly before time, ending on the first item at or after it, or at
    /// Count.
    /// </summary>
    private void SkipTillTime(List<ActionLayer.Frame> source, float time, ref int startIdx)
    {
        while (startIdx < source.Count && source[startIdx].time < time)
        {
            ++startIdx;
        }
    }

    private void SkipTillTime(List<ActionLayer.BallFrame> source, float time, ref int startIdx)
    {
        while (startIdx < source.Count && source[startIdx].Time < time)
        {
            ++startIdx;
        }
    }

    private void SkipTillTime(List<ActionLayer.TeamFrame> source, float time, ref int startIdx)
    {
        while (startIdx < source.Count && source[startIdx].Time < time)
        {
            ++startIdx;
        }
    }

    /// <summary>
    /// Turns athlete id to face direction; nothing happens if the hub or the transform is missing.
    /// </summary>
    public static void TurnBodyDirection(int id, Vector3 direction)
    {
        GameHub gameHub = GameHub.GetInstance();
        if (gameHub != null)
        {
            Transform athlete = gameHub.GetPlayerTransform(id);
            if (athlete != null)
            {
                athlete.rotation = Quaternion.LookRotation(direction);
            }
        }
    }
}
