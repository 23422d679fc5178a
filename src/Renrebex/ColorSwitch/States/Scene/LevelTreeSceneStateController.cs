/*
 * Drives the level-tree screen as a scene state. On entry it hides the game scene, subscribes to
 * video-reward and event-bus notifications, seeds UiController.Data and may queue login and invite
 * dialogs. On exit it undoes those subscriptions and sends a SwitchBack trigger to the menu
 * machine. Each pre-update tick walks a priority chain of pending work (state restore, update
 * banner, custom level, auto news, push prompt) and stops at the first step that returns. UI taps
 * arrive as message events and become triggers on the scene state machines, with lives or network
 * availability checked first where the action needs them.
 */
using System;
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.Gameplay.Audio;
using Renrebex.ColorSwitch.Messaging;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.ColorSwitch.UI.LevelTree;
using Renrebex.ColorSwitch.Utils;
using Renrebex.Common;
using Renrebex.Logic;
using static Renrebex.Logic.TutorialSM.Enum;
using Renrebex.Promo.News.Manual;
using Renrebex.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene
{
    public class LevelTreeSceneStateController
        : CommonSceneStateController<LevelTreeSceneStateUiController, SceneStatePersistentData>
    {
        public string Tag { get { return GetType().Name; } }

        /// <summary>
        /// When non-null, OnPreUpdate builds GameData from it and raises NextLevel on every tick
        /// while it stays set. It outranks auto news and the push prompt but not a pending restore.
        /// </summary>
        private CSLevelData CustomLevel;
        /// <summary>
        /// Set when the auto-news popup is triggered and cleared in OnResume. While it is set,
        /// OnPreUpdate returns before the level-up check and the push prompt, so those never stack
        /// on the news popup.
        /// </summary>
        private bool NewsOpening;

        /// <summary>
        /// Its world position is projected through UiCamera into viewport coordinates when the menu
        /// opens.
        /// </summary>
        [SerializeField] private GameObject MenuButton;
        [SerializeField] private Camera UiCamera;

        #region SceneStateController

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            // The game scene and the restart tutorial trigger are touched only when a GameManager
            // exists. Entering the tree turns the game scene off.
            if (GameManager.Instance != null)
            {
                GameManager.Instance.ToggleGameScene(false);

                Manager<TutorialManager>.Instance.OnTutorialTrigger(TutorialTriggerTypeEnum.OnLevelRestart, null);
            }

            // Paired with the -= in OnStateExit. Without that removal, OnVideoWatched would keep
            // raising WatchVideo after this state is left.
            Manager<Main>.Instance.VideoRewardManager.OnVideoClipCompletionAction += OnVideoWatched;
            CheckAndSetTestMode();

            // Anything that is not LevelTreeSceneStateControllerData, including null, gets a fresh
            // default object. UiController.Data is therefore never null after entry.
            var levelTreeData = userData as LevelTreeSceneStateControllerData;
            if (levelTreeData != null)
            {
                UiController.Data = levelTreeData;
            }
            else
            {
                UiController.Data = new LevelTreeSceneStateControllerData();
            }

            Manager<GameAudioManager>.Instance.MusicStateMachine.SetIntTriggerParameter((int) MusicStateEnum.Music,
                (int) StateTriggerEnum.MusicMapSelect, null);

            // All three event-bus listeners added here are removed in OnStateExit. The handlers
            // write to UiController.
            Manager<Main>.Instance.EventBus.AddListener(EventIds.NotificationSocialUsersReloaded,
                OnSocialUsersReloaded);
            Manager<Main>.Instance.EventBus.AddListener(EventIds.OnGridIapRefresh, OnGridIapRefresh);

            Manager<Main>.Instance.EventBus.AddListener(EventIds.OnMessagesReceived, ReceivedMessages);
            // Visibility comes from social availability. The count is read at once from the
            // messages already held, so the badge is right before the next OnMessagesReceived
            // event.
            RefreshMessagesUi();
            ReceivedMessages(Manager<Main>.Instance.MessagingManager.Messages);

            // Both the login and the invite dialog can be requested on the same entry, because
            // each check raises its own trigger independently.
            if (Manager<Main>.Instance.FacebookLoginPopupManager.CanOpenFbLoginDialog())
            {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                    (int) MenuSceneStateMachine.Menu,
                    (int) MenuStateTriggers.OpenLoginDialog, null);
            }
            
            if (Manager<Main>.Instance.FacebookLoginPopupManager.CanOpenFbInviteDialog())
            {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                    (int) MenuSceneStateMachine.Menu,
                    (int) MenuStateTriggers.OpenInviteDialog, null);
            }
            
            // Set only after both checks have run, so those checks see the value from before this
            // entry.
            Manager<Main>.Instance.FacebookLoginPopupManager.LoginAttemptDoneThisSession = true;

            if (!Manager<Main>.Instance.SocialNetwork.SocialHelper.LoggedIn)
            {
                // The wobble stops when the message button is tapped (see the MessageButton case).
                UiController.WobbleMessageButton(true);
            }

            // The base runs last, after UiController.Data has been assigned.
            base.OnStateEnter(previousStateType, userData);
        }

        protected override void OnStateExit(Type nextStateType)
        {
            if (GameManager.Instance != null)
            {
                // The game scene is re-enabled only when heading into PreGameSceneStateController.
                // Any other destination leaves it off, as OnStateEnter set it.
                if (nextStateType == typeof(PreGameSceneStateController))
                {
                    GameManager.Instance.ToggleGameScene(true);
                }
            }

            // The base exit runs before the unsubscribes, the texture unload and the SwitchBack
            // trigger.
            base.OnStateExit(nextStateType);

            Manager<Main>.Instance.VideoRewardManager.OnVideoClipCompletionAction -= OnVideoWatched;
            Manager<Main>.Instance.EventBus.RemoveListener(EventIds.NotificationSocialUsersReloaded,
                OnSocialUsersReloaded);
            Manager<Main>.Instance.EventBus.RemoveListener(EventIds.OnGridIapRefresh, OnGridIapRefresh);


            Manager<Main>.Instance.EventBus.RemoveListener(EventIds.OnMessagesReceived, ReceivedMessages);
            WebImageManager.UnloadTextures();

            Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)MenuSceneStateMachine.Menu,
                (int)MenuStateTriggers.SwitchBack, null);
        }

        public override void OnResume()
        {
            base.OnResume();
            // A resume ends the news popup's block on the later steps of OnPreUpdate.
            NewsOpening = false;
        }

        public override void OnPreUpdate(float deltaTime)
        {
            base.OnPreUpdate(deltaTime);
            var activeState = Manager<SceneStateManager>.Instance.GetActiveStateBehaviour((int)SceneStateLayer.Game);

            // While the restore dialog is the active Game-layer state, nothing else is queued, so
            // the restore flow is not interrupted.
            if (activeState is RestoreStateDialogStateController)
            {
                return;
            }

            // A restore is attempted only when no dialog is open. If the helper returns null data,
            // the chain falls through to the next checks.
            if (Manager<Main>.Instance.UserStateRestoreHelper.IsRestoreReady && !SceneStateUtils.IsAnyDialogOpen)
            {
                RestoreDialogStateData restoreData = Manager<Main>.Instance.UserStateRestoreHelper
                    .GetRestoreDialogStateData();
                if (restoreData != null)
                {
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int) MenuSceneStateMachine.Menu,
                        (int) GameStateTriggers.RestoreState, restoreData);
                    return;
                }
            }

            // No return here, so the later checks in the chain still run on the same tick.
            if (CanOpenDialogManager.CanOpenUpdateBanner())
            {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                    (int) GameDialogsSceneStateMachine.GameDialogs,
                    (int) GameDialogsStateTriggers.OpenUpdateDialog, null);
            }

            if (CustomLevel != null)
            {
                var customLevelGameData = new GameData(CustomLevel);
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int) GameSceneStateMachine.Game,
                    (int) GameStateTriggers.NextLevel, customLevelGameData);
                return;
            }

            // Auto mode, unlike the Manual mode used by the News tap. NewsOpening then keeps the
            // push prompt away until OnResume.
            if (Manager<Main>.Instance.AutoNewsManager.CanOpenAutoNews())
            {
                var newsData = new NewsPopUpData(NewsPopUpMode.Auto, ManualNewsPlacementType.DEFAULT);
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                    (int) GameDialogsSceneStateMachine.GameDialogs,
                    (int) GameDialogsStateTriggers.OpenNewsPopUp, newsData);
                NewsOpening = true;
                return;
            }

            if (NewsOpening)
            {
                return;
            }

            // A pending level-up or world-up from the completed level suppresses the
            // push-subscribe prompt on this tick. Each null check guards the next member access.
            if (UiController.Data != null
                && UiController.Data.CompleteLevelInfo != null
                && (UiController.Data.CompleteLevelInfo.LevelUp || UiController.Data.CompleteLevelInfo.WorldUp))
            {
                return;
            }

            // Either way this is the last step, so the result only tells whether the dialog
            // opened.
            if (Manager<Main>.Instance.PushManager.TryToOpenSubscribeToPushDialog())
            {
                return;
            }
        }

        /// <summary>
        /// Returns true when the event is consumed here. Ids not matched fall through to the base
        /// controller.
        /// </summary>
        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            switch (msgEvent.EventId)
            {
                case GameEvents.LevelSelect:
                    // With no lives left, the tap opens the life-purchase dialog instead of
                    // starting the level.
                    if (Manager<Main>.Instance.MainGameLogic.HasLives)
                    {
                        LevelManager levelManager = Manager<Main>.Instance.LevelManager;
                        // The test variant is reset to default before the level is looked up.
                        levelManager.SetDefaultTestVariant();

                        // This cast throws if ObjectData1 is not a LevelButtonData.
                        var levelButtonData = (LevelButtonData) msgEvent.ObjectData1;
                        CSLevelData level = levelManager.Level(levelButtonData.WorldIndex, levelButtonData.StageIndex,
                            levelButtonData.LevelIndex);
                        Manager<TutorialManager>.Instance.OnTutorialTrigger(TutorialTriggerTypeEnum.OnLevelClicked,
                            level);
                        BackgroundTextureType backgroundTextureType =
                            levelManager.GetLevelBackground(levelButtonData.WorldIndex);
                        // For example, a button with WorldIndex 2, StageIndex 0 and LevelIndex 5
                        // loads Level(2,0,5) and world 2's background. Those three indices plus
                        // DisplayLevel go into the GameData carried by NextLevel.
                        var gameData = new GameData(level, levelButtonData.WorldIndex, levelButtonData.StageIndex,
                            levelButtonData.LevelIndex,
                            levelButtonData.DisplayLevel, backgroundTextureType);
                        Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                            (int) GameSceneStateMachine.Game,
                            (int) GameStateTriggers.NextLevel, gameData);
                    }
                    else
                    {
                        TryToShowLifePurchaseData();
                    }

                    return true;

                case GameEvents.IapPopUpOpen:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                        (int)IapDialogSceneStateMachine.IapDialog,
                        (int)IapDialogStateTriggers.Open,
                        new IapDialogStateController.IapDialogData(null, null));
                    return true;

                case GameEvents.FreeCoins:
                    // The helper returns false when offline, after queuing the no-connection
                    // dialog, so the tap ends there.
                    if (!OpenNoConnectionDialogIfNeeded())
                    {
                        return true;
                    }
                    
                    // A finished roulette timer opens the roulette. Otherwise the WatchVideo
                    // trigger is raised. The button-click event is logged in both online branches.
                    if (Manager<Main>.Instance.VideoRewardManager.IsRouletteTimerFinished)
                    {
                        Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                            (int) GameDialogsSceneStateMachine.GameDialogs,
                            (int) GameDialogsStateTriggers.OpenRoulette, null);
                    }
                    else
                    {
                        Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                            (int) GameSceneStateMachine.Game,
                            (int) GameStateTriggers.WatchVideo, null);
                    }
                    
                    Manager<Main>.Instance.VideoOffersBqEventHelper.CreateButtonClickEvent(WatchVideoSceneType.LevelTree);
                    return true;

                case GameEvents.FreeLive:
                    TryToShowLifePurchaseData();
                    return true;

                case GameEvents.MessageButton:
                    UiController.WobbleMessageButton(false);
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int) GameSceneStateMachine.Game,
                        (int) GameStateTriggers.OpenMessageScene, null);
                    return true;

                case GameEvents.MenuButton:
                    // The viewport point of MenuButton is handed to the menu dialog together with
                    // a false flag.
                    var menuData = new MenuDialogStateData(false, UiCamera.WorldToViewportPoint(MenuButton.transform.position));
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)MenuSceneStateMachine.Menu,
                        (int)MenuStateTriggers.Open, menuData);
                    return true;

                case GameEvents.News:
                    if (!OpenNoConnectionDialogIfNeeded())
                    {
                        return true;
                    }
                    
                    var newsData = new NewsPopUpData(NewsPopUpMode.Manual, ManualNewsPlacementType.DEFAULT);
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                        (int)GameDialogsSceneStateMachine.GameDialogs,
                        (int)GameDialogsStateTriggers.OpenNewsPopUp, newsData);
                    return true;

                case GameEvents.Gdpr:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                        (int)MenuSceneStateMachine.Menu, 
                        (int)GameDialogsStateTriggers.OpenGdpr, null);
                    return true;

                case GameEvents.Angela:
                    Manager<TutorialManager>.Instance.OnTutorialTrigger(TutorialTriggerTypeEnum.OnAngelaBackgroundClicked, null);
                    return true;

                // Raw event id. Taps are swallowed while the voting animation plays. In voting
                // mode, IntData0 becomes the new vote and the animation flag is set. Otherwise
                // voting mode is switched on.
                case -146129961:
                    if (UiController.VotingAnimationPlaying)
                    {
                        return true;
                    }

                    if (UiController.IsVoting)
                    {
                        UiController.OnVoteChanged(msgEvent.IntData0);
                        UiController.VotingAnimationPlaying = true;
                        return true;    
                    }
                    
                    UiController.ToggleVoting(true);
                    return true;

                case GameEvents.SocialVotingRejected:
                    // Mirrors the case above: while animating it does nothing, in voting mode it
                    // resets to the default vote, and otherwise it opens the rejection dialog on
                    // the menu machine.
                    if (UiController.VotingAnimationPlaying)
                    {
                        return true;
                    }

                    if (UiController.IsVoting)
                    {
                        UiController.SetDefaultVote();
                        UiController.VotingAnimationPlaying = true;
                        return true;
                    }

                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)MenuSceneStateMachine.Menu, 
                        (int) MenuStateTriggers.OpenSocialVotingReject, null);
                    return true;
                    
                case GameEvents.LevelForward:
                    UiController.Next();
                    return true;

                case GameEvents.LevelBack:
                    UiController.Previous();
                    return true;

                // Raw event id that sends SwitchBack on the Game state machine.
                case -252702037:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int) GameSceneStateMachine.Game,
                        (int) GameStateTriggers.SwitchBack, null);
                    return true;

                // Reported as not handled, and the base controller is not consulted for this id.
                case -129878317:
                    return false;

                // Consumed with no action, so the base controller never sees this id.
                case 97232849:
                    return true;
            }

            return base.OnMessageEvent(msgEvent);
        }

        #endregion

        /// <summary>
        /// With unlimited lives active, nothing is shown. Otherwise the dialog gets the current
        /// lives, the purchase options and this controller's type.
        /// </summary>
        private void TryToShowLifePurchaseData()
        {
            if (!Manager<Main>.Instance.MainGameLogic.IsUnlimitedLivesActivated)
            {
                var lifeData = new LifePurchaseDialogStateData(Manager<Main>.Instance.MainGameLogic.Lives, true, Manager<Main>.Instance.MainGameLogic.LifePurchaseOptions, GetType());
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)MenuSceneStateMachine.Menu,
                        (int)GameDialogsStateTriggers.Life, lifeData);
            }
        }

        /// <summary>
        /// Returns true when the network is available. When it is not, it first queues the
        /// no-internet notification, passing this controller, and returns false so callers stop.
        /// </summary>
        private bool OpenNoConnectionDialogIfNeeded()
        {
            bool hasInternetConnection = AppPlugin.IsNetworkAvailable;
            if (!hasInternetConnection)
            {
                var noInternetData = new NotificationDialogStateData(
                NotificationDialogStateData.NotificationDialogType.NoInternetConnection, this);
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)NotificationDialogSceneStateMachine.NotificationDialog,
                    (int)GameDialogsStateTriggers.OpenNotificationDialog, noInternetData);
            }
            return hasInternetConnection;
        }

        /// <summary>
        /// Runs on video-clip completion while subscribed. It logs the completion for the level
        /// tree and raises WatchVideo on the Game machine.
        /// </summary>
        private void OnVideoWatched()
        {
            Manager<Main>.Instance.VideoOffersBqEventHelper.CreateCompleteEvent(WatchVideoSceneType.LevelTree, null);
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int) GameSceneStateMachine.Game,
                (int) GameStateTriggers.WatchVideo, null);
        }

        private void OnSocialUsersReloaded(object data)
        {
            UiController.OnSocialUsersReload();
        }

        private void ReceivedMessages(object receivedMessages)
        {
            // A null or non-IList payload gives a count of 0 through the as-cast and ?? fallback.
            var messagesList = receivedMessages as IList<CsMessage>;
            UiController.SetMessagesCount(messagesList?.Count ?? 0);
        }

        private void OnGridIapRefresh(object eventData)
        {
            // A grid IAP refresh only recomputes messages visibility from social availability.
            RefreshMessagesUi();
        }

        private void RefreshMessagesUi()
        {
            bool socialAvailable = Manager<Main>.Instance.SocialNetwork.SocialHelper.Available;

            UiController.SetMessagesVisibility(socialAvailable);
        }

        private void CheckAndSetTestMode()
        {
        }
    }
}
