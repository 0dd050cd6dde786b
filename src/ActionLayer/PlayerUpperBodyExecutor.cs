/*
 * A per-player MonoBehaviour that owns three upper-body handlers and routes frame callbacks and
 * game notices to them. Awake registers the executor with GameHub under the id derived from the
 * object name, and caches the Animator. Start creates the handlers, so the update and IK callbacks
 * depend on Start having run. Each UpdateFunction runs at most one of the upper-body layer handler
 * and the blend tree handler, preferring the layer handler. Head IK runs in LateUpdateFunction and
 * in Unity's IK pass. Action and touch notices go to the Lua bridge, and match events and resets
 * fan out to the handlers.
 */
using System;
using UnityEngine;

namespace ActionLayer
{
    public class PlayerUpperBodyExecutor : MonoBehaviour, IBehaviorScheduler
    {
        private int id;
        private Animator anim;

        #region Handlers
        public PlayerHeadIKHandler headIKHandler;
        public PlayerUpperBodyLayerHandler upperBodyLayerHandler;
        public PlayerBaseLayerBlendTreeHandler blendTreeHandler;
        #endregion
        private PlayerActionExecutor actionExe;




        private void Awake()
        {
            id = GameHub.GetPlayerIdByName(name);
            GameHub.GetInstance().RegisterPlayerUpperBodyExecutor(id, this);
            anim = GetComponent<Animator>();
            actionExe = GetComponent<PlayerActionExecutor>();
        }
        /// <summary>
        /// The handlers are built here, after Awake has set id and anim, which they receive.
        /// </summary>
        private void Start()
        {
            headIKHandler = new PlayerHeadIKHandler(id, transform, anim);
            upperBodyLayerHandler = new PlayerUpperBodyLayerHandler(id, transform, anim);
            blendTreeHandler = new PlayerBaseLayerBlendTreeHandler(id, transform, anim);
        }

        /// <summary>
        /// Each handler is cleared and released only if it was created.
        /// </summary>
        private void OnDestroy()
        {
            if (headIKHandler != null)
            {
                headIKHandler.Clear();
                headIKHandler = null;
            }
            if (upperBodyLayerHandler != null)
            {
                upperBodyLayerHandler.Clear();
                upperBodyLayerHandler = null;
            }
            if (blendTreeHandler != null)
            {
                blendTreeHandler.Clear();
                blendTreeHandler = null;
            }
        }

        public void UpdateFunction()
        {
            // Only one handler runs per frame: while the upper-body layer handler is working, the
            // blend tree handler is skipped.
            if (upperBodyLayerHandler.IsWorking())
            {
                upperBodyLayerHandler.UpdateFunction();
            }
            else if (blendTreeHandler.IsWorking())
            {
                blendTreeHandler.UpdateFunction();
            }
        }

        public void LateUpdateFunction()
        {
            if (headIKHandler.IsWorking())
            {
                headIKHandler.LateUpdateFunction();
            }
        }


        public void FixedUpdateFunction()
        {

        }

        /// <summary>
        /// Unity calls this for each IK pass; the layer index does not change what runs.
        /// </summary>
        private void OnAnimatorIK(int layerIndex)
        {
            if (headIKHandler.IsWorking())
            {
                headIKHandler.OnAnimatorIKFunction();
            }
        }


        /// <summary>
        /// Notifies the Lua bridge first, then the blend tree handler.
        /// </summary>
        internal void OnNewActionStart(Action action)
        {
            PlayerUpperBodyUtilsLuaBridge.OnNewActionStart(id, action);
            blendTreeHandler.OnNewActionStart(action);
        }
        internal void OnFirstTouchBall(Action action)
        {
            PlayerUpperBodyUtilsLuaBridge.OnFirstTouchBall(id, action);
        }

        internal void OnLastTouchBall(Action action)
        {
            PlayerUpperBodyUtilsLuaBridge.OnLastTouchBall(id, action);
        }

        internal void OnMatchEvent(MatchKeyFrame meFrame, MatchEventType previousMatchEventType)
        {
            upperBodyLayerHandler.OnMatchEvent(meFrame);
            headIKHandler.OnMatchEvent(meFrame);
            blendTreeHandler.OnMatchEvent(meFrame);
        }

        public void ResetAllHandler()
        {
            upperBodyLayerHandler.Reset();
            headIKHandler.Reset();
            blendTreeHandler.Reset();
        }
    }
}
