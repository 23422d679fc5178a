/*
 * Entering records the win through the level manager and keeps the returned CompleteLevelInfo for
 * the map. It also clears the level in play and raises the tutorial's level-complete trigger. The
 * shown score climbs toward the real score on each pre-update. The Facebook panel is rebuilt on
 * enter and on every resume.
 */
using System;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;
using UnityEngine;
using static Renrebex.Logic.TutorialSM.Enum;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The won level's result: it is kept (high score, stars, the next level unlocked), and the
    /// post-game counts the score up and shows the stars, and the friends' leaderboard or the
    /// Facebook connect button with its coins. Continue returns to the map, which plays what the
    /// level changed; back asks first.
    /// </summary>
    public class GameWonSceneStateController
        : CommonGameSceneStateController<PrePostSceneStateUiController, SceneStatePersistentData>
    {
        private const float ScoreCountSeconds = 1f;

        private CompleteLevelInfo CompleteLevelInfo;
        private int Score;

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            Score = GameManager.ScoreManager.Score;
            var stars = GameManager.ScoreManager.Stars;
            // The returned info is kept only here, and LevelTreeData hands it on both through
            // Continue and through the back dialog.
            CompleteLevelInfo = Manager<Main>.Instance.LevelManager.CompleteLevel(GameManager.GameData, Score, stars, true);
            Manager<Main>.Instance.UserStateRestoreHelper.ClearLevelInPlay();
            Manager<TutorialManager>.Instance.OnTutorialTrigger(TutorialTriggerTypeEnum.OnLevelComplete, GameManager.GameData);
            UiController.Refresh(DialogData(stars, Score));
            UiController.SetWinEnterSequence();
            UiController.SetWinSequenceScore();
            // Base enter runs after the win sequence and score are set. The won setup, the goals
            // and the sting follow it.
            base.OnStateEnter(previousStateType, userData);
            UiController.DoGameWonSetup();
            UiController.UpdateGoals(true);
            UiController.PlayGameWonSting();
            // One star sound is tried for each earned star, with indexes from 0 up to stars minus
            // one.
            for (var star = 0; star < stars; star++)
            {
                UiController.TryToPlayStarReachedSfx(star);
            }
            ShowFacebookPanel();
        }

        public override void OnResume()
        {
            base.OnResume();
            ShowFacebookPanel();
        }

        private void ShowFacebookPanel()
        {
            var main = Manager<Main>.Instance;
            var socialHelper = main.SocialNetwork.SocialHelper;
            // The panel shows only where the social helper is available. The connect button and
            // the leaderboard exclude each other on LoggedIn.
            UiController.SetVisibilityForFacebookPanel(socialHelper.Available);
            UiController.SetVisibilityForFbButton(!socialHelper.LoggedIn);
            UiController.SetVisibilityForLeaderboard(socialHelper.LoggedIn);
            UiController.SetVisibilityForInviteFriends(socialHelper.LoggedIn);
            // The login reward amount shows only while that reward has not yet been given.
            var rewarded = main.CurrencyManager.CurrencyState.FacebookLoginRewarded;
            UiController.SetGoldLabelVisibility(!rewarded);
            if (!rewarded)
            {
                UiController.SetGoldLabelText(main.FacebookHelper.LoginRewardAmount);
            }
            if (socialHelper.LoggedIn)
            {
                UiController.SetVisibilityForFacebookLoadingSpinner(true);
                // The spinner stays until the callback fills in the friends, and each resume
                // starts another load.
                main.FacebookHelper.LoadLeaderboard(GameManager.GameData, Score, friends =>
                {
                    UiController.SetVisibilityForFacebookLoadingSpinner(false);
                    UiController.SetLeaderboardFriends(friends);
                });
            }
        }

        public override void OnPreUpdate(float deltaTime)
        {
            base.OnPreUpdate(deltaTime);
            if (UiController.SetScoreText < Score)
            {
                // The score rises by Score × deltaTime / ScoreCountSeconds each frame, at least 1
                // and capped at Score. A score of 3000 at 0.02 s per frame rises 60 a frame and
                // reaches 3000 in about one second. A score of 10 gives 0.2, which truncates to 0,
                // so it rises 1 a frame.
                UiController.SetScoreText = Mathf.Min(Score, UiController.SetScoreText + Mathf.Max(1, (int)(Score * deltaTime / ScoreCountSeconds)));
            }
        }

        /// <summary>
        /// Built fresh on each read, it is always marked as played and carries the stored
        /// CompleteLevelInfo.
        /// </summary>
        private LevelTreeSceneStateControllerData LevelTreeData
        {
            get
            {
                return new LevelTreeSceneStateControllerData
                {
                    CompleteLevelInfo = CompleteLevelInfo, PreviousGameData = GameManager.GameData, CurrentLevelPlayed = true
                };
            }
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            switch (msgEvent.EventId)
            {
                // The tutorial hears the press before the map opens.
                case GameEvents.Continue:
                    Manager<TutorialManager>.Instance.OnTutorialTrigger(TutorialTriggerTypeEnum.OnContinuePress, null);
                    ReturnToMap(LevelTreeData);
                    return true;
                case EventId.MsgFacebookDialogGetLoggedIn:
                    // Facebook connect and invite both open as dialogs over this state.
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.FacebookConnect);
                    return true;
                case GameEvents.InviteFriends:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.InviteFriends);
                    return true;
                // Back does not leave directly: the continue-to-play dialog receives the map data
                // to use for the return.
                case (int)MsgEventMessages.EVENT_ON_BACK:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.ContinueToPlay,
                        new ContinueToPlayDialogStateData { LevelTreeStateData = LevelTreeData });
                    return true;
            }
            return base.OnMessageEvent(msgEvent);
        }
    }
}
