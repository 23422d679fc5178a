/*
 * Runs the menu screen as a scene state. On entry it sets the music to the map-select trigger.
 * Each pre-update tick it first checks for a ready user-state restore and then for a custom level.
 * It turns three message events into state-machine triggers and passes all other ids to the base
 * controller.
 */
using System;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.Gameplay.Audio;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.Utils;
using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene
{
    public class MenuSceneStateController: CommonSceneStateController<MenuSceneStateUiController,
        SceneStatePersistentData>
    {
        public string Tag { get { return GetType().Name; } }

        /// <summary>
        /// When non-null, each pre-update tick with no pending restore raises NextLevel with
        /// GameData built from it.
        /// </summary>
        private CSLevelData CustomLevel;

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            Manager<GameAudioManager>.Instance.MusicStateMachine.SetIntTriggerParameter((int) MusicStateEnum.Music,
                (int) StateTriggerEnum.MusicMapSelect, null);
            base.OnStateEnter(previousStateType, userData);
        }

        protected override void OnStateExit(Type nextStateType)
        {
            base.OnStateExit(nextStateType);
        }

        public override void OnPreUpdate(float deltaTime)
        {
            base.OnPreUpdate(deltaTime);
            // A restore is triggered only when no dialog is open and the helper returns data. Null
            // data falls through to the custom-level check.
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

            // This is the last step, so it needs no return.
            if (CustomLevel != null)
            {
                var customLevelGameData = new GameData(CustomLevel);
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int) GameSceneStateMachine.Game,
                    (int) GameStateTriggers.NextLevel, customLevelGameData);
            }
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            switch (msgEvent.EventId)
            {
                case GameEvents.SocialVotingRejected:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)MenuSceneStateMachine.Menu, (int)MenuStateTriggers.OpenSocialVotingReject, null);
                    return true;
                // Raw event id that starts a new game on the Game state machine.
                case 431807972:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)GameSceneStateMachine.Game, (int)GameStateTriggers.StartNewGame, null);
                    return true;
                // The same raw id that the level tree reports as unhandled opens settings here.
                case -129878317:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)GameSceneStateMachine.Game, (int)GameStateTriggers.OpenSettings, null);
                    return true;
            }

            return base.OnMessageEvent(msgEvent);
        }
    }
}
