/*
 * Lets a movable block carry a pooled BoxController while its Data.Power is above zero. Each burst
 * strips one layer until the block itself can burst. The power drops as soon as a burst starts,
 * but the box visual changes only when its sequence ends. The end callback therefore checks for
 * zero power and returns the box to the pool. It then shows the block renderer and particles
 * again. Landing and fire effects animate the current box layer in place of the block while it is
 * boxed.
 */
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.ColorSwitch.Pool;
using Renrebex.Logic;
using Renrebex.Util;
using Bradalia.Raven;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    public abstract class BoxableBlockController : MoveableBlockController
    {
        private BoxesPool BoxesPool;
        protected BoxController BoxController;

        protected override void Awake()
        {
            base.Awake();

            BoxesPool = Manager<Main>.Instance.Pools.BoxesPool;
        }

        public override void OnDataUpdate()
        {
            base.OnDataUpdate();

            // Unboxed blocks get no box; an existing box is kept and reinitialised rather than
            // popped again.
            if (Data.Power == 0) { return; }

            if (BoxController == null)
            {
                BoxController = BoxesPool.Pop();
                BoxController.transform.SetParent(GraphicsHolder.transform, false);
                Assert.NotNull(BoxController, "BoxController");
            }

            // Particles stay hidden while the box covers the block and come back once the last
            // layer is gone.
            SetParticlesVisibility(false);

            BoxController.InitBox(Data.Power, BlockRenderer.gameObject);
        }

        /// <summary>
        /// Bursts one layer of the ink block.
        /// </summary>
        /// <returns><c>true</c>, if block was ink, <c>false</c> otherwise.</returns>
        protected bool BurstBox()
        {
            if (Data.Power == 0)
            {
                return false;
            }

            if (IsLanding)
            {
                FastForward();
            }

            // Data power drops right away while the box's own toughness drops at sequence end.
            // With Power 2, the first burst leaves 1 and keeps the box, and the second leaves 0 so
            // the callback removes it.
            BoxController.BurstBox(OnBurstBoxSequenceEnd);
            Data.DecreasePower();
            UpdateName(LastPositionIndex);
            GameManager.Instance.UpdateGoalDelayed(GoalType.ClearBoxes);

            return true;
        }

        public override void Burst(BurstEventData burstInfo, bool soundOn)
        {
            // A boxed block absorbs the hit; only an unboxed one reaches the base burst.
            if (BurstBox())
            {
                return;
            }

            base.Burst(burstInfo, soundOn);
        }

        protected void OnBurstBoxSequenceEnd(RavenSequence sequence)
        {
            // A zero here means the last layer just burst; otherwise the box stays.
            if (Data.Power == 0)
            {
                RemoveBoxPrefab();
                SetParticlesVisibility(true);
                BlockRenderer.gameObject.SetActive(true);
            }
        }

        protected override void SetLandingActor(RavenSequence sequence)
        {
            if (Data.Power > 0)
            {
                // While boxed, the landing animation moves the current box layer, because the
                // block renderer is hidden.
                sequence.SetActorParameter(BlockRendererActorName, BoxController.CurrentBoxRenderer.gameObject);
            }
            else
            {
                base.SetLandingActor(sequence);
            }
        }

        public override void SetFireTouchedSequenceActors()
        {
            base.SetFireTouchedSequenceActors();
            if (BoxController != null)
            {
                FireTouchActorList.Add(BoxController.CurrentBoxRenderer.gameObject);
            }
        }


        internal override void OnPoolPop()
        {
            base.OnPoolPop();

            SetParticlesVisibility(true);
        }

        internal override void OnPoolPush()
        {
            RemoveBoxPrefab();
            if (BlockRenderer != null)
            {
                BlockRenderer.gameObject.SetActive (true);
            }

            base.OnPoolPush();
        }

        private void RemoveBoxPrefab()
        {
            if (BoxController == null)
            {
                return;
            }

            BoxesPool.Push(BoxController);
            BoxController = null;
        }

        /// <summary>
        /// Instantly removes box
        /// </summary>
        public void InstantlyRemoveBox()
        {
            // Drains all remaining layers at once, skipping the per-layer burst sequences.
            while (Data.Power > 0)
            {
                Data.DecreasePower();
            }

            UpdateName(LastPositionIndex);
            RemoveBoxPrefab();
            SetParticlesVisibility(true);
            if (BlockRenderer != null)
            {
                BlockRenderer.gameObject.SetActive(true);
            }

            GameManager.Instance.UpdateGoalDelayed(GoalType.ClearBoxes);
        }

        protected override void OnDisappearSequenceEnd(RavenSequence sequence)
        {
            base.OnDisappearSequenceEnd(sequence);
            GameManager.Instance.UpdateGoalDelayed(GoalType.ClearBoxes);
        }
    }
}
