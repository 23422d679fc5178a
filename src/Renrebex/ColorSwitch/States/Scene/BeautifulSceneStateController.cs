/*
 * A callback on the UI controller catches the end of the celebration, and each pre-update checks
 * that flag together with the board. Leaving the state clears the top panel's resolving-moves flag
 * and redraws the panels.
 */
using System;
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The won level's bonus pieces burst under the celebration; when both are over, the level's
    /// result shows.
    /// </summary>
    public class BeautifulSceneStateController
        : CommonGameSceneStateController<BeautifulSceneStateUiController, SceneStatePersistentData>
    {
        private bool Celebrated;

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            Celebrated = false;
            // The flag and callback are set before the base enter runs, so they are in place once
            // it starts.
            UiController.OnSequenceEnd = () => Celebrated = true;
            base.OnStateEnter(previousStateType, userData);
        }

        public override void OnPreUpdate(float deltaTime)
        {
            base.OnPreUpdate(deltaTime);
            // The trigger is set on every pre-update while both conditions hold.
            if (Celebrated && !GameManager.Board.IsPlaying)
            {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.GameWon);
            }
        }

        protected override void OnStateExit(Type nextStateType)
        {
            base.OnStateExit(nextStateType);
            GameManager.GameUiController.TopPanelController.IsResolvingMoves = false;
            GameManager.RefreshPanels();
        }
    }
}
