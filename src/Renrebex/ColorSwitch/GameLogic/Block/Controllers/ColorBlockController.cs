using Bradalia.Raven;
using Renrebex.ColorSwitch.GameLogic.Board;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    /// <summary>
    /// A block without a part of its own: the coloured pieces, rocks and rockets.
    /// </summary>
    public class ColorBlockController : PinnableBlockController
    {
        /// <summary>
        /// The block has burst: what it counts towards is shown.
        /// </summary>
        public void BurstSEQ()
        {
            GameManager.Instance.UpdateGoal(GoalType.CollectAll);
        }

        protected override void OnDisappearSequenceEnd(RavenSequence sequence)
        {
            BurstSEQ();
            base.OnDisappearSequenceEnd(sequence);
        }
    }
}
