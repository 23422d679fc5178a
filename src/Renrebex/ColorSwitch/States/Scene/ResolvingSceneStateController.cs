using System;
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The board plays out what the move set off; when it is still, the panels show the score,
    /// moves and goals, and play goes on.
    /// </summary>
    public class ResolvingSceneStateController
        : CommonGameSceneStateController<NoGameSceneStateUiController, SceneStatePersistentData>
    {
        public override void OnPreUpdate(float deltaTime)
        {
            base.OnPreUpdate(deltaTime);
            if (!GameManager.Board.IsPlaying)
            {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.Game);
            }
        }

        protected override void OnStateExit(Type nextStateType)
        {
            base.OnStateExit(nextStateType);
            GameManager.RefreshPanels();
        }
    }
}
