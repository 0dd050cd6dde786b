/*
 * Central scene component for a match. Awake resets the timeline, match-event and team-state
 * singletons and initialises the Lua bridges, Start runs the loading wait, and the methods marked
 * WrapAttribute drive the opening and the match start. Per-player transforms, animators and
 * executors sit in fixed arrays indexed by on-court id; the Register methods fill them, and the
 * scheduler and lookup helpers read them. Update, LateUpdate and FixedUpdate forward to one lazily
 * built scheduler, and Update holds it back while isOpening is set. HandleMatchEvent passes each
 * match event on to team state, the executors, the ball and gameEvent.
 */
using Valvalor.LuaWrap;
using Unity.Collections.Concurrent;
using UnityEngine;
using System.Collections;
using ActionLayer;

/// <summary>
/// The GameHub class is responsible for managing and connecting different parts of the game,
/// such as initializing various components and handling the game's execution flow.
/// 
/// It contains methods for initializing various game elements, managing time, and handling game events.
/// </summary>
public class GameHub : MonoBehaviour
{
    /// <summary>
    /// Cached scene instance. The first GetInstance call fills it by a scene search, and OnDestroy
    /// clears it so that a later scene's GameHub is found afresh.
    /// </summary>
    private static GameHub instance = null;

    public static GameHub GetInstance()
    {
        if (instance == null)
        {
            instance = (GameHub)FindObjectOfType(typeof(GameHub));
        }
        return instance;
    }

    private IBehaviorScheduler scheduler;
    /// <summary>
    /// Built on first use from the two executor arrays, whichever of Update, LateUpdate,
    /// FixedUpdate or another caller reaches it first.
    /// </summary>
    private IBehaviorScheduler GetBehaviorSchedulerInstance()
    {
        if (scheduler == null)
            scheduler = new BehaviorScheduler(playerActionExecutors, playerUpperBodyExecutors);
        return scheduler;
    }


    public int matchEventCount;
    /// <summary>
    /// While true, Update skips the scheduler's UpdateFunction, but LateUpdate and FixedUpdate keep
    /// calling it. HandleMatchOpening sets this flag and DoMatchStartImpl clears it.
    /// </summary>
    public bool isOpening = true;
    //animator controller
    public RuntimeAnimatorController playerAnimatorController;
    //game event
    public GameEvent gameEvent = new GameEvent();
    //information about match
    public MatchInfo matchInfo;
    /// <summary>
    /// Compared with matchInfo.IsPlayerOnNorth in IsFromLeftToRight.
    /// </summary>
    public bool isBallOwnerByPlayer;

    //animation data between coroutine
    Transform[] players = new Transform[Constants.PlayersOnCourtBothTeam];
    /// <summary>
    /// All four arrays are indexed by on-court id, from 0 to PlayersOnCourtBothTeam - 1, with the
    /// first team's ids first. Slots stay null until they are registered.
    /// </summary>
    Animator[] animators = new Animator[Constants.PlayersOnCourtBothTeam];
    PlayerActionExecutor[] playerActionExecutors = new PlayerActionExecutor[Constants.PlayersOnCourtBothTeam];
    PlayerUpperBodyExecutor[] playerUpperBodyExecutors = new PlayerUpperBodyExecutor[Constants.PlayersOnCourtBothTeam];

    /// <summary>
    /// Written and read only through SetShooter and GetShooter.
    /// </summary>
    int shooter;

    //finger test
    public int manualOperateAthleteOnfieldId;
    FingerTest _fingerTest;
    /// <summary>
    /// Found by a scene search the first time it is read. The setter can replace the cached
    /// reference.
    /// </summary>
    public FingerTest fingerTest
    {
        get
        {
            if (_fingerTest == null)
            {
                _fingerTest = FindObjectOfType<FingerTest>();
            }
            return _fingerTest;
        }
        set { _fingerTest = value; }
    }
    public Action shootAction;
    public Transform goal1;
    public Transform goal2;
    /// <summary>
    /// Match time recorded by SetSkipSignal when a skip starts.
    /// </summary>
    float flipMatchBreakTime;

    //test
    public bool playbackEnabled;

