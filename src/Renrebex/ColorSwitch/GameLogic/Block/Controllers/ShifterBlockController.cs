using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.ColorSwitch.Pool;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    /// <summary>
    /// A shifter over a block: it moves over to another block after each move, and each hit takes
    /// one of its layers until it goes.
    /// </summary>
    public class ShifterBlockController : AbstractBlockController
    {
        private PositionIndex Target;

        public override BlockType BlockType { get { return BlockType.Shifter; } }

        public void ShiftTo(PositionIndex target, float duration)
        {
            Target = target;
            Data.SetIndex(target);
            PopAndPlaySequence(SequenceType.FlyIn, sequence => MoveToTargetSEQ());
            Board.SetAnimEndTimestamp(duration);
        }

        /// <summary>
        /// The shifter stands on its target.
        /// </summary>
        public void MoveToTargetSEQ()
        {
            transform.localPosition = GameBoardController.LocalPosition(Target);
            UpdateName(Target);
        }

        public override void Burst(BurstEventData burstInfo, bool soundOn)
        {
            Data.DecreasePower();
            if (Data.HasPower)
            {
                OnDataUpdate();
                return;
            }

            base.Burst(burstInfo, soundOn);
            GameManager.Instance.UpdateGoalDelayed(GoalType.RemoveShifters);
        }
    }
}
