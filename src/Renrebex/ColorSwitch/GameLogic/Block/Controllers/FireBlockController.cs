/*
 * Drives a fire-type block whose visuals are glue pieces. Awake gives the six glue renderers their
 * sprites once, and SetupSprites then shows one piece set per side from four flags. Hint plays a
 * pooled hint sequence and, through IsHinting, restarts it from OnHintSequenceEnd until
 * StopHinting or Pop clears the flag. Pop plays the glue intro, whose end seeds the particles and
 * starts the idle glue loop; FireTouched later stops that loop, stops the particles and plays the
 * fire-reached sequence on the glue holder.
 */
using UnityEngine;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Bradalia.Raven;
using Renrebex.ColorSwitch.Pool;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    public class FireBlockController : AbstractBlockController
    {
        /// <summary>
        /// Parent of the glue graphics; FireTouched binds it as the graphics-holder actor, so the
        /// fire animation acts on the glue rather than on the block renderer.
        /// </summary>
        [SerializeField]
        private GameObject GlueGraphicHolder;

        [SerializeField]
        private BlockRenderer GlueLeftCornerRenderer;

        [SerializeField]
        private BlockRenderer GlueRightCornerRenderer;

        [SerializeField]
        private BlockRenderer GlueHalfLeftRenderer;

        [SerializeField]
        private BlockRenderer GlueHalfShortLeftRenderer;

        [SerializeField]
        private BlockRenderer GlueHalfRightRenderer;

        [SerializeField]
        private BlockRenderer GlueHalfShortRightRenderer;

        /// <summary>
        /// Looping idle animation, started when the intro pop ends and stopped when fire reaches
        /// the block.
        /// </summary>
        [SerializeField]
        private RavenSequence GlueIdleSequence;

        /// <summary>
        /// Optional intro played by Pop; when unassigned, Pop falls back to the base pop.
        /// </summary>
        [SerializeField]
        private RavenSequence GlueIntroSequence;

        /// <summary>
        /// True from Hint until StopHinting or Pop; while set, each finished hint sequence starts
        /// another.
        /// </summary>
        bool IsHinting = false;

        public override BlockType BlockType { get { return BlockType.Fire; } }

        #region unity methods
        protected override void Awake()
        {
            base.Awake();

            // Sprites are assigned to the glue renderers once here; SetupSprites later only
            // toggles which of them are active.
            RenderCorners();
        }
        #endregion

        private void RenderCorners()
        {
            GlueLeftCornerRenderer.RenderExtraSprite(ExtraSpriteType.GlueCorner);
            GlueRightCornerRenderer.RenderExtraSprite(ExtraSpriteType.GlueCorner);
            GlueHalfLeftRenderer.RenderExtraSprite(ExtraSpriteType.GlueHalfLeft);
            GlueHalfShortLeftRenderer.RenderExtraSprite(ExtraSpriteType.GlueHalfShortLeft);
            GlueHalfRightRenderer.RenderExtraSprite(ExtraSpriteType.GlueHalfRight);
            GlueHalfShortRightRenderer.RenderExtraSprite(ExtraSpriteType.GlueHalfShortRight);
        }

        /// <summary>
        /// 0 = half
        /// 1 = half with corner
        /// 2 = short
        /// </summary>
        public void SetupSprites(bool[] glueFlags)
        {
            // Four entries are read, so the array must hold at least four: indexes 0 and 1 are the
            // side flags, 2 and 3 the corner flags.
            bool glueLeft = glueFlags[0];
            bool glueRight = glueFlags[1];
            bool glueCornerLeft = glueFlags[2];
            bool glueCornerRight = glueFlags[3];

            // Each side resolves to a summary type: flag set gives 0 (half only), flag clear gives
            // 1 (half plus corner), flag clear with its corner flag set gives 2 (short only).
            // Example: {false, true, true, false} gives left 2 and right 0, so only the short left
            // and half right pieces show.
            int leftType = glueLeft ? 0 : 1;
            int rightType = glueRight ? 0 : 1;

            if (!glueLeft)
            {
                if (glueCornerLeft)
                {
                    leftType = 2;
                }
            }

            if (!glueRight)
            {
                if (glueCornerRight)
                {
                    rightType = 2;
                }
            }

            // Every case writes all three renderers of its side, so no piece stays active from an
            // earlier call.
            switch (leftType)
            {
                case 0:
                    GlueHalfLeftRenderer.gameObject.SetActive(true);
                    GlueLeftCornerRenderer.gameObject.SetActive(false);
                    GlueHalfShortLeftRenderer.gameObject.SetActive(false);
                    break;
                case 1:
                    GlueHalfLeftRenderer.gameObject.SetActive(true);
                    GlueLeftCornerRenderer.gameObject.SetActive(true);
                    GlueHalfShortLeftRenderer.gameObject.SetActive(false);
                    break;
                case 2:
                    GlueHalfLeftRenderer.gameObject.SetActive(false);
                    GlueLeftCornerRenderer.gameObject.SetActive(false);
                    GlueHalfShortLeftRenderer.gameObject.SetActive(true);
                    break;
            }

            switch (rightType)
            {
                case 0:
                    GlueHalfRightRenderer.gameObject.SetActive(true);
                    GlueRightCornerRenderer.gameObject.SetActive(false);
                    GlueHalfShortRightRenderer.gameObject.SetActive(false);
                    break;
                case 1:
                    GlueHalfRightRenderer.gameObject.SetActive(true);
                    GlueRightCornerRenderer.gameObject.SetActive(true);
                    GlueHalfShortRightRenderer.gameObject.SetActive(false);
                    break;
                case 2:
                    GlueHalfRightRenderer.gameObject.SetActive(false);
                    GlueRightCornerRenderer.gameObject.SetActive(false);
                    GlueHalfShortRightRenderer.gameObject.SetActive(true);
                    break;
            }
        }

        public override void Hint(bool loop = false, bool hintOnce = false)
        {
            RavenSequence shakeSequence = PopSequence(SequenceType.Hint);
            // Loop makes the sequence repeat by itself; restarts also come from OnHintSequenceEnd
            // while IsHinting holds.
            if (loop)
            {
                shakeSequence.Loop = true;
            }
            // Set before playing so OnHintSequenceEnd knows to restart; those restarts call Hint
            // with defaults, so loop and hintOnce apply only to the first run.
            IsHinting = true;
            shakeSequence.SetBoolParameter("HintOnce", hintOnce);
            shakeSequence.SetActorParameter(GraphicsHolderActorName, BlockRenderer.gameObject);
            shakeSequence.SetActorParameter(GlowRendererActorName, GlowBlockRenderer.gameObject);
            PlaySequence(shakeSequence, OnHintSequenceEnd);
        }

        protected override void OnHintSequenceEnd(RavenSequence sequence)
        {
            base.OnHintSequenceEnd(sequence);
            // Detaches this handler from the ended sequence before the next hint starts, so that
            // sequence no longer calls back into this block.
            sequence.e_OnEndDelegate -= OnHintSequenceEnd;
            if (IsHinting)
            {
                Hint();
            }
        }

        public override void FireTouched(FireLineReachedEventData fireReachedInfo = null)
        {
            var sequence = PopSequence(SequenceType.FireTouched);
            sequence.SetActorParameter(GraphicsHolderActorName, GlueGraphicHolder);
            // isSource is false when no event data is passed.
            sequence.SetBoolParameter("isSource", fireReachedInfo != null && fireReachedInfo.IsFireReachedSource);
            // The idle loop runs only after the intro has ended, so it is stopped only if playing.
            if (GlueIdleSequence.Playing)
            {
                GlueIdleSequence.Stop();
            }

            StopAllParticles();
            PlaySequence(sequence);
            // The board waits for the configured fire-reached time, not for the sequence's own
            // length.
            Board.SetAnimEndTimestamp(Universe.BlockTimingConfigs.FireReachedAnimTime);
        }

        public override void StopHinting()
        {
            IsHinting = false;
        }

        public override void Pop(float duration, bool playWithDelay = false)
        {
            // With an intro, its end handler is replaced rather than added to, and the board waits
            // the given duration.
            if (GlueIntroSequence == null)
            {
                base.Pop(duration);
            }
            else
            {
                GlueIntroSequence.e_OnEndDelegate = OnPopSequenceEnd;
                GlueIntroSequence.Play();
                Board.SetAnimEndTimestamp(duration);
            }

            // Cleared after popping so a hint sequence still finishing does not restart.
            IsHinting = false;
        }

        protected override void OnPopSequenceEnd(RavenSequence sequence)
        {
            // Particles get a new random seed each time the intro ends, before the idle glue loop
            // starts.
            SetParticlesRandomSeed();

            if (GlueIdleSequence != null)
            {
                GlueIdleSequence.Play();
            }
        }
    }
}