    public bool isDemoMatch { get; private set; }

    /// <summary>
    /// The singleton resets come before the wrapper registration and bridge Init calls, so state
    /// left from a previous match is cleared first. isDemoMatch depends only on whether a
    /// DemoMatchUtil instance exists.
    /// </summary>
    void Awake()
    {
        // Keep this flag up to date each match to properly restore the time in reality.
        isDemoMatch = DemoMatchUtil.GetInstance() != null;

        TimeLine.GetInstance().Reset();
        MatchEventConsumer.GetInstance().Reset();
        TeamStateManager.GetInstance().Reset();

        WrapRegister.Init(Valvalor.UnityFramework.UnityLua.GlobalLua.L);

        ActionLayerUtilsLuaBridge.Init();
        PlayerUpperBodyUtilsLuaBridge.Init();
        CameraCtrlUtilsLuaBridge.Init();
        MatchUtilsLuaBridge.Init();
        MatchUIDataLuaBridge.Init();
    }

    /// <summary>
    /// Starts the loading-screen wait first, then starts the action and upper-body bridges.
    /// </summary>
    void Start()
    {
        PreMatch();
        ActionLayerUtilsLuaBridge.Start();
        PlayerUpperBodyUtilsLuaBridge.Start();
    }

    public void PreMatch()
    {
        EnablePreMatch();

        StartCoroutine(HandlePreMatch());
    }
    /// <summary>
    /// Starts the opening coroutine and, in the same call, the match-start coroutine.
    /// HandleMatchOpening sets isOpening before its first yield, and DoMatchStartImpl clears it one
    /// frame later. OnDisablePreMatch is therefore reached from both coroutines.
    /// </summary>
    [WrapAttribute]
    public void MatchOpening()
    {
        StartCoroutine(HandleMatchOpening());
        MatchStart();
    }

    public void MatchStart()
    {
        StartCoroutine(HandleMatchStart());
    }

    IEnumerator HandlePreMatch() // Waits for a steady frame rate, then removes the loading screen.
    {
        float waitingStartTime = Time.realtimeSinceStartup;
        // lastTime starts at 0, so the first iteration measures the gap from time 0 and normally
        // does not count as a good frame.
        float lastTime = 0;
        int goodFrameCount = 0;
        int frameCount = 0;
        while (Time.realtimeSinceStartup - waitingStartTime < 60) // Max duration 60 seconds.
        {
            yield return null;
            frameCount++;
            // A frame counts as good when less than 0.1 s of real time passed since the previous
            // iteration, and good frames need not be consecutive. Example: at a steady 30 fps each
            // gap is about 0.033 s, so the loop exits after about six yields.
            if (Time.realtimeSinceStartup - lastTime < 0.1)
            {
                goodFrameCount++;
            }

            if (goodFrameCount >= 5)
            {
                break;
            }

            lastTime = Time.realtimeSinceStartup;
        }
        // The leading slash restricts the search to a root-level object. A missing object is
        // tolerated.
        GameObject loadingObj = GameObject.Find("/MatchLoading");
        if (loadingObj != null)
        {
            Destroy(loadingObj);
        }

        Debug.Log("After " + frameCount + " frames, destroy MatchLoading.");
    }

    IEnumerator HandleMatchOpening() // Start to play opening before match begins.
    {
        isOpening = true;

        // Camera.main must exist and carry a CameraCtrl, because the component is dereferenced
        // directly.
        var cameraCtrl = Camera.main.GetComponent<CameraCtrl>();
        cameraCtrl.enabled = true;

        yield return null;

        DisablePreMatch();

        CommentaryBridge.OnEvent(-10000, null);
    }

    IEnumerator HandleMatchStart() // Start to play match.
    {
        yield return null;
        
        DoMatchStart();

        DisablePreMatch();
    }

    void Update()
    {
        // realtimeSinceStartup ignores Time.timeScale, so this shader value keeps advancing even
        // at a time scale of 0.
        Shader.SetGlobalFloat("_RealTime", Time.realtimeSinceStartup);

        IBehaviorScheduler behaviorScheduler = GetBehaviorSchedulerInstance();

        if (!isOpening)
        {
            behaviorScheduler.UpdateFunction();
        }
    }

