/*
 * Runs the board-play scene state. On entry it ends the game at once if the goals already report
 * game over. Otherwise it hooks touch input and power-up usage, switches the music to gameplay,
 * and starts hinting. Each pre-update advances play time and hints and can open a restore dialog.
 * Exit removes the same hooks, clears any active power-up and hides dialogs. Messages resolve the
 * back press in priority order and handle power-up clicks, either toggling a power-up or opening a
 * purchase dialog. A completed purchase re-posts the click so the bought booster is selected.
 */
using System;
using Renrebex.ColorSwitch.Analytics;
using Renrebex.ColorSwitch.ConfigDef;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.Gameplay.Audio;
using Renrebex.ColorSwitch.Model;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.ColorSwitch.UI;
using Renrebex.ColorSwitch.UI.Controller.Boosters;
using Renrebex.ColorSwitch.Utils;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;
using static Renrebex.Logic.TutorialSM.Enum;
using Renrebex.Ui;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Renrebex.ColorSwitch.States.Scene {
	public class GamePlaySceneStateController :
		CommonGameSceneStateController<NoGameSceneStateUiController, SceneStatePersistentData> {
		[SerializeField]
		Camera GameCamera = null;

		[SerializeField]
		PowerBarUiController PowerBarUiController = null;

		/// <summary>
		/// Set to false on the first entry, so the UI refresh and the shine sequences run only once
		/// for each instance.
		/// </summary>
		bool IsFirstEnter = true;

		bool IsPowerUpInfoOpened => GameManager.Instance.PowerUpManager.IsPowerUpInfoOpened;
		bool IsPowerBarInfoOpened => PowerBarUiController.IsInfoPopupOpen;

		/// <summary>
		/// Booster whose purchase dialog was opened, kept with its amount at that moment, so that
		/// SelectPowerupAfterPurchaseIfNeeded can tell whether the amount rose.
		/// </summary>
		BoosterData BoosterDataPendingForPurchase;

		int PreviousBoosterAmount;

		protected override void OnStateEnter(Type previousStateType, object userData) {
			base.OnStateEnter(previousStateType, userData);

			// OnPreUpdate and the touch handlers return early while this flag is true, so it is
			// cleared on every entry.
			GameManager.PlaceAnimationInProgress = false;

			// Returns before any subscription when the game is already over. OnStateExit still
			// runs its unsubscriptions, which remove nothing in that case.
			if (GameManager.BoardLogic.GoalManager.IsGameOver) {
				if (GameManager.BoardLogic.GoalManager.AreAllGoalsAchieved) {
					GameManager.TriggerGameWin();
				}
				else {
					GameManager.TriggerEndGame();
				}

				return;
			}

			UiController.SetPowerupsInteractable(true);

			// These subscriptions are matched one for one by the removals in OnStateExit.
			Manager<Main>.Instance.UiManager.TouchUiMapper.OnTouchUp += OnTouchUp;
			Manager<Main>.Instance.UiManager.TouchUiMapper.OnTouchDown += OnTouchDown;
			Manager<Main>.Instance.UiManager.TouchUiMapper.OnTouchDrag += OnTouchDrag;
			GameManager.PowerUpManager.OnPowerUpUpdateEventHandler += PowerUpUsed;

			Manager<GameAudioManager>.Instance.MusicStateMachine.SetIntTriggerParameter(
				(int)MusicStateEnum.Music,
				(int)StateTriggerEnum.MusicGameplay);

			if (IsFirstEnter) {
				OnFirstEnter();
			}

			// Resets the power-up buttons only when the activated power-up is the default value,
			// so an active selection survives re-entry.
			if (GameManager.PowerUpManager.GetActivatedPowerUp() == default) {
				ResetPowerUpInteractivity();
			}

			GameManager.StartHinting();
			
			GameUiController.Instance.TopPanelController.ShowAngela();
		}

		void OnFirstEnter() {
			IsFirstEnter = false;

			UiController.Refresh(Manager<Main>.Instance.BoosterManager.Boosters, GameManager.GameData.DisplayLevel);

			GameManager.Board.PlayUndertileShineSequence();
			GameManager.Board.PlayGlassShineSequence();
			GameManager.Board.PlayGoalsUIWobbleSequence();
		}

		public override void OnResume() {
			base.OnResume();
			// GamePlaySceneStateController can be resumed on back button, need to play shine sequence to avoid
			// black board bckg
			GameManager.Board.PlayUndertileShineSequence();
		}

		public override void OnPreUpdate(float deltaTime) {
			// During a placement animation nothing runs, not even the base pre-update, so play
			// time and hints pause.
			if (GameManager.PlaceAnimationInProgress) {
				return;
			}

			base.OnPreUpdate(deltaTime);

			GameManager.UpdateGameplayTime();
			GameManager.HintManager.HintUpdate();

			// The restore dialog is only raised while no other dialog is open; a null restore
			// payload shows nothing.
			if (Manager<Main>.Instance.UserStateRestoreHelper.IsRestoreReady && !SceneStateUtils.IsAnyDialogOpen) {
				RestoreDialogStateData restoreDialogStateData =
					Manager<Main>.Instance.UserStateRestoreHelper.GetRestoreDialogStateData();
				if (restoreDialogStateData != null) {
					SceneStateManager.Instance.SetParameterIntTrigger(
						(int)SceneStateMachineTriggerTypes.ShowDialogs,
						(int)DialogsStateMachine.States.RestoreDialog, restoreDialogStateData);
				}
			}
		}

		protected override void OnStateExit(Type nextStateType) {
			base.OnStateExit(nextStateType);

			// Passes true only when the next state is the lost screen or the level tree.
			GameManager.StopHinting(nextStateType == typeof(GameLostSceneStateController) ||
			                        nextStateType == typeof(LevelTreeSceneStateController));

			Manager<Main>.Instance.UiManager.TouchUiMapper.OnTouchUp -= OnTouchUp;
			Manager<Main>.Instance.UiManager.TouchUiMapper.OnTouchDown -= OnTouchDown;
			Manager<Main>.Instance.UiManager.TouchUiMapper.OnTouchDrag -= OnTouchDrag;
			GameManager.PowerUpManager.OnPowerUpUpdateEventHandler -= PowerUpUsed;
			// Clears the selected power-up so it is not still active when the state is entered
			// again.
			GameManager.PowerUpManager.SetActivatedPowerUp(PowerUpType.None);

			if (nextStateType == typeof(LevelTreeSceneStateController)) {
				ChangeDBGTab(false);
			}

			SceneStateManager.Instance.SetParameterIntTrigger((int)SceneStateMachineTriggerTypes.ShowDialogs,
				(int)DialogsStateMachine.States.InvisibleState);
		}

		public override bool OnMessageEvent(MessageEvent msgEvent) {
			switch (msgEvent.EventId) {
				case (int)MsgEventMessages.EVENT_ON_BACK: {
					// Back is resolved in priority order. If this flag is set, the press goes to
					// the base handler. Otherwise the press closes the power bar popup, or
					// deactivates an active power-up, or stops the good-chance hint. Only when
					// none of these apply does it fall through to the base handler.
					if (GameManager.PowerUpManager.OnBackPressShowExitDialogOverPowerupPopup) {
						break;
					}

					if (PowerBarUiController.IsInfoPopupOpen) {
						PowerBarUiController.TogglePopup();

						return true;
					}

					if (GameManager.PowerUpManager.GetActivatedPowerUp() != default) {
						DeactivateCurrentlyActivePowerup();

						return true;
					}

					if (GameManager.HintManager.IsGoodChancePopupOpen) {
						GameManager.StopHinting(false);

						return true;
					}

					break;
				}
				case (int)MsgEventMessages.EVENT_ON_CLOSE_BOOSTERS_DIALOG:
					// Returns true even when no purchase happened, so the base handler never sees
					// this message.
					SelectPowerupAfterPurchaseIfNeeded();

					return true;
				case (int)GameMessages.EVENT_ON_CLOSE_POWER_UP_INFO:
					GameManager.PowerUpManager.SetActivatedPowerUp(PowerUpType.None);

					return true;
				case (int)SystemSpritesAnimationsMessages.EVENT_ON_BACKGROUND_CLICKED:
					Manager<TutorialManager>.Instance.OnTutorialTrigger(
						TutorialTriggerTypeEnum.OnAngelaBackgroundClicked, msgEvent);
					return true;
				case (int)MenuBarMessages.EVENT_ON_POWER_UP_LOCK_CLICKED: {
					// Clicks are ignored while the power bar info popup is open.
					if (IsPowerBarInfoOpened) {
						return true;
					}

					BoosterData boosterData = (BoosterData)msgEvent.ObjectData1;
					PowerUpType powerUpType = Manager<Main>.Instance.BoosterManager.BoosterTypeToPowerUpType[boosterData.Type];

					// When the user owns this booster, the click activates its power-up if none is
					// active. If one is already active, the click deactivates it instead of
					// switching. The tutorial is notified in both cases.
					if (Manager<Main>.Instance.BoosterManager.HasAnyBoostersWithId(boosterData.Type)) {
						if (GameManager.PowerUpManager.GetActivatedPowerUp() == default) {
							GameManager.PowerUpManager.OnPowerUpClickedEventHandler?.Invoke(powerUpType);
						}
						else {
							DeactivateCurrentlyActivePowerup();
						}

						Manager<TutorialManager>.Instance.OnTutorialTrigger(
							TutorialTriggerTypeEnum.OnPowerupClicked, powerUpType);
					}
					else {
						// With no boosters owned, the purchase dialog opens for this booster's
						// controller, and the booster and its current amount are recorded.
						BoosterController powerupController =
							UiController.GetPowerupControllerWithBoosterData(boosterData);

						ShowBoosterPurchaseDialog(powerupController);

						BoosterDataPendingForPurchase = boosterData;
						PreviousBoosterAmount = boosterData.Amount;
					}

					return true;
				}
				case (int)MenuBarMessages.EVENT_ON_INFO_CLICKED: {
					// The power bar popup toggles only when no power-up info and no dialog is
					// open.
					if (IsPowerUpInfoOpened) {
						return true;
					}

					if (SceneStateUtils.IsAnyDialogOpen) {
						return true;
					}

					Manager<TutorialManager>.Instance.OnTutorialTrigger(TutorialTriggerTypeEnum.OnPowerbarClicked, null);

					PowerBarUiController.TogglePopup();

					return true;
				}
				case (int)GameMessages.EVENT_ON_HINT: {
					GameManager.StopHinting(false);

					return true;
				}
			}

			return base.OnMessageEvent(msgEvent);
		}

		void DeactivateCurrentlyActivePowerup() {
			// Sending None through the click handler is how a power-up is turned off.
			GameManager.PowerUpManager.OnPowerUpClickedEventHandler?.Invoke(PowerUpType.None);
		}

		void SelectPowerupAfterPurchaseIfNeeded() {
			// For example, an amount of 0 when the dialog opened and 3 afterwards re-posts the
			// lock click with the booster as its object data. The lock-click case then takes the
			// owned branch and activates the power-up. If the amount did not rise, the pending
			// booster stays recorded.
			if (BoosterDataPendingForPurchase != null && PreviousBoosterAmount < BoosterDataPendingForPurchase.Amount) {
				Manager<MessageEventManager>.Instance.Post((int)MenuBarMessages.EVENT_ON_POWER_UP_LOCK_CLICKED, 0, 0,
					0f, 0f, null, BoosterDataPendingForPurchase);

				PreviousBoosterAmount = BoosterDataPendingForPurchase.Amount;
				BoosterDataPendingForPurchase = null;
			}
		}

		int GetIndexForBoosterData(BoosterData boosterData) {
			// Linear search with ==; returns -1 when the booster is not in the list.
			for (int i = 0; i < Manager<Main>.Instance.BoosterManager.Boosters.Count; i++) {
				if (Manager<Main>.Instance.BoosterManager.Boosters[i] == boosterData) {
					return i;
				}
			}

			return -1;
		}

		public void OnTouchUp(PointerEventData eventData) {
			if (GameManager.Instance.PlaceAnimationInProgress) {
				return;
			}

			// Touch-up reaches the board only when a ray from the game camera hits a collider; on
			// a hit, an open power bar popup is closed first. Touch-down and drag are forwarded
			// without this check.
			Ray ray = GameCamera.ScreenPointToRay(eventData.position);
			bool hit = Physics.Raycast(ray, out _);

			if (!hit) {
				return;
			}

			if (PowerBarUiController.IsInfoPopupOpen) {
				PowerBarUiController.TogglePopup();
			}

			GameManager.Board.OnTouchUp(eventData);
		}

		public void OnTouchDown(PointerEventData eventData) {
			if (GameManager.Instance.PlaceAnimationInProgress) {
				return;
			}

			GameManager.Board.OnTouchDown(eventData);
		}

		public void OnTouchDrag(PointerEventData eventData) {
			if (GameManager.Instance.PlaceAnimationInProgress) {
				return;
			}

			GameManager.Board.OnTouchDrag(eventData);
		}

		void ShowBoosterPurchaseDialog(object data) {
			SceneStateManager.Instance.SetParameterIntTrigger(
				(int)SceneStateMachineTriggerTypes.ShowDialogs,
				(int)DialogsStateMachine.States.BoostersDialog, data);
		}

		void PowerUpUsed(PowerUpType powerUpType, int usageLeft) {
			// Maps the power-up back to its booster type and deducts one booster each time the
			// usage event fires.
			BoosterType boosterType = Manager<Main>.Instance.BoosterManager.PowerUpTypeToBoosterType[powerUpType];

			Manager<Main>.Instance.BoosterManager.UsedBoostersWithId(false, 1, boosterType);

			ResetPowerUpInteractivity();
			UiController.SfxPowerUpUsed(powerUpType);
		}

		void ResetPowerUpInteractivity() {
			UiController.TogglePowerUpActive(-1);
		}

		public override void DoScreenChangeAnalytics(
			Renrebex.Logic.SceneStateMachineInternal.SceneStateMachineState prevState, TimeSpan prevStateDuration,
			string triggerName) {
			// Filter all unwanted scene state changes from animations and rewards
			if (prevState.SceneStateBehaviour is AnimatingSceneStateController ||
			    prevState.SceneStateBehaviour is MoveRewardSceneStateController) {
				return;
			}

			base.DoScreenChangeAnalytics(prevState, prevStateDuration, triggerName);
		}
	}
}
