using System;
using System.Collections.Generic;
using Bradalia.Raven;
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.ColorSwitch.Pool;
using Renrebex.ColorSwitch.Utils;
using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    /// <summary>
    /// The view of one block on the board. It keeps its own copy of the block's data, which it
    /// changes as the rules' events reach it (a pin or a layer of power lost), and draws it with its
    /// renderers. Its animations are sequences kept by type: one is active from when it is taken
    /// until it ends, and its end calls back. Once it has burst, flown out or been pushed aside, it
    /// leaves the board and goes back to the board's pool.
    /// </summary>
    public abstract class AbstractBlockController : CSPoolObject
    {
        protected const string BlockRendererActorName = "gpBlock";
        protected const string GraphicsHolderActorName = "GraphicsHolder";
        protected const string GlowRendererActorName = "GlowRenderer";

        protected class ActiveSequence
        {
            public RavenSequence Sequence;
        }

        private static readonly System.Random ParticlesRandom = new System.Random();

        public GameObject GraphicsHolder;
        public BlockRenderer BlockRenderer;
        public BlockRenderer GlowBlockRenderer;

        protected readonly Dictionary<SequenceType, ActiveSequence> ActiveSequences = new Dictionary<SequenceType, ActiveSequence>();
        protected readonly List<GameObject> FireTouchActorList = new List<GameObject>();
        private readonly Dictionary<SequenceType, RavenSequence> Sequences = new Dictionary<SequenceType, RavenSequence>();
        private bool Leaving;

        public GameBlockData Data { get; private set; }

        public GameBoardController Board { get; private set; }

        protected CSUniverseData Universe { get; private set; }

        /// <summary>
        /// The cell the block stands on, or last stood on.
        /// </summary>
        public PositionIndex LastPositionIndex { get; private set; }

        public virtual BlockType BlockType
        {
            get { return Data.BlockType; }
        }

        public virtual string AsciiArt
        {
            get { return Data.AsciiArt(); }
        }

        protected override void Awake()
        {
            base.Awake();
            Universe = Manager<Main>.Instance.Universe;
            GlowBlockRenderer.gameObject.SetActive(false);
        }

        /// <summary>
        /// The block comes onto the board at the cell, as the block data tells.
        /// </summary>
        public void Init(GameBoardController board, BlockData blockData, PositionIndex index)
        {
            Board = board;
            Data = new GameBlockData(blockData);
            Data.SetIndex(index);
            transform.localPosition = GameBoardController.LocalPosition(index);
            OnDataUpdate();
        }

        public virtual void OnDataUpdate()
        {
            BlockRenderer.RenderBlock(Data);
            GlowBlockRenderer.RenderBlock(Data, true);
            UpdateName(Data.Index);
        }

        public void UpdateName(PositionIndex index)
        {
            LastPositionIndex = index;
            gameObject.name = AsciiArt + index;
        }

        public virtual void Pop(float duration, bool playWithDelay = false)
        {
            PopAndPlaySequence(SequenceType.Pop, OnPopSequenceEnd);
            Board.SetAnimEndTimestamp(duration);
        }

        protected virtual void OnPopSequenceEnd(RavenSequence sequence)
        {
        }

        protected bool CanBurst(BurstEventData burstInfo)
        {
            return !Leaving;
        }

        /// <summary>
        /// The block is hit and goes.
        /// </summary>
        public virtual void Burst(BurstEventData burstInfo, bool soundOn)
        {
            if (!CanBurst(burstInfo))
            {
                return;
            }

            Leaving = true;
            PopAndPlaySequence(SequenceType.Burst, OnDisappearSequenceEnd);
            Board.SetAnimEndTimestamp(burstInfo.Duration);
        }

        protected virtual void OnBurstSequenceEnd(RavenSequence sequence)
        {
            Leave();
        }

        protected virtual void OnDisappearSequenceEnd(RavenSequence sequence)
        {
            Leave();
        }

        /// <summary>
        /// The block leaves the board: a fall out, or a rocket flying off.
        /// </summary>
        public void FlyOut(BlockType blockType)
        {
            Leaving = true;
            SetLayerToOverlay();
            PopAndPlaySequence(SequenceType.FlyOut, sequence => { OnFlyOutLandedSEQ(); Leave(); });
        }

        public virtual void OnFlyOutLandedSEQ()
        {
        }

        /// <summary>
        /// A bomb's blast has reached the block: it is no longer seen.
        /// </summary>
        public void BombEffectDisappearSEQ()
        {
            GraphicsHolder.SetActive(false);
        }

        /// <summary>
        /// The block's graphics show again.
        /// </summary>
        public void ShowAttachment()
        {
            GraphicsHolder.SetActive(true);
        }

        /// <summary>
        /// Leaves the board now; a block that another one has pushed aside finishes what it plays.
        /// </summary>
        public void Leave()
        {
            Leaving = true;
            foreach (var activeSequence in new List<ActiveSequence>(ActiveSequences.Values))
            {
                FinishPlayingSequence(activeSequence.Sequence);
            }
            Board.RemoveBlockController(this);
        }

        public virtual void Shake()
        {
            PopAndPlaySequence(SequenceType.Shake, OnShakeSequenceEnd);
            Board.SetAnimEndTimestamp(Universe.BlockTimingConfigs.IllegalMoveAnimTime);
        }

        protected virtual void OnShakeSequenceEnd(RavenSequence sequence)
        {
        }

        /// <summary>
        /// The block glows until the hint stops.
        /// </summary>
        public virtual void Hint(bool loop = false, bool hintOnce = false)
        {
            GlowBlockRenderer.gameObject.SetActive(true);
            var sequence = PopSequence(SequenceType.Hint);
            sequence.Loop = loop;
            sequence.SetBoolParameter("HintOnce", hintOnce);
            PlaySequence(sequence, OnHintSequenceEnd);
        }

        protected virtual void OnHintSequenceEnd(RavenSequence sequence)
        {
        }

        public virtual void StopHinting()
        {
            GlowBlockRenderer.gameObject.SetActive(false);
            if (IsSequenceActive(SequenceType.Hint))
            {
                ActiveSequences[SequenceType.Hint].Sequence.Loop = false;
                FinishPlayingSequence(SequenceType.Hint);
            }
        }

        public virtual void FireTouched(FireLineReachedEventData fireReachedInfo = null)
        {
            SetFireTouchedSequenceActors();
            var sequence = PopSequence(SequenceType.FireTouched);
            for (var i = 0; i < FireTouchActorList.Count; i++)
            {
                sequence.SetActorParameter("FireTouched" + i, FireTouchActorList[i]);
            }
            PlaySequence(sequence);
            Board.SetAnimEndTimestamp(Universe.BlockTimingConfigs.FireReachedAnimTime);
        }

        public virtual void SetFireTouchedSequenceActors()
        {
            FireTouchActorList.Clear();
            FireTouchActorList.Add(BlockRenderer.gameObject);
        }

        protected void SetLayerToOverlay()
        {
            gameObject.layer = UtilsUI.LayerOverlay;
        }

        protected void SetLayerToBoard()
        {
            gameObject.layer = UtilsUI.LayerBoard;
        }

        protected void SetParticlesVisibility(bool visible)
        {
            foreach (var particles in GetComponentsInChildren<ParticleSystem>(true))
            {
                particles.gameObject.SetActive(visible);
            }
        }

        protected void StopAllParticles()
        {
            foreach (var particles in GetComponentsInChildren<ParticleSystem>(true))
            {
                particles.Stop();
            }
        }

        /// <summary>
        /// Blocks side by side do not play their particles alike.
        /// </summary>
        protected void SetParticlesRandomSeed()
        {
            foreach (var particles in GetComponentsInChildren<ParticleSystem>(true))
            {
                particles.randomSeed = (uint)ParticlesRandom.Next();
            }
        }

        /// <summary>
        /// The sequence of the type, now active.
        /// </summary>
        protected RavenSequence PopSequence(SequenceType sequenceType)
        {
            RavenSequence sequence;
            if (!Sequences.TryGetValue(sequenceType, out sequence))
            {
                var sequenceObject = new GameObject(sequenceType + "Sequence");
                sequenceObject.transform.SetParent(transform, false);
                sequence = sequenceObject.AddComponent<RavenSequence>();
                Sequences[sequenceType] = sequence;
            }
            ActiveSequences[sequenceType] = new ActiveSequence { Sequence = sequence };
            return sequence;
        }

        protected void PlaySequence(RavenSequence sequence, Action<RavenSequence> onEnd = null)
        {
            sequence.e_OnEndDelegate = ended =>
            {
                PushSequence(ended);
                if (onEnd != null)
                {
                    onEnd(ended);
                }
            };
            sequence.Play();
        }

        protected void PopAndPlaySequence(SequenceType sequenceType, Action<RavenSequence> onEnd = null)
        {
            PlaySequence(PopSequence(sequenceType), onEnd);
        }

        /// <summary>
        /// The sequence is no longer active; one still playing ends at once.
        /// </summary>
        protected void PushSequence(RavenSequence sequence)
        {
            foreach (var active in ActiveSequences)
            {
                if (active.Value.Sequence == sequence)
                {
                    ActiveSequences.Remove(active.Key);
                    break;
                }
            }
            FinishPlayingSequence(sequence);
        }

        protected bool IsSequenceActive(SequenceType sequenceType)
        {
            return ActiveSequences.ContainsKey(sequenceType);
        }

        protected void FinishPlayingSequence(SequenceType sequenceType)
        {
            ActiveSequence active;
            if (ActiveSequences.TryGetValue(sequenceType, out active))
            {
                FinishPlayingSequence(active.Sequence);
            }
        }

        protected void FinishPlayingSequence(RavenSequence sequence)
        {
            if (sequence.Playing)
            {
                sequence.Play(false, true);
            }
        }

        internal override void OnPoolPop()
        {
            base.OnPoolPop();
            Leaving = false;
            SetLayerToBoard();
        }

        internal override void OnPoolPush()
        {
            GlowBlockRenderer.gameObject.SetActive(false);
            base.OnPoolPush();
        }
    }
}