    void LateUpdate()
    {
        GetBehaviorSchedulerInstance().LateUpdateFunction();
    }

    void FixedUpdate()
    {
        GetBehaviorSchedulerInstance().FixedUpdateFunction();
    }

    /// <summary>
    /// Releases the bridges and every per-player reference, destroys the playback center if there
    /// is one, and clears the cached instance.
    /// </summary>
    void OnDestroy()
    {
        ActionLayerUtilsLuaBridge.Destroy();
        PlayerUpperBodyUtilsLuaBridge.Destroy();
        for (int i = 0; i < Constants.PlayersOnCourtBothTeam; i++)
        {
            playerActionExecutors[i] = null;
            playerUpperBodyExecutors[i] = null;
            players[i] = null;
            animators[i] = null;
        }

        if (PlaybackCenter.GetInstance() != null)
            PlaybackCenter.GetInstance().Destroy();

        instance = null;
    }

    void DisablePreMatch()
    {
        MatchUIDataLuaBridge.OnDisablePreMatch();
    }

    void EnablePreMatch()
    {
        MatchUIDataLuaBridge.OnEnablePreMatch();
    }

    [WrapAttribute]
    public void DoMatchStart()
    {
        StartCoroutine(DoMatchStartImpl());
    }

    IEnumerator DoMatchStartImpl() // Start to play match.
    {
        // isOpening is cleared before the yield. The scheduler's Update resumes on the next frame,
        // while the UI notification and the referee hiding wait one more frame.
        isOpening = false;
        
        yield return null;

        MatchUIDataLuaBridge.OnMatchStart();

        // FindGameObjectsWithTag returns only active objects, so once the referees have been
        // deactivated, later calls find none.
        GameObject[] refereeObjs = GameObject.FindGameObjectsWithTag("Referee");
        for (int i = 0; i < refereeObjs.Length; i++)
        {
            refereeObjs[i].SetActive(false); // 隐藏裁判员
        }
    }

    /// <summary>
    /// Ids below PlayersOnCourtOneTeam give player1, player2 and so on, and the rest of the
    /// on-court range gives opponentN. Example: id 0 gives player1, and id PlayersOnCourtOneTeam
    /// gives opponent1. The ball and the three official ids have fixed names; any other id returns
    /// null.
    /// </summary>
    public static string GetPlayerNameById(int id)
    {
        if (id >= 0 && id < Constants.PlayersOnCourtOneTeam)
            return "player" + (id + 1);
        else if (id >= Constants.PlayersOnCourtOneTeam && id < Constants.PlayersOnCourtBothTeam)
            return "opponent" + (id - Constants.PlayersOnCourtOneTeam + 1);
        if (id == Constants.BallId)
            return "Ball";
        if (id == Constants.RefereeId)
            return "Referee1";
        if (id == Constants.AssistantRefereeId)
            return "Referee2";
        if (id == Constants.FourthOfficialId)
            return "Referee4";
        return null;
    }

    /// <summary>
    /// The number after the prefix is parsed with int.Parse, which throws on a non-numeric suffix;
    /// "player" is 6 characters long and "opponent" is 8. Example: "opponent3" gives 3 +
    /// PlayersOnCourtBothTeam / 2 - 1. Unrecognised names return 0, the same id as player1, and a
    /// null name throws at StartsWith.
    /// </summary>
    public static int GetPlayerIdByName(string name)
    {
        if (name.StartsWith("player"))
        {
            int playerIndex = int.Parse(name.Substring(6));
            return playerIndex - 1;
        }
        else if (name.StartsWith("opponent"))
        {
            int opponentIndex = int.Parse(name.Substring(8));
            return opponentIndex + Constants.PlayersOnCourtBothTeam / 2 - 1;
        }
        else if (name.Equals("Ball"))
        {
            return Constants.BallId;
        }
        else if (name.Equals("Referee1"))
        {
            return Constants.RefereeId;
        }
        else if (name.Equals("Referee2"))
        {
            return Constants.AssistantRefereeId;
        }
        else if (name.Equals("Referee4"))
        {
            return Constants.FourthOfficialId;
        }

        return 0;
    }

