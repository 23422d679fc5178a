/*
 * Moves a block from MoveData's source to its destination over frames, then lands it. MoveBlock
 * records the move and callback; each OnPreUpdate advances MoveTime and places the block along the
 * path by the configured speed curve until the full distance is reached. OnMoveEnd then plays the
 * end sound and LandBlock either finishes at once or plays a landing sequence, after which OnEnd
 * disables the vertex spring and calls the callback. FastForward cuts short whichever stage is
 * running, and the pool hooks reset or finish that state.
 */
using Renrebex.Audio;
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.ColorSwitch.Pool;
using Renrebex.Graphics;
using Renrebex.Logic;
using Renrebex.Util;
using Bradalia.Raven;
using System;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    public abstract class MoveableBlockController : FlyOutableBlockController, IMoveable
    {
        [Header("Sounds")]
        [SerializeField]
        AudioEventData MoveStartSoundData;

        [SerializeField]
        AudioEventData MoveEndSoundData;

        [Header("VFX")]
        [SerializeField]
        public VertexSpring VertexSpring;

        public MoveEventData MoveEventData;

        /// <summary>
        /// Gates OnPreUpdate: set when taken from the pool, cleared when pushed back.
        /// </summary>
        private bool IsOnBoard;
        /// <summary>
        /// True while the landing sequence plays; subclasses read it to fast-forward before other
        /// animations.
        /// </summary>
        protected bool IsLanding;
        /// <summary>
        /// XY length of the current move, cached for the interpolation fraction.
        /// </summary>
        private float Distance;
        private Action OnEndAction;

        public float MoveTime { get; private set; }
        public MoveData MoveData { get; protected set; }
        public bool IsMoving { get; private set; }

        #region unity methods
        public override void OnPreUpdate(float deltaTime)
        {
            base.OnPreUpdate(deltaTime);

            if (!IsMoving)
            {
                return;
            }

            if (!IsOnBoard)
            {
                return;
            }

            MoveTime += deltaTime;
            // Example: with Distance 2 and a configured distance of 0.5 at this MoveTime, the
            // block sits a quarter of the way along. A zero-length move takes the else branch
            // whenever dist is not negative, so it never divides by zero.
            float dist = Universe.BlockTimingConfigs.DistanceAtTimeWithTopSpeed(MoveTime);
            if (dist < Distance)
            {
                transform.localPosition = Vector3.Lerp(MoveData.SrcPosition, MoveData.DstPosition, dist / Distance);
            }
            else
            {
                transform.localPosition = MoveData.DstPosition;
                // IsOnBoard is true here because of the guard above, so this passes false and the
                // landing may animate.
                OnMoveEnd(!IsOnBoard);
            }
        }
        #endregion unity methods

        #region public methods
        /// <summary>Move block from current position to new position</summary>
        /// <param name="onEnd"> Called at the end of move.</param>
        /// <param name="moveData"> Sets the direction and positions of move.</param>
        /// <param name="newPosition"> Sets block position on board grid.</param>
        public virtual void MoveBlock(MoveData moveData, PositionIndex newPosition, Action onEnd = null, float startTime = 0)
        {
            // A block that is flying out ignores the move, and onEnd is not called.
            if (IsSequenceActive(SequenceType.FlyOut))
            {
                return;
            }

            if (IsSequenceActive(SequenceType.FlyOutColor))
            {
                return;
            }

            // A running spread, move or landing is finished first; FastForward runs before
            // OnEndAction is replaced, so the previous move's callback fires rather than the new
            // one.
            FinishPlayingSequence(SequenceType.InkSpread);
            FastForward();
            OnEndAction = onEnd;
            MoveData = moveData;
            IsMoving = true;
            Distance = Vector2.Distance(MoveData.DstPosition, MoveData.SrcPosition);
            MoveTime = startTime;
            if (VertexSpring != null)
            {
                VertexSpring.enabled = true;
            }
            Renrebex.Logic.Manager<AudioEventManager>.Instance.PlayOneShot(MoveStartSoundData);
            // The board waits for the time the configured speed needs to cover Distance.
            Board.SetAnimEndTimestamp(Universe.BlockTimingConfigs.TimeForDistanceWithTopSpeed(Distance));
        }
        #endregion public methods

        #region private methods
        private void OnMoveEnd(bool fastForward)
        {
            IsMoving = false;
            Renrebex.Logic.Manager<AudioEventManager>.Instance.PlayOneShot(MoveEndSoundData);
            LandBlock(fastForward);
        }

        protected virtual void LandBlock(bool fastForward)
        {
            // Landing is skipped and the callback fires at once when landing is not animated, when
            // fast-forwarding, or while fly-out, portal or ink-burst sequences hold the block.
            if (!MoveData.AnimateLanding || fastForward || 
                ActiveSequences.ContainsKey(SequenceType.FlyOut) ||
                ActiveSequences.ContainsKey(SequenceType.PortalBlockEnter) ||
                ActiveSequences.ContainsKey(SequenceType.PortalBlockStart) ||
                ActiveSequences.ContainsKey(SequenceType.PortalBlockExit) ||
                ActiveSequences.ContainsKey(SequenceType.PortalBlockLockEnd) ||
                ActiveSequences.ContainsKey(SequenceType.PortalBlockUnlock) ||
                ActiveSequences.ContainsKey(SequenceType.PortalBlockLockStart) ||
                ActiveSequences.ContainsKey(SequenceType.InkBurst))
            {
                OnEnd();
            }
            else
            {
                bool bounce = BlockType == BlockType.Rock;

                IsLanding = true;
                RavenSequence landSequence = PopSequence(SequenceType.MoveLanding);
                SetLandingActor(landSequence);
                landSequence.SetBoolParameter("Bounce", bounce);
                PlaySequence(landSequence, OnLandingEnd);
            }
        }

        /// <summary>
        /// Hook for subclasses to bind a different object as the landing actor.
        /// </summary>
        protected virtual void SetLandingActor(RavenSequence sequence)
        {
            sequence.SetActorParameter(BlockRendererActorName, BlockRenderer.gameObject);
        }

        private void OnLandingEnd(RavenSequence sequence)
        {
            IsLanding = false;
            OnEnd();
        }

        private void OnEnd()
        {
            if (VertexSpring != null)
            {
                VertexSpring.enabled = false;
            }

            if (OnEndAction != null)
            {
                OnEndAction();
            }
        }

        private void SetLandSequence(RavenSequence landSequence, float factor)
        {
            // With factor 0.1, StretchVectorUp becomes (1.25, 0.8, 1, 1), StretchVectorDown (0.75,
            // 1.2, 1, 1), MoveVectorDown (0, -0.25, 0, 0) and TimeScale 1.1; TimeScale is reset to
            // 1 first so repeated calls do not accumulate.
            Vector4 stretchVectorUp = new Vector4(1.15f, 0.9f, 1, 1);
            Vector4 stretchVectorDown = new Vector4(0.85f, 1.1f, 1, 1);
            Vector4 moveVectorDown = new Vector4(0, -0.15f, 0, 0);

            landSequence.TimeScale = 1;
            stretchVectorUp.y -= factor;
            stretchVectorUp.x += factor;
            stretchVectorDown.y += factor;
            stretchVectorDown.x -= factor;
            moveVectorDown.y -= factor;
            landSequence.SetVectorParameter("StretchVectorUp", stretchVectorUp);
            landSequence.SetVectorParameter("StretchVectorDown", stretchVectorDown);
            landSequence.SetVectorParameter("MoveVectorDown", moveVectorDown);
            landSequence.TimeScale += factor;
        }
        #endregion private methods
        /// <summary>
        /// Move block to end path
        /// </summary>
        protected void FastForward()
        {
            // While moving, OnMoveEnd with fastForward set skips the landing and ends with the
            // move callback; a block that is neither moving nor landing is left untouched.
            if (IsMoving)
            {
                Assert.IsTrue(!ActiveSequences.ContainsKey(SequenceType.MoveLanding),
                    "Landing sequence shouldn't be playing at this point (block is moving, not landing)! gameObject={0}", this.gameObject.name);
                OnMoveEnd(true);
            }
            else if (IsLanding)
            {
                Assert.IsTrue(ActiveSequences.ContainsKey(SequenceType.MoveLanding),
                    "Landing sequence should exist, if block is in landing state! gameObject={0}", this.gameObject.name);
                PushSequence(ActiveSequences[SequenceType.MoveLanding].Sequence);
            }
        }

        internal override void OnPoolPop()
        {
            base.OnPoolPop();
            // Resets all movement state so a reused block starts idle, on the board and without a
            // stale callback.
            IsOnBoard = true;
            IsMoving = false;
            IsLanding = false;
            OnEndAction = null;
        }

        internal override void OnPoolPush()
        {
            // IsOnBoard is cleared before FastForward so no later update moves the block, and
            // FastForward runs before the base push so a pending move callback still fires.
            IsOnBoard = false;
            FastForward();
            base.OnPoolPush();
        }
    }
}
