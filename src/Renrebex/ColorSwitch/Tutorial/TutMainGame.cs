using Bradalia.Raven;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Block.Controllers;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.States.Scene;
using UnityEngine;

namespace Renrebex.ColorSwitch.Tutorial
{
    /// <summary>
    /// A step in play: the screen dims, the board hints the move to make with its line and the hand,
    /// and the popup tells what to do.
    /// </summary>
    public class TutMainGame : TutorialStepController
    {
        [SerializeField]
        private GameObject Dim;

        [SerializeField]
        private RavenSequence GoalsWobbleSequence;

        [SerializeField]
        private RavenSequence MovesWobbleSequence;

        protected override void Start()
        {
            SetActiveTutorialAssets(true);
        }

        public void SetActiveTutorialAssets(bool active)
        {
            ShowDim(active);
            ShowPopup(active, !active);
            ShowHand(active);
        }

        public void ShowHand(bool show)
        {
            if (show)
            {
                ShowHandOnHint();
            }
            else
            {
                HideHand();
            }
        }

        public void ShowDim(bool show)
        {
            Dim.SetActive(show);
        }

        public void EnableBoardCollider(bool enable)
        {
            GameManager.Instance.Board.GetComponentInChildren<BoxCollider>(true).enabled = enable;
        }

        public void HintBlocks()
        {
            GameManager.Instance.HintManager.StartHinting(true, true, true);
        }

        public void MorphInBucket()
        {
            GameUiController.Instance.BottomPanelController.BucketController.MorphIn();
        }

        public void WobbleGoalsUi()
        {
            GoalsWobbleSequence.Loop = true;
            GoalsWobbleSequence.Play();
        }

        public void WobbleGoalsUiOnce()
        {
            GameManager.Instance.Board.PlayGoalsUIWobbleSequence();
        }

        public void WobbleMovesUi()
        {
            MovesWobbleSequence.Play();
        }

        public override void EndStep()
        {
            GameManager.Instance.StopHinting(true);
            base.EndStep();
        }
    }

    /// <summary>
    /// The first level's basics: place the piece where the colours match.
    /// </summary>
    public class TutMainBasicsDeluxe : TutMainGame
    {
        public void SeqOnBoardTransitionCompleted()
        {
            ShowHand(true);
        }
    }

    /// <summary>
    /// Boxes: the hint, and every box of the board glowing.
    /// </summary>
    public class TutMainBoxesL3Deluxe : TutMainGame
    {
        public void Hint()
        {
            HintBlocks();
        }

        public void HintAllBoxes()
        {
            foreach (var box in GameManager.Instance.Board.GetComponentsInChildren<BoxController>())
            {
                box.GlowRenderer.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The star goal, told by the popup.
    /// </summary>
    public class TutMainGoalsStar : TutorialStepController
    {
    }

    /// <summary>
    /// Gems: the tiles under the blocks shine.
    /// </summary>
    public class TutMainGems : TutorialStepController
    {
        public void UndertileShine()
        {
            foreach (var block in GameManager.Instance.Board.GetComponentsInChildren<AbstractBlockController>())
            {
                if (block.BlockType == BlockType.Undertile)
                {
                    block.Hint(false, true);
                }
            }
        }
    }

    /// <summary>
    /// The bomb power-up: at the end of the step's sequence one is given to try and shows on its button, and the hand shows where it goes.
    /// </summary>
    public class TutMainPowerup1Deluxe : TutorialStepController
    {
        protected override void Start()
        {
            base.Start();
            WobbleSequence.e_OnEndDelegate = sequence => { AddBomb(); GameUiController.Instance.BottomPanelController.BombPowerUp.OnBoosterHit(); SeqSetBombsTarget(); };
            WobbleSequence.Play();
        }

        public void AddBomb()
        {
            Logic.Manager<Main>.Instance.BoosterManager.RewardedBoostersWithId(BoosterType.BlockRemover, 1, false, "tutorial");
        }

        public void SeqSetBombsTarget()
        {
            ShowHandOnHint();
        }
    }

    /// <summary>
    /// The power bar: at the end of the step's sequence it fills, and its rainbow lands where the hint is.
    /// </summary>
    public class TutRainbowL6Deluxe : TutorialStepController
    {
        protected override void Start()
        {
            base.Start();
            WobbleSequence.e_OnEndDelegate = sequence => { FillUpRainbow(); PlaceRainbow(); };
            WobbleSequence.Play();
        }

        public void FillUpRainbow()
        {
            var powerUpManager = GameManager.Instance.PowerUpManager;
            powerUpManager.OnPowerBarProgressUpdateCallback(powerUpManager.PowerBarMaxSize - powerUpManager.PowerBarProgress);
            powerUpManager.OnPowerBarProgressUiUpdateCallback(powerUpManager.PowerBarProgress);
        }

        public void PlaceRainbow()
        {
            var gameManager = GameManager.Instance;
            gameManager.HintManager.StartHinting(true);
            gameManager.PowerUpManager.OverriddenRainbowPowerPosition = gameManager.HintManager.NextHintPosition;
        }

        public void OnStepEnd()
        {
            ShowPopup(false, false);
            HideHand();
        }
    }
}
