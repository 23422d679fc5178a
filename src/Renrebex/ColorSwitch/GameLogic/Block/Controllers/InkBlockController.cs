/*
 * Controls an ink block on the board. Burst plays a pooled ink-burst sequence unless the burst is
 * refused or taken by BurstBox, and schedules a CleanInk goal update, as does the block
 * disappearing. Spread stores the caller's callback, binds this block, the new ink block and the
 * color block being replaced as actors of a pooled spread sequence, and invokes the callback from
 * OnSpreadSequenceEnd when that sequence ends.
 */
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.ColorSwitch.Pool;
using Renrebex.Util;
using System;
using UnityEngine;
using Bradalia.Raven;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    public class InkBlockController : PinnableBlockController
    {
        protected const string TargetActorName = "Target";
        protected const string InkBlockCurrentActorName = "InkBlockCurrent";
        protected const string InkBlockNewActorName = "InkBlockNew";
        protected const string InkBlockNewGraphicsActorName = "InkBlockNewGH";
        protected const string ReplaceBlockCurrentActorName = "ColorBlockCurrent";

        /// <summary>
        /// Callback of the spread in progress; there is one slot, so a second Spread before the
        /// first ends replaces it.
        /// </summary>
        protected Action OnSpreadSequenceEndAction;

        public override BlockType BlockType { get { return BlockType.Ink; } }

        #region public methods
        public override void Burst(BurstEventData burstInfo, bool soundOn)
        {
            if (!CanBurst(burstInfo))
            {
                return;
            }

            // When BurstBox reports true, the ink itself is not burst this time.
            if (BurstBox())
            {
                return;
            }

            // A landing block is fast-forwarded first so its landing sequence does not overlap the
            // burst.
            if (IsLanding)
            {
                FastForward();
            }
            PopAndPlaySequence(SequenceType.InkBurst, OnBurstSequenceEnd);
            Board.SetAnimEndTimestamp(burstInfo.Duration);
            GameManager.Instance.UpdateGoalDelayed(GoalType.CleanInk);
        }

        /// <summary>
        /// NewInk block cannot scale it's parent!
        /// After playing Spread, target Colorblock needs to release hierarchy control from InkBlockCurrent and behave independently again!
        /// </summary>
        public virtual void Spread(AbstractBlockController newInkBlock, GameObject targetColorBlockActorGO, Vector3 newInkActorBlockPosition, Action onEnd)
        {
            // onEnd must not be null, because OnSpreadSequenceEnd invokes it without a check.
            OnSpreadSequenceEndAction = onEnd;
            RavenSequence currentSequence = PopSequence(SequenceType.InkSpread);
            Assert.NotNull(currentSequence, "Sequence expected to pop from pool!");
            currentSequence.SetVectorParameter(TargetActorName, newInkActorBlockPosition);
            currentSequence.SetActorParameter(InkBlockCurrentActorName, GraphicsHolder.gameObject);
            currentSequence.SetActorParameter(InkBlockNewGraphicsActorName, newInkBlock.GraphicsHolder.gameObject);
            currentSequence.SetActorParameter(InkBlockNewActorName, newInkBlock.gameObject);
            currentSequence.SetActorParameter(ReplaceBlockCurrentActorName, targetColorBlockActorGO);

            PlaySequence(currentSequence, OnSpreadSequenceEnd);
            Board.SetAnimEndTimestamp(Universe.BlockTimingConfigs.InkSpreadAnimTime);
        }
        #endregion public methods

        #region private methods
        protected void OnSpreadSequenceEnd(RavenSequence sequence)
        {
            OnSpreadSequenceEndAction();
        }

        protected override void OnDisappearSequenceEnd(RavenSequence sequence)
        {
            base.OnDisappearSequenceEnd(sequence);

            // The CleanInk goal is refreshed both on burst and when the block disappears.
            GameManager.Instance.UpdateGoalDelayed(GoalType.CleanInk);
        }
        #endregion private methods
    }
}
