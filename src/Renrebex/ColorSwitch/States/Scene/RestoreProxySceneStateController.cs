using System;
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// On the way from the map into a level that is restored: the level starts at once, without its
    /// pre-game.
    /// </summary>
    public class RestoreProxySceneStateController
        : StateControllerBehaviour<RestoreProxySceneStateUiController, SceneStatePersistentData>
    {
        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            base.OnStateEnter(previousStateType, userData);
            Manager<SceneStateManager>.Instance.SetBoolParameter(SceneSM.Parameters.SkipToGame, true);
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)GameSceneStateMachine.Game, (int)GameStateTriggers.NextLevel, userData);
        }
    }
}
