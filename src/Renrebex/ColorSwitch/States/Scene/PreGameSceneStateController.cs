using System;
using Bradalia.Raven;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.Model;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;
using UnityEngine;
using static Renrebex.Logic.TutorialSM.Enum;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// Before a level: the level is laid out on the board behind the pre-game, which shows its
    /// number, goals and stars and up to three boosters to equip. Play spends the equipped boosters,
    /// which go on the board, and starts the level once the play sequence ends; with SkipToGame set
    /// the level starts at once. A booster with none left opens its packs over the pre-game. Back or
    /// close returns to the map.
    /// </summary>
    public class PreGameSceneStateController
        : CommonGameSceneStateController<PrePostSceneStateUiController, SceneStatePersistentData>
    {
        [SerializeField]
        private RavenSequence PlaySequence;

        private GameDialogSceneStateData UiData;

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            var gameData = (GameData)userData;
            GameManager.StartGame(gameData);
            var stats = Manager<Main>.Instance.LevelManager.GetLevelStats(gameData.DisplayLevel);
            UiData = stats == null ? DialogData(0, 0) : DialogData(stats.AchievedStarCount, stats.HighScore);
            UiController.Refresh(UiData);
            UiController.SetPregameEnterSequence();
            base.OnStateEnter(previousStateType, userData);
            UiController.DoPreGameSetup();
            UiController.UpdateGoals(false);
            UiController.SetBoosterLockedState(gameData.DisplayLevel);
            ChangeDBGTab(true);

            if (Manager<SceneStateManager>.Instance.GetBoolParameter(SceneSM.Parameters.SkipToGame))
            {
                PlaySequence.e_OnEndDelegate = sequence => SkipToGame();
                PlaySequence.Play();
            }
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            switch (msgEvent.EventId)
            {
                case GameEvents.BoosterSelect:
                    ToggleBooster((BoosterData)msgEvent.ObjectData1);
                    return true;
                case (int)MsgEventMessages.EVENT_ON_CLOSE_BOOSTERS_DIALOG:
                    UiController.SetContentVisibility(true);
                    for (var i = 0; i < 3; i++)
                    {
                        var button = UiController.GetBoosterButtonAtIndex(i);
                        button.SetBoosterAmountLabel(button.BoosterData.IsBoosterUsed ? -1 : 0);
                    }
                    return true;
                case GameEvents.Play:
                    Manager<TutorialManager>.Instance.OnTutorialTrigger(TutorialTriggerTypeEnum.OnPlayPress, null);
                    UiController.PlayGameStartSfx();
                    PlaySequence.e_OnEndDelegate = sequence => PlayGame();
                    PlaySequence.Play();
                    return true;
                case (int)MsgEventMessages.EVENT_ON_BACK:
                case EventId.MsgCloseDialog:
                    ReturnToMap(new LevelTreeSceneStateControllerData { PreviousGameData = GameManager.GameData });
                    return true;
            }
            return base.OnMessageEvent(msgEvent);
        }

        /// <summary>
        /// An unlocked booster is equipped, or put back, while the player holds one; with none left,
        /// the pre-game makes way for its packs.
        /// </summary>
        private void ToggleBooster(BoosterData boosterData)
        {
            for (var i = 0; i < 3; i++)
            {
                var button = UiController.GetBoosterButtonAtIndex(i);
                if (button.BoosterData != boosterData)
                {
                    continue;
                }
                if (boosterData.IsBoosterUsed || boosterData.Amount > 0)
                {
                    UiController.SetBoosterUsed(i, !boosterData.IsBoosterUsed);
                    Manager<TutorialManager>.Instance.OnTutorialTrigger(TutorialTriggerTypeEnum.OnBoosterPress, boosterData);
                }
                else
                {
                    UiController.SetContentVisibility(false, false, () => Manager<SceneStateManager>.Instance.SetParameterIntTrigger(
                        (int)SceneStateMachineTriggerTypes.ShowDialogs, (int)DialogsStateMachine.States.BoostersDialog, button), true);
                }
            }
        }

        /// <summary>
        /// The equipped boosters are spent and go on the board, and the level starts.
        /// </summary>
        public void PlayGame()
        {
            foreach (var booster in UiData.BoosterData)
            {
                if (booster.IsBoosterUsed)
                {
                    Manager<Main>.Instance.BoosterManager.UsedBoostersWithId(true, 1, booster.Type);
                    GameManager.BoardLogic.BoardBoosterManager.AddEnabledGameBooster(booster.Type);
                }
            }
            SkipToGame();
        }

        public void SkipToGame()
        {
            Manager<SceneStateManager>.Instance.SetBoolParameter(SceneSM.Parameters.SkipToGame, false);
            GameManager.StartPlay();
        }
    }
}
