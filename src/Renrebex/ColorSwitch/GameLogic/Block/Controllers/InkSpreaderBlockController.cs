/*
 * Ink block variant that plays its own serialized sequences for the illegal-move shake and for
 * spreading instead of pooled ones, and seeds its particles on Awake. The spread still ends
 * through the inherited OnSpreadSequenceEnd, which calls the stored callback.
 */
using UnityEngine;
using System;
using Bradalia.Raven;
using Renrebex.ColorSwitch.Pool;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    public class InkSpreaderBlockController : InkBlockController
    {
        [SerializeField]
        private RavenSequence InkSpreaderIllegalMoveSequence;

        [SerializeField]
        private RavenSequence InkSpreaderSpreadSequence;

        public override BlockType BlockType { get { return BlockType.InkSpreader; } }

        #region unity methods
        protected override void Awake()
        {
            base.Awake();
            SetParticlesRandomSeed();
        }
        #endregion

        public override void Shake()
        {
            Assert.NotNull(InkSpreaderIllegalMoveSequence, "InkSpreaderIllegalMoveSequence");
            PlaySequence(InkSpreaderIllegalMoveSequence, OnShakeSequenceEnd);
            Board.SetAnimEndTimestamp(Universe.BlockTimingConfigs.IllegalMoveAnimTime);
        }

        public override void Spread(AbstractBlockController newInkBlock, GameObject targetColorBlockActorGO, Vector3 newInkActorBlockPosition, Action onEnd)
        {
            OnSpreadSequenceEndAction = onEnd;
            Assert.NotNull(InkSpreaderSpreadSequence, "InkSpreaderSpreadSequence");
            // Unlike the base spread, InkBlockCurrent is not bound, so this block's graphics are
            // not handed to the spread animation.
            InkSpreaderSpreadSequence.SetVectorParameter(TargetActorName, newInkActorBlockPosition);
            InkSpreaderSpreadSequence.SetActorParameter(InkBlockNewGraphicsActorName, newInkBlock.GraphicsHolder.gameObject);
            InkSpreaderSpreadSequence.SetActorParameter(InkBlockNewActorName, newInkBlock.gameObject);
            InkSpreaderSpreadSequence.SetActorParameter(ReplaceBlockCurrentActorName, targetColorBlockActorGO);

            // The board waits for the sequence's full Duration, set before playing.
            Board.SetAnimEndTimestamp((float)InkSpreaderSpreadSequence.Duration);
            PlaySequence(InkSpreaderSpreadSequence, OnSpreadSequenceEnd);
        }
    }
}