    /// <summary>
    /// Returns the first id of the other team: PlayersOnCourtOneTeam for a first-team id, otherwise
    /// 0. These are the two ids IsGoalKeeper accepts.
    /// </summary>
    public static int GetOpponentGoalKeeper(int thePlayer)
    {
        return thePlayer < Constants.PlayersOnCourtOneTeam ? Constants.PlayersOnCourtOneTeam : 0;
    }

    /// <summary>
    /// Both goals are looked up by name once and then cached. A positive y selects Goal1; a y of
    /// zero or below selects Goal2.
    /// </summary>
    public Transform GetGoalNear(Vector2 position)
    {
        if (goal1 == null)
        {
            goal1 = GameObject.Find("Goal1").transform;
        }

        if (goal2 == null)
        {
            goal2 = GameObject.Find("Goal2").transform;
        }

        return position.y > 0 ? goal1 : goal2;
    }

    /// <summary>
    /// Order of handling: the counter, a timeline reset for NormalPlayOn, team state, each
    /// registered player executor, each upper-body executor, the ball executor if present, then
    /// gameEvent. Null slots are skipped. MatchEventConsumer sends NormalPlayOn frames to the Lua
    /// bridge instead of here, so the reset only happens when another caller passes one in.
    /// </summary>
    [WrapAttribute]
    public void HandleMatchEvent(ActionLayer.MatchKeyFrame meFrame, MatchEventType previousMatchEventType)
    {
        ++matchEventCount;

        if (meFrame.MatchEvent == MatchEventType.NormalPlayOn)
        {
            TimeLine.GetInstance().ResetMatchEventTime(meFrame.Time);
        }

        TeamStateManager.GetInstance().OnMatchEvent(meFrame.MatchEvent);

        for (int i = 0; i < playerActionExecutors.Length; i++)
        {
            if (playerActionExecutors[i] != null)
                playerActionExecutors[i].HandleMatchEvent(meFrame, previousMatchEventType);
        }
        for (int i = 0; i < playerUpperBodyExecutors.Length; i++)
        {
            if (playerUpperBodyExecutors[i] != null)
                playerUpperBodyExecutors[i].OnMatchEvent(meFrame, previousMatchEventType);
        }
        if (BallActionExecutor.GetInstance() != null)
        {
            BallActionExecutor.GetInstance().HandleMatchEvent(meFrame, previousMatchEventType);
        }
        gameEvent.OnMatchEvent(meFrame, previousMatchEventType);
    }

    /// <summary>
    /// An out-of-range id logs an error and returns null. A valid id whose slot is still
    /// unregistered also returns null, but without logging.
    /// </summary>
    public PlayerActionExecutor GetPlayerActionExecutor(int id)
    {
        if (IsValidId(id))
        {
            return playerActionExecutors[id];
        }
        else
        {
            Debug.LogError("Wrong player id! " + id);
        }
        return null;
    }

    /// <summary>
    /// Returns the array itself, so callers see later registrations and can write into it.
    /// </summary>
    public PlayerActionExecutor[] GetPlayerActionExecutors()
    {
        return playerActionExecutors;
    }

    public Transform GetPlayerTransform(int id)
    {
        if (IsValidId(id))
        {
            return players[id];
        }
        else
        {
            Debug.LogError("Wrong player id! " + id);
        }
        return null;
    }

    public Transform[] GetPlayerTransforms()
    {
        return players;
    }

    /// <summary>
    /// A later call with the same id overwrites the slot. The animator stored here is the one
    /// FreezeAll and UnFreezeAll set the speed on.
    /// </summary>
    public void RegisterPlayer(int id, Transform transform, Animator animator, PlayerActionExecutor exe)
    {
        if (IsValidId(id))
        {
            players[id] = transform;
            animators[id] = animator;
            playerActionExecutors[id] = exe;
        }
        else
        {
            Debug.LogError("Wrong player id! " + id);
        }
    }

    public void RegisterPlayerUpperBodyExecutor(int id, PlayerUpperBodyExecutor upperBodyExecutor)
    {
        if (IsValidId(id))
        {
            playerUpperBodyExecutors[id] = upperBodyExecutor;
        }
        else
        {
            Debug.LogError("Wrong player id! " + id);
        }
    }

