using System;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The level is won: the moves left are praised, by how many they are, and then turn into bonus
    /// pieces on the board.
    /// </summary>
    public class MoveRewardSceneStateController
        : CommonGameSceneStateController<MoveRewardSceneStateUiController, SceneStatePersistentData>
    {
        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            var movesLeft = GameManager.BoardLogic.GoalManager.MovesLeft;
            var reward = movesLeft >= 10 ? MoveRewardType.Stunning : movesLeft >= 5 ? MoveRewardType.Splashy
                : movesLeft > 0 ? MoveRewardType.Stylish : MoveRewardType.None;
            UiController.SetReward("move_reward." + reward.ToString().ToLowerInvariant());
            UiController.OnSequenceEnd = () =>
            {
                GameManager.ResolveMovesLeft();
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.Beautiful);
            };
            base.OnStateEnter(previousStateType, userData);
        }
    }
}
