/*
 * Unity component that ties the core game worker to this object's lifetime: it starts
 * CoreGameController when the object starts and stops it when the object is destroyed, and skips
 * both for demo matches. DebugInfo logs the sizes of the action and key-frame queues held in
 * DataProvider.
 */
using UnityEngine;
using System.Diagnostics;
using ActionLayer;
using UnityEngine.Profiling;


namespace ActionLayer
{
    public class CoreGameEntry : MonoBehaviour
    {
        private bool isDemoMatch;

        // Use this for initialization
        void Start()
        {
            // Cached so OnDestroy decides with the same value even if GameHub's flag changes
            // during the match, which keeps Start and Stop paired.
            isDemoMatch = GameHub.GetInstance().isDemoMatch;
            if (!isDemoMatch)
            {
                CoreGameController.Start();
            }
        }

        void OnDestroy()
        {
            if (!isDemoMatch)
            {
                CoreGameController.Stop();
            }
        }

        void DebugInfo(long elapsedMilliseconds)
        {
            UnityEngine.Debug.Log("Core game thread ended. Total elapsed time = " + elapsedMilliseconds + "ms.");
            // The same PlayerCount bounds both the player and the opponent queue arrays.
            for (int i = 0; i < DataProvider.PlayerCount; ++i)
            {
                UnityEngine.Debug.Log("Player " + i + " key frame list count = " + DataProvider.playerActionQueue[i].Count);
                foreach (Action keyframe in DataProvider.playerActionQueue[i])
                {
                }
            }
            for (int i = 0; i < DataProvider.PlayerCount; ++i)
            {
                UnityEngine.Debug.Log("Opponent " + i + " key frame list count = " + DataProvider.opponentActionQueue[i].Count);
                foreach (Action keyframe in DataProvider.opponentActionQueue[i])
                {
                }
            }
            UnityEngine.Debug.Log("Match event key frame list count = " + DataProvider.matchKeyFrameQueue.Count);
            // Each match key frame is logged with its time and event.
            foreach (MatchKeyFrame keyframe in DataProvider.matchKeyFrameQueue)
            {
                UnityEngine.Debug.Log("Time: " + keyframe.Time + ", Event: " + keyframe.MatchEvent);
            }
        }
    }
}// namespace ActionLayer