    public PlayerUpperBodyExecutor GetPlayerUpperBodyExecutor(int id)
    {
        if (IsValidId(id))
        {
            return playerUpperBodyExecutors[id];
        }
        else
        {
            Debug.LogError("Wrong player id! " + id);
        }
        return null;
    }

    public PlayerUpperBodyExecutor[] GetPlayerUpperBodyExecutors()
    {
        return playerUpperBodyExecutors;
    }

    /// <summary>
    /// Pauses only registered animators, by setting their speed to 0. The timeline is not touched
    /// here.
    /// </summary>
    public void FreezeAll()
    {
        for (int i = 0; i < Constants.PlayersOnCourtBothTeam; i++)
        {
            if (animators[i] != null)
            {
                animators[i].speed = 0;
            }
        }

        MatchUIDataLuaBridge.OnShowMatchTips();
    }

    public void UnFreezeAll()
    {
        for (int i = 0; i < Constants.PlayersOnCourtBothTeam; i++)
        {
            if (animators[i] != null)
            {
                animators[i].speed = 1;
            }
        }

        MatchUIDataLuaBridge.OnHideMatchTips();
    }

    /// <summary>
    /// The shoot-end event fires once timeline time reaches the ball's end time plus
    /// GameEvent.SHOOT_END_EVENT_DELAY. Example: with endTime 12.0 and delay d, it fires on the
    /// first frame where TLTime() is at least 12.0 + d.
    /// </summary>
    public void OnShootBallFlyStart(BallShoot _ballShoot, AthleteAction.PostShoot _postShoot)
    {
        StartCoroutine(TriggerShootEndEvent(_ballShoot.endTime + GameEvent.SHOOT_END_EVENT_DELAY, _ballShoot, _postShoot));
    }
    IEnumerator TriggerShootEndEvent(float startTime, BallShoot ballShoot, AthleteAction.PostShoot postShoot)
    {
        // Timeline time is polled once per frame, so the event can fire up to a frame late. If the
        // timeline stops advancing, the coroutine keeps waiting.
        while (TimeLine.GetInstance().TLTime() < startTime)
        {
            yield return null;

        }
        GameHub.GetInstance().gameEvent.OnShootBallFlyEnd(ballShoot, postShoot);
    }

    IEnumerator delayResetMatchEnd(float t)
    {
        // WaitForSeconds counts scaled time, so a Time.timeScale of 0 holds the unfreeze back.
        yield return new WaitForSeconds(t);
        TimeLine.GetInstance().TLUnfreeze();
    }

    public float GetFlipMatchBreakTime()
    {
        return flipMatchBreakTime;
    }
    /// <summary>
    /// Records the current match time for GetFlipMatchBreakTime, then unfreezes the timeline after
    /// t seconds. The freeze itself is not done here.
    /// </summary>
    [WrapAttribute]
    public void SetSkipSignal(float t) // t meaning skip time
    {
        flipMatchBreakTime = TimeLine.GetInstance().TLMatchTime();
        StartCoroutine(delayResetMatchEnd(t));
    }

    /// <summary>
    /// The goalkeepers are the first id of each team: 0 and PlayersOnCourtOneTeam.
    /// </summary>
    public static bool IsGoalKeeper(int id)
    {
        return (id == 0 || id == Constants.PlayersOnCourtOneTeam);
    }

    public static bool IsPlayer(int id)
    {
        return id >= 0 && id < Constants.PlayersOnCourtOneTeam;
    }

    public static bool IsOpponent(int id)
    {
        return id >= Constants.PlayersOnCourtOneTeam && id < Constants.PlayersOnCourtBothTeam;
    }

    public static bool IsValidId(int id)
    {
        return id >= 0 && id < Constants.PlayersOnCourtBothTeam;
    }

    /// <summary>
    /// This getter and the two below return zero values instead of failing when the id is out of
    /// range or its slot is empty. GetPlayerTransform still logs an error for an out-of-range id.
    /// </summary>
    [WrapAttribute]
    public Vector3 GetPlayerPosition(int id)
    {
        Transform player = GetPlayerTransform(id);
        return player != null ? player.position : Vector3.zero;
    }

