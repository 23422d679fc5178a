/*
 * Drives a block that fires three rockets and animates in stages. Each accepted Burst plays the
 * activation sequence with the current "StageN" flag set. When that sequence ends, the flag is
 * cleared and the stage advances, wrapping from 3 back to 1. RocketsFlyout takes three child
 * epicenters from the event and writes each rocket sequence's target offset, curve tangents and
 * spin. It then plays the activation sequence from its "ROCKETS_FLYOUT" label. Data updates reset
 * the stage to 1 and hide the rocket renderers.
 */
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.Util;
using Bradalia.Raven;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    /// <summary>
    /// Controlls box of rockets blocks
    /// </summary>
    public class BoxOfRocketsBlockController : AbstractBlockController
    {
        [SerializeField][Header("Box of rockets Graphics")]
        private BlockRenderer FrontFaceRenderer;
        [SerializeField]
        private List<BlockRenderer> RocketRenderers = new List<BlockRenderer> { null, null, null };

        // sequence used when BoxOfRocket blast
        [SerializeField][Header("Sequences")]
        private RavenSequence BoxActivationSequence;
        [SerializeField]
        private RavenSequence Rocket1BurstSequence;
        [SerializeField]
        private RavenSequence Rocket2BurstSequence;
        [SerializeField]
        private RavenSequence Rocket3BurstSequence;
        // sequence used when BoxOfRockets appear
        [SerializeField]
        private RavenSequence BoxIntroSequence;

        /// <summary>
        /// Cycles 1, 2, 3, 1 in the activation end handler; it selects the sequence flag and also
        /// appears in the ASCII art.
        /// </summary>
        private int Stage = 1;
        private string CurrentStageParameterName { get { return "Stage" + Stage; } }
        public override BlockType BlockType { get { return BlockType.BoxOfRockets; } }

        protected override void Awake()
        {
            base.Awake();

            // The intro sequence is left out of these checks because Pop falls back to the base
            // pop when it is null.
            Assert.NotNull(BoxActivationSequence, "BoxActivationSequence");
            Assert.NotNull(Rocket1BurstSequence, "Rocket1BurstSequence");
            Assert.NotNull(Rocket2BurstSequence, "Rocket2BurstSequence");
            Assert.NotNull(Rocket3BurstSequence, "Rocket3BurstSequence");

            FrontFaceRenderer.RenderExtraSprite(ExtraSpriteType.BoxOfRocketsFront, false);
            for (int i = 0; i < RocketRenderers.Count; i++)
            {
                RocketRenderers[i].RenderExtraSprite(ExtraSpriteType.BoxOfRocketsSingleRocket, false);
            }
        }

        public override void OnDataUpdate()
        {
            base.OnDataUpdate();

            Init();
        }

        private void Init()
        {
            // Data updates restart the cycle, so a reused block begins at stage 1.
            Stage = 1;

            for (int i = 0; i < RocketRenderers.Count; i++)
            {
                RocketRenderers[i].gameObject.SetActive(false);
            }
        }

        public override void Pop(float duration, bool playWithDelay = false)
        {
            if (BoxIntroSequence == null)
            {
                base.Pop(duration);
                return;
            }
            SetLayerToOverlay();

            // Assignment rather than += replaces any earlier end handler, so a repeated pop
            // restores the board layer only once.
            BoxIntroSequence.e_OnEndDelegate = OnPopSequenceEnd;

            if (playWithDelay)
            {
                BoxIntroSequence.Play();
            }
            else
            {
                // Without playWithDelay the intro starts from the "NO_DELAY" label instead of the
                // start.
                BoxIntroSequence.Play("NO_DELAY");
            }

            // Passes the pop duration to the board even though the intro sequence sets its own
            // timing.
            Board.SetAnimEndTimestamp(duration);
        }

        protected override void OnPopSequenceEnd(RavenSequence sequence)
        {
            base.OnPopSequenceEnd(sequence);

            SetLayerToBoard();
        }

        public override void Burst(BurstEventData burstInfo, bool soundOn)
        {
            if (!CanBurst(burstInfo))
            {
                return;
            }

            // Ends any activation still running before the new stage flag is set, so two stage
            // flags are not raised for one play.
            FinishPlayingSequence(BoxActivationSequence);

            BoxActivationSequence.SetBoolParameter(CurrentStageParameterName, true);
            SetLayerToOverlay();
            BoxActivationSequence.e_OnEndDelegate += OnBoxActivationSequenceEnd;
            BoxActivationSequence.Play();
        }

        public void RocketsFlyout(RocketFlyOutEventData flyoutInfo)
        {
            // ChildEpicenter is indexed 0 to 2 below, so the event must carry at least three
            // entries.
            Assert.NotNull(flyoutInfo.ChildEpicenter, "BoxOfRockets FlyOutEvent needs child epicenters");
            var boxOfRocketsPositionIndex = flyoutInfo.Index;

            // Setup rockets1
            var targetPositionIndex = flyoutInfo.ChildEpicenter[0].Index;
            SetRocketTargetRelativePosition(targetPositionIndex, boxOfRocketsPositionIndex, Rocket1BurstSequence);
            SetRocketSequenceTangents(targetPositionIndex, boxOfRocketsPositionIndex, Rocket1BurstSequence);
            SetRocketSequenceRotationParameter(targetPositionIndex, boxOfRocketsPositionIndex, Rocket1BurstSequence);

            // Setup rockets2
            targetPositionIndex = flyoutInfo.ChildEpicenter[1].Index;
            SetRocketTargetRelativePosition(targetPositionIndex, boxOfRocketsPositionIndex, Rocket2BurstSequence);
            SetRocketSequenceTangents(targetPositionIndex, boxOfRocketsPositionIndex, Rocket2BurstSequence);
            SetRocketSequenceRotationParameter(targetPositionIndex, boxOfRocketsPositionIndex, Rocket2BurstSequence);

            // Setup rockets3
            targetPositionIndex = flyoutInfo.ChildEpicenter[2].Index;
            SetRocketTargetRelativePosition(targetPositionIndex, boxOfRocketsPositionIndex, Rocket3BurstSequence);
            SetRocketSequenceTangents(targetPositionIndex, boxOfRocketsPositionIndex, Rocket3BurstSequence);
            SetRocketSequenceRotationParameter(targetPositionIndex, boxOfRocketsPositionIndex, Rocket3BurstSequence);

            BoxActivationSequence.Play("ROCKETS_FLYOUT");
        }

        private void SetRocketTargetRelativePosition(PositionIndex dstPosition, PositionIndex srcPosition, RavenSequence sequence)
        {
            Vector4 target = Vector4.zero;
            target.x = dstPosition.Column - srcPosition.Column;
            // Offsets are relative to the box. Box at column 2, row 3 and target at column 5, row
            // 1 give (3, -2.25, -1), and z -1 lifts the rocket off the board.
            target.y = dstPosition.Row - srcPosition.Row - 0.25f; // Z position is [-1, 0] range so we have to put rocket out of board y position
            target.z = -1f;
            sequence.SetVectorParameter("Target", target);
        }

        private void SetRocketSequenceTangents(PositionIndex dstPosition, PositionIndex srcPosition, RavenSequence sequence)
        {
            Vector4 startTangent = Vector4.zero;
            Vector4 endTangent = Vector4.zero;

            float xDifference = dstPosition.Column - srcPosition.Column;
            float yDifference = dstPosition.Row - srcPosition.Row;

            float defaultOffset = 5f;
            // Tangents bend away from the target horizontally and then swing toward it. Both y
            // branches equal 5 + |yDifference|: for xDiff 3 and yDiff -2 this gives start (-0.5,
            // 7) and end (1, 3).
            startTangent.x = (xDifference > 0) ? -0.5f : 0.5f;
            startTangent.y = (yDifference < 0) ? Mathf.Abs(defaultOffset - yDifference) : defaultOffset + Mathf.Abs(yDifference);
            endTangent.x = (xDifference > 0) ? 1f : -1f;
            endTangent.y = 3f;

            sequence.SetVectorParameter("StartTangent", startTangent);
            sequence.SetVectorParameter("EndTangent", endTangent);
        }

        private void SetRocketSequenceRotationParameter(PositionIndex dstPosition, PositionIndex srcPosition, RavenSequence sequence)
        {
            Vector4 rotation = Vector4.zero;
            float xDifference = dstPosition.Column - srcPosition.Column;
            // A target to the right spins -360; a target in the same column or to the left spins
            // 360.
            rotation.z = (xDifference > 0) ? -360 : 360;
            sequence.SetVectorParameter("Rotation", rotation);
        }

        private void OnBoxActivationSequenceEnd(RavenSequence sequence)
        {
            SetLayerToBoard();

            BoxActivationSequence.SetBoolParameter(CurrentStageParameterName, false);
            BoxActivationSequence.e_OnEndDelegate -= OnBoxActivationSequenceEnd;
            // After stage 3 the stage goes back to 1; every other stage advances by one.
            Stage = (Stage >= 3) ? 1 : Stage + 1;
        }

        public override void SetFireTouchedSequenceActors()
        {
            base.SetFireTouchedSequenceActors();

            if (FrontFaceRenderer != null)
            {
                // Front face and rockets join the fire-touched actors so the fire effect covers
                // them as well as the base actors.
                FireTouchActorList.Add(FrontFaceRenderer.gameObject);
            }

            if (RocketRenderers != null)
            {
                for (int i = 0; i < RocketRenderers.Count; i++)
                {
                    FireTouchActorList.Add(RocketRenderers[i].gameObject);
                }
            }
        }

        internal override void OnPoolPush()
        {
            // Finishes the activation before pooling, so no animation of this block keeps running
            // in the pool.
            FinishPlayingSequence(BoxActivationSequence);
            base.OnPoolPush();
        }

        public override string AsciiArt
        {
            get { return BlockData.AsciiArt(BlockType, Data.Pin, Stage, Data.ColorType); }
        }
    }
}
