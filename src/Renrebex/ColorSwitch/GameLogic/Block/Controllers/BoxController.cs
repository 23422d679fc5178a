/*
 * Draws and bursts the layered box (ink) cover that sits on a block, one renderer per toughness
 * level. InitBox sets the toughness, shows that level's renderer, hides the block graphic and
 * hands it to the burst sequence as an actor. Each BurstBox raises the current "BoxN" flag and
 * plays the sequence. When the sequence ends, the layer's renderer is hidden, the box goal is
 * updated, the caller's callback runs and the next lower layer is shown. On return to the pool,
 * sequence flags, handlers and renderer transforms are reset.
 */
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.Pool;
using Renrebex.ColorSwitch.Utils;
using Renrebex.Logic;
using Renrebex.Util;
using Bradalia.Raven;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    /// <summary>
    /// Controlls the block with box (Ink block)
    /// </summary>
    public class BoxController : CSPoolObject
    {
        private const string BlockRendererActorName = "gpBlock";

        [SerializeField] private RavenSequence BoxBurstSequence;
        /// <summary>
        /// One renderer per toughness level, indexed by toughness minus one; its Count also sets
        /// the highest toughness InitBox accepts.
        /// </summary>
        [SerializeField] private List<BlockRenderer> BoxRenderers = new List<BlockRenderer> { null, null, null };
        [SerializeField] public BlockRenderer GlowRenderer;

        private int Toughness;
        private Action<RavenSequence> OnBoxBurstEndAction;
        public virtual string Tag { get { return GetType().Name; } }
        private int BoxIndex { get { return Toughness - 1; } }
        /// <summary>
        /// Toughness 3 maps to index 2; only valid while Toughness is at least 1.
        /// </summary>
        public BlockRenderer CurrentBoxRenderer { get { return BoxRenderers[BoxIndex]; } }

        private string CurrentBoxParameterName
        {
            // Sequence flag that picks the burst for the current layer, e.g. Toughness 2 gives
            // "Box2".
            get { return "Box" + Toughness; }
        }

        protected override void Awake()
        {
            base.Awake();

            for (int i = 0; i < BoxRenderers.Count; i++)
            {
                // Renderer at index i draws level i + 1, so index 0 shows level 1.
                BoxRenderers[i].RenderBox(i + 1, false);
            }
        }

        /// <summary>
        /// Inits the box controller.
        /// </summary>
        /// <param name="toughness">Box toughness.</param>
        public void InitBox(int toughness, GameObject blockGraphic)
        {
            // Toughness must lie in 1..Count, so that BoxIndex stays inside the renderer list.
            Assert.IsTrue(toughness >= 1 && toughness < BoxRenderers.Count + 1,
                "Box thougness {0} not supported!", toughness);

            Toughness = toughness;
            GlowRenderer.RenderBox(1, true);
            CurrentBoxRenderer.gameObject.SetActive(true);
            blockGraphic.SetActive(false);
            BoxBurstSequence.SetActorParameter(BlockRendererActorName, blockGraphic);
        }

        /// <summary>
        /// Bursts the box
        /// </summary>
        public void BurstBox(Action<RavenSequence> onEnd = null)
        {
            if (BoxBurstSequence.Playing)
            {
                BoxBurstSequence.Play(false, true);
            }

            BoxBurstSequence.SetBoolParameter(CurrentBoxParameterName, true);

            OnBoxBurstEndAction = onEnd;
            BoxBurstSequence.e_OnEndDelegate += OnBurstBoxSequenceEnd;
            BoxBurstSequence.Play();
        }

        private void OnBurstBoxSequenceEnd(RavenSequence sequence)
        {
            // Runs before the decrement, so the cleared flag, the hidden renderer and the callback
            // all refer to the layer that just burst; the next renderer is shown only if a layer
            // remains, since Toughness 0 would index -1.
            BoxBurstSequence.SetBoolParameter(CurrentBoxParameterName, false);
            BoxBurstSequence.e_OnEndDelegate -= OnBurstBoxSequenceEnd;
            CurrentBoxRenderer.gameObject.SetActive(false);
            UpdateUIGoalSEQ();
            if (OnBoxBurstEndAction != null)
            {
                OnBoxBurstEndAction(BoxBurstSequence);
            }
            Toughness--;
            if (Toughness > 0)
            {
                CurrentBoxRenderer.gameObject.SetActive(true);
            }
        }

        internal override void OnPoolPush()
        {
            ResetSequence();
            ResetBoxGraphics();
            base.OnPoolPush();
        }

        private void ResetSequence()
        {
            // Assigning null drops every end handler, including one left by an unfinished burst.
            BoxBurstSequence.e_OnEndDelegate = null;
            OnBoxBurstEndAction = null;
            for (int i = 0; i < BoxRenderers.Count; i++)
            {
                // Clears flags Box1 up to BoxCount, whatever layer was active.
                BoxBurstSequence.SetBoolParameter("Box" + (i + 1), false);
            }
        }

        private void ResetBoxGraphics()
        {
            if (BoxRenderers == null)
            {
                return;
            }

            for (int i = 0; i < BoxRenderers.Count; i++)
            {
                BoxRenderers[i].gameObject.SetActive(false);
                BoxRenderers[i].gameObject.layer = UtilsUI.LayerBoard;
                Transform tempTformBlockRenderer = BoxRenderers[i].transform;
                // Keeps local z and clears x and y, then resets rotation and scale to undo what
                // the sequences may have changed.
                tempTformBlockRenderer.localPosition = new Vector3(0f, 0f, tempTformBlockRenderer.localPosition.z);
                tempTformBlockRenderer.localRotation = Quaternion.identity;
                tempTformBlockRenderer.localScale = Vector3.one;
            }
        }
        
        
        /// <summary>
        /// Called once per finished layer from the burst end handler.
        /// </summary>
        public void UpdateUIGoalSEQ(){
            GameManager.Instance.UpdateGoal(GoalType.ClearBoxes);
        }
    }
}