    [WrapAttribute]
    public Vector3 GetPlayerForward(int id)
    {
        Transform player = GetPlayerTransform(id);
        return player != null ? player.forward : Vector3.zero;
    }

    [WrapAttribute]
    public float GetPlayerRotationAngle(int id)
    {
        Transform player = GetPlayerTransform(id);
        return player != null ? player.rotation.eulerAngles.y : 0;
    }

    /// <summary>
    /// -1 comes back when the table is missing or the index is past its end. matchInfo itself must
    /// be set.
    /// </summary>
    [WrapAttribute]
    public int GetAthleteId(int index)
    {
        if (matchInfo.ToAthleteId == null || index >= matchInfo.ToAthleteId.Length)
            return -1;
        return matchInfo.ToAthleteId[index];
    }

    /// <summary>
    /// True when IsPlayerOnNorth and isBallOwnerByPlayer are equal (both true or both false), false
    /// when they differ.
    /// </summary>
    [WrapAttribute]
    public bool IsFromLeftToRight()
    {
        return !(matchInfo.IsPlayerOnNorth ^ isBallOwnerByPlayer);
    }

    [WrapAttribute]
    public int GetShooter()
    {
        return shooter;
    }

    [WrapAttribute]
    public void SetShooter(int shooter)
    {
        this.shooter = shooter;
    }

    /// <summary>
    /// fingerTest is resolved on first access, so a FingerTest must exist in the scene.
    /// </summary>
    [WrapAttribute]
    public void SetFingerTestActive(bool active)
    {
        fingerTest.gameObject.SetActive(active);
    }

    [WrapAttribute]
    public void FingerTestRemovePath()
    {
        fingerTest.RemovePath();
    }

    /// <summary>
    /// The IK and upper-body methods from here on forward to the handlers of that player's
    /// upper-body executor. For an out-of-range or unregistered id, GetPlayerUpperBodyExecutor
    /// returns null.
    /// </summary>
    [WrapAttribute]
    public bool HasCurrentIKAction(int id)
    {
        return GetPlayerUpperBodyExecutor(id).headIKHandler.HasCurrentIKAction();
    }

    [WrapAttribute]
    public HeadIKAction GetCurrentIKAction(int id)
    {
        return GetPlayerUpperBodyExecutor(id).headIKHandler.GetCurrentIKAction();
    }

    [WrapAttribute]
    public void AddIKAction(int id, HeadIKAction ikAction)
    {
        GetPlayerUpperBodyExecutor(id).headIKHandler.AddIKAction(ikAction);
    }

    [WrapAttribute]
    public void ClearAllIKActions(int id)
    {
        GetPlayerUpperBodyExecutor(id).headIKHandler.Reset();
    }

    [WrapAttribute]
    public void AddUpperBodyLayerAction(int id, UpperBodyLayerAction action)
    {
        GetPlayerUpperBodyExecutor(id).upperBodyLayerHandler.AddAction(action);
    }

    [WrapAttribute]
    public void StopUpperBodyLayerAction(int id)
    {
        GetPlayerUpperBodyExecutor(id).upperBodyLayerHandler.StopUpperBodyAction();
    }

    [WrapAttribute]
    public bool IsDoingUpperBodyAction(int id)
    {
        return GetPlayerUpperBodyExecutor(id).upperBodyLayerHandler.IsWorking();
    }

    [WrapAttribute]
    public void ResetBlendTreeHandler(int id)
    {
        GetPlayerUpperBodyExecutor(id).blendTreeHandler.Reset();
    }

