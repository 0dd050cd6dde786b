/*
 * Plays queued dead-ball scenes one at a time, taking characters, camera, ball and props away from
 * the normal match and handing them back when no scene is left. AddScene enqueues a scene after a
 * coroutine delay, and Update starts the next scene only while none is executing, stamping it with
 * a rising scene number. Starting a scene interrupts the live player executors, hides or
 * deactivates characters the scene does not use, and hands each present action to its controller.
 * A controller reports completion through OnDeadBallTimeActionsDone, and a report for the current
 * scene ends it. If no scene waits, RestoreNormalMatch stops every controller used and tells the
 * Lua bridge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace ActionLayer
{
	public class DeadBallTimeManager : MonoBehaviour
	{
		/// <summary>
		/// Slot count: one per on-court player of both teams plus three more ids; registrations and
		/// action ids outside 0 to count-1 are dropped.
		/// </summary>
		private static readonly int DEAD_BALL_TIME_CHARACTER_COUNT = Constants.PlayersOnCourtBothTeam + 3;
		/// <summary>
		/// Parking spot far below the court for match players the current scene does not use, so
		/// they stay active but out of view.
		/// </summary>
		private static readonly Vector3 OUT_OF_SIGHT_POSITION = new Vector3(0, -100, 0);
		private static DeadBallTimeManager instance = null;

		public RuntimeAnimatorController deadBallTimeAC;

		public DeadBallTimeCameraCtrl cameraCtrl;
		public DeadBallTimeBallCtrl ballCtrl;
		public DeadBallTimeObjectCtrl cardCtrl;
		public DeadBallTimeObjectCtrl flagCtrl;
		public DeadBallTimeObjectCtrl boardCtrl;

		/// <summary>
		/// Indexed by the id GameHub.GetPlayerIdByName returns for a character's name; a slot stays
		/// null until that character registers, and a scene start touches every slot, so each must
		/// be registered before the first scene.
		/// </summary>
		private DeadBallTimeCharacterCtrl[] characterCtrls = new DeadBallTimeCharacterCtrl[DEAD_BALL_TIME_CHARACTER_COUNT];
		private Animator[] animators = new Animator[DEAD_BALL_TIME_CHARACTER_COUNT];

		private GameHub hub;
		private CameraCtrl normalCameraCtrl;

		/// <summary>
		/// Scenes whose delay has elapsed, waiting in arrival order.
		/// </summary>
		private Queue<DeadBallTimeScene> buffer;
		private bool isExecuting;

		/// <summary>
		/// Starts at 1 and grows by one per started scene; completion reports carrying an older
		/// number are ignored.
		/// </summary>
		private int sceneIndex;
		private DeadBallTimeScene currentScene;
		/// <summary>
		/// Ids that have an action in the current scene; RestoreNormalMatch stops only these
		/// characters.
		/// </summary>
		private HashSet<int> includeCharacter;


		/// <summary>
		/// Lazy lookup of the scene's instance; OnDestroy clears the cache so a later call searches
		/// again.
		/// </summary>
		public static DeadBallTimeManager GetInstance()
		{
			if (instance == null)
			{
				instance = FindObjectOfType<DeadBallTimeManager>();
			}
			return instance;
		}

		private void Awake()
		{
			buffer = new Queue<DeadBallTimeScene>();
			sceneIndex = 1;
			includeCharacter = new HashSet<int>();
		}

		private void Start()
		{

			hub = GameHub.GetInstance();
			normalCameraCtrl = CameraCtrl.GetInstance();

			isExecuting = false;
		}

		private void Update()
		{
			// Only one scene runs at a time; the next one is dequeued on the first Update after
			// OnDeadBallTimeActionsDone clears isExecuting.
			if (!isExecuting)
			{
				if (buffer.Count > 0)
				{
					currentScene = buffer.Dequeue();
					currentScene.sceneNO = sceneIndex++;
					isExecuting = true;
					StartNewScene(currentScene);
				}
			}
		}

		/// <summary>
		/// Drops queued scenes and clears the running flag without stopping the controllers of a
		/// scene already playing.
		/// </summary>
		private void Reset()
		{
			isExecuting = false;
			buffer.Clear();
		}

		private void OnDestroy()
		{
			instance = null;
		}

		#region Add new scene

		[WrapAttribute]
		public void AddScene(DeadBallTimeScene scene, float delaySeconds)
		{
			// A negative delay drops the scene silently; a zero delay still goes through the
			// coroutine before the scene is enqueued.
			if (delaySeconds >= 0f)
			{
				StartCoroutine(DelayAddScene(scene, delaySeconds));
			}
		}

		IEnumerator DelayAddScene(DeadBallTimeScene scene, float delaySeconds)
		{
			yield return new WaitForSeconds(delaySeconds);
			buffer.Enqueue(scene);
		}

		private void CheckIncludedCharacters(DeadBallTimeScene scene)
		{
			// Rebuilt for each scene so ids from the previous scene do not linger.
			includeCharacter.Clear();

			if (scene.HasCharacterActions)
			{
				for (int i = 0; i < scene.characterActions.Length; ++i)
				{
					includeCharacter.Add(scene.characterActions[i].id);
				}
			}
		}

		private void InitBeforeStartScene(DeadBallTimeScene scene)
		{
			// Only a scene with a camera action takes over the normal camera; RestoreNormalMatch
			// releases it either way.
			if (scene.HasCameraAction)
			{
				normalCameraCtrl.SetIsTakenOver(true);
			}

			for (int i = 0; i < DEAD_BALL_TIME_CHARACTER_COUNT; ++i)
			{
				// Every id that is a real match player has its running actions interrupted and its
				// upper-body handlers reset, whether or not the scene uses it.
				if (GameHub.IsValidId(i))
				{
					hub.GetPlayerActionExecutor(i).DeadBallTimeInterrupt();
					hub.GetPlayerUpperBodyExecutor(i).ResetAllHandler();
				}

				// Unused match players are moved out of view; unused ids that are not match
				// players are deactivated.
				if (!includeCharacter.Contains(i))
				{
					if (GameHub.IsValidId(i))
					{
						characterCtrls[i].transform.position = OUT_OF_SIGHT_POSITION;
					}
					else
					{
						characterCtrls[i].gameObject.SetActive(false);
					}
				}
			}
		}

		private void StartNewScene(DeadBallTimeScene scene)
		{
			// Order matters: the included ids must be known before InitBeforeStartScene decides
			// whom to hide.
			CheckIncludedCharacters(scene);
			InitBeforeStartScene(scene);

			if (scene.HasCharacterActions)
			{
				DeadBallTimeAction[] actions = scene.GetCharacterActions();

				for (int i = 0; i < actions.Length; ++i)
				{
					int id = actions[i].id;

					if (id >= 0 && id < DEAD_BALL_TIME_CHARACTER_COUNT)
					{
						// Swaps in the dead-ball animator controller so the scene's state names
						// can be played on this character.
						animators[id].runtimeAnimatorController = deadBallTimeAC;
						characterCtrls[id].StartNewAction(actions[i]);
					}
				}
			}


			DeadBallTimeAction action;

			if (scene.TryGetCameraAction(out action))
			{
				cameraCtrl.StartNewAction(action);
			}

			if (scene.TryGetBallAction(out action))
			{
				BallActionExecutor.GetInstance().OnDeadBallScene();
				ballCtrl.StartNewAction(action);
			}

			if (scene.TryGetCardAction(out action))
			{
				cardCtrl.StartNewAction(action);
			}

			if (scene.TryGetFlagAction(out action))
			{
				flagCtrl.StartNewAction(action);
			}

			if (scene.TryGetBoardAction(out action))
			{
				boardCtrl.StartNewAction(action);
			}

			ActionLayerUtilsLuaBridge.OnOneDeadBallTimeSceneStarts();
		}



		/// <summary>
		/// Called from each DeadBallTimeCharacterCtrl's Awake with its GameObject name.
		/// </summary>
		public void RegisterDeadBallTimeCharacter(string characterName, DeadBallTimeCharacterCtrl ctrl, Animator anim)
		{
			int id = GameHub.GetPlayerIdByName(characterName);

			if (id >= 0 && id < DEAD_BALL_TIME_CHARACTER_COUNT)
			{
				characterCtrls[id] = ctrl;
				animators[id] = anim;
			}
		}

		public void OnDeadBallTimeActionsDone(int belongToScene)
		{
			// A stale report is dropped, as is one that arrives after a forced restore. For
			// example, while scene 3 runs, a late report from scene 2 does nothing.
			if (currentScene.sceneNO == belongToScene && isExecuting)
			{
				ActionLayerUtilsLuaBridge.OnOneDeadBallTimeSceneEnd();

				// When more scenes are queued, controllers are left as they are, and the next
				// scene takes them over without going back to the match.
				if (buffer.Count == 0)
				{
					RestoreNormalMatch();
				}

				isExecuting = false;
			}
		}

		private void RestoreNormalMatch()
		{
			// The scene camera is stopped whether or not the scene had a camera action.
			cameraCtrl.StopAction();
			normalCameraCtrl.SetIsTakenOver(false);

			if (currentScene.HasBallAction)
			{
				ballCtrl.StopAction();
			}

			if (currentScene.HasCardAction)
			{
				cardCtrl.StopAction();
			}

			if (currentScene.HasFlagAction)
			{
				flagCtrl.StopAction();
			}

			if (currentScene.HasBoardAction)
			{
				boardCtrl.StopAction();
			}

			// Used match players only stop their action; used ids that are not match players are
			// deactivated one frame later.
			for (int i = 0; i < DEAD_BALL_TIME_CHARACTER_COUNT; ++i)
			{
				if (includeCharacter.Contains(i))
				{
					if (GameHub.IsValidId(i))
					{
						characterCtrls[i].StopAction();
					}
					else
					{
						characterCtrls[i].DisableCharacter();
					}
				}
			}

			includeCharacter.Clear();

			OnDeadBallTimeEnd();
		}

		/// <summary>
		/// Forced end: the queue is cleared too so no waiting scene starts afterwards; nothing
		/// happens when no scene runs.
		/// </summary>
		private void TryRestoreNormalMatch()
		{
			if (isExecuting)
			{
				isExecuting = false;
				buffer.Clear();
				RestoreNormalMatch();
			}
		}

		[WrapAttribute]
		public void RestoreNormalMatchInSeconds(float time)
		{
			// A result of zero restores at once, a positive one restores after the delay, and a
			// negative one does nothing.
			int cmp = time.CmpF(0);
			if (cmp == 0)
			{
				TryRestoreNormalMatch();
			}
			else if (cmp > 0)
			{
				StartCoroutine(DelayRestoreNormalMatch(time));
			}
		}

		/// <summary>
		/// After the wait it restores only if a scene is still executing at that moment.
		/// </summary>
		IEnumerator DelayRestoreNormalMatch(float time)
		{
			yield return new WaitForSeconds(time);
			TryRestoreNormalMatch();
		}

		#endregion


		private void OnDeadBallTimeEnd()
		{
			ActionLayerUtilsLuaBridge.OnDeadBallTimeEnd();
		}

	}
}