    /// <summary>
    /// Returns the lowest id whose executor reports being the ball handler for NormalPlayOn, or -1.
    /// Every slot is dereferenced, so all executors must be registered first.
    /// </summary>
    [WrapAttribute]
    public int PeekBallHandlerOnNormalPlayOn()
    {
        for (int i = 0; i < playerActionExecutors.Length; i++)
        {
            if (playerActionExecutors[i].IsBallHandlerOnNormalPlayOn())
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// This method and the two below index the array directly without IsValidId, so id must be in
    /// range and registered.
    /// </summary>
    [WrapAttribute]
    public Vector3 PeekResetPositionOnNormalPlayOn(int id)
    {
        return playerActionExecutors[id].PeekResetPositionOnNormalPlayOn();
    }

    [WrapAttribute]
    public Vector3 PeekBallResetPositionOnNormalPlayOn(int id)
    {
        return playerActionExecutors[id].PeekBallResetPositionOnNormalPlayOn();
    }

    [WrapAttribute]
    public Action PeekNextAction(int id)
    {
        return playerActionExecutors[id].PeekNextAction();
    }

    /// <summary>
    /// The index comes from TeamStateManager.ballHandler. Any value outside the on-court range
    /// gives ActionType.None. For a valid handler, CurrentAction must be non-null.
    /// </summary>
    public AthleteAction.ActionType GetBallHandlerCurrentActionType()
    {
        int ballHandler = TeamStateManager.GetInstance().ballHandler;
        if (IsValidId(ballHandler))
        {
            Action action = playerActionExecutors[TeamStateManager.GetInstance().ballHandler].stateHandler.CurrentAction;
            return action.athleteAction.athleteActionType;
        }
        return AthleteAction.ActionType.None;
    }

    public AthleteAction.ActionType GetBallHandlerNextActionType()
    {
        int ballHandler = TeamStateManager.GetInstance().ballHandler;
        if (IsValidId(ballHandler))
        {
            Action action = playerActionExecutors[ballHandler].stateHandler.NextAction;
            return action.athleteAction.athleteActionType;
        }
        return AthleteAction.ActionType.None;
    }

    /// <summary>
    /// The meaning of id depends on the type: a target on-field id for Pass, a direction index for
    /// Dribble. For other types it is only forwarded to the upper-body bridge and, in demo matches,
    /// to the action bridge.
    /// </summary>
    [WrapAttribute]
    public void OnManualOperateFingerUp(ManualOperateType manualOperateType, int id)
    {
        if (manualOperateType == ManualOperateType.Pass)
        {
            EmulatorInput.GetInstance().SetManualOperateTargetOnfieldId(id);
        }
        else if (manualOperateType == ManualOperateType.Dribble)
        {
            EmulatorInput.GetInstance().SetManualOperateDirectionIndex(id);
        }

        // The type is set on EmulatorInput after the target or direction, and recorded on
        // gameEvent before the completion event fires.
        EmulatorInput.GetInstance().SetManualOperateType(manualOperateType);
        gameEvent.latestManualOperateType = manualOperateType;
        gameEvent.OnTouchManualOperateComplete();
        MatchUIDataLuaBridge.OnManualOperateDeactivated();
        PlayerUpperBodyUtilsLuaBridge.OnManualOperateChoice(manualOperateType, id);
        if (isDemoMatch)
        {
            ActionLayerUtilsLuaBridge.OnDemoMatchManualOperate(manualOperateType, id);
        }
    }

    /// <summary>
    /// Timeout path: fires the timeout event and closes the UI without setting any type on
    /// EmulatorInput.
    /// </summary>
    [WrapAttribute]
    public void AutoManualOperate()
    {
        gameEvent.OnTouchManualOperateTimeout();
        MatchUIDataLuaBridge.OnManualOperateDeactivated();
    }

    [WrapAttribute]
    public void CleanManualOperate()
    {
        gameEvent.inManualOperateTouch = false;
    }

    /// <summary>
    /// After delay seconds of scaled time, forceStop selects StopPlayback and otherwise
    /// StopPlaybackClip. PlaybackCenter must exist when the delay ends.
    /// </summary>
    [WrapAttribute]
    public void StopPlayback(float delay, bool forceStop)
    {
        StartCoroutine(DelayStopPlayback(delay, forceStop));
    }

    IEnumerator DelayStopPlayback(float delay, bool forceStop)
    {
        yield return new WaitForSeconds(delay);
        if (forceStop)
        {
            PlaybackCenter.GetInstance().StopPlayback();
        }
        else
        {
            PlaybackCenter.GetInstance().StopPlaybackClip();
        }
    }
}
