/*
 * Drives the bottom strip of the game screen: the bucket preview, the power bar, two power-up
 * buttons and a hint overlay shown while a power-up is armed. Callers push state through the
 * Update* methods. These only write into one BottomPanelData instance, which Awake also hands to
 * PowerBarUiController. UpdateView then passes the bucket part of that data to BucketController.
 * The Show* methods toggle child objects and play sequencer animations. ShowPowerUpActivatedHint
 * moves a power-up button into a hint container, and SetOriginalPowerupParent moves it back.
 */
using System.Collections.Generic;
using Renrebex.ColorSwitch.UI.Controller.Boosters;
using Renrebex.Sequencer;
using Renrebex.UI;
using Bradalia.Raven;
using UnityEngine;
using UnityEngine.EventSystems;
using Renrebex.ColorSwitch.GameLogic.Block;
using Renrebex.ColorSwitch.GameLogic.Board;

namespace Renrebex.ColorSwitch.UI
{
    public class BottomPanelController : UIBehaviour
    {
        [Header("Components")]
        [SerializeField]
        public GameObject ButtonMenu;
        [SerializeField]
        public CanvasGroup CanvasGroup;
        [SerializeField]
        public PowerupController ColorRemoverPowerUp;
        [SerializeField]
        public PowerupController BombPowerUp;
        [SerializeField] 
        private PowerBarUiController PowerBarUiController;
        
        [Header("Layouts")]
        [SerializeField]
        public BucketController BucketController;
        
        [Header("Sequencers")]
        [SerializeField] 
        private SequencerSequence HideBucketVerticalSequence;
        [SerializeField] 
        private SequencerSequence ShowBucketVerticalSequence;
        
        [SerializeField, Header("PowerUpHint")]
        private RavenSequence PowerupHintSequence;
        [SerializeField]
        private AtlasImage PowerupImage;
        [SerializeField]
        private Localizer PowerupHintTxt;
        [SerializeField]
        private Sprite PowerupOneSprite;
        [SerializeField]
        private Sprite PowerupTwoSprite;

        [SerializeField] 
        private Transform PowerupPnl;
        
        [SerializeField]
        private Transform BtnBombOriginalContainer;
        [SerializeField]
        private Transform BtnColorRemoverOriginalContainer;
        [SerializeField]
        private Transform BtnBombContainer;
        [SerializeField]
        private Transform BtnColorRemoverContainer;
        [SerializeField]
        private Transform BtnBombPowerUp;
        [SerializeField]
        private Transform BtnColorRemoverPowerUp;
        
        /// <summary>
        /// Board edge object, kept here and also passed to the hint sequence as the "BoardEdgeMesh"
        /// actor.
        /// </summary>
        private GameObject EdgeMeshGO;

        /// <summary>
        /// Created once and never replaced: the Update* methods change its fields in place, so the
        /// instance given to the power bar in Awake stays the one being written.
        /// </summary>
        private BottomPanelData PanelData = new BottomPanelData();

        /// <summary>
        /// True if either the power bar's info popup or the power-up manager's info view is open.
        /// </summary>
        public bool IsAnyPopupOpen => PowerBarUiController.IsInfoPopupOpen || GameManager.Instance.PowerUpManager.IsPowerUpInfoOpened;

        protected override void Awake()
        {
            base.Awake();

            PowerBarUiController.SetData(PanelData);
        }

        public void SetMeshGo(GameObject edgeMeshGO)
        {
            EdgeMeshGO = edgeMeshGO;
            // The parameter name has to match the actor name used inside the hint sequence. Call
            // this before the hint is shown so the sequence has the mesh to work with.
            PowerupHintSequence.SetActorParameter("BoardEdgeMesh", EdgeMeshGO);
        }
        
        public void UpdateBucketBlock(BucketData bucketData)
        {
            PanelData.UpdateBucketBlock(bucketData);
        }

        public void UpdateLevel(int level)
        {
            PanelData.UpdateLevel(level);
        }
        
        public void UpdatePowerUpUsage(PowerUpType powerUpType, int usageLeft)
        {
            PanelData.UpdatePowerUpUsage(powerUpType, usageLeft);
        }

        public void UpdatePowerBarProgress(PowerUpType powerUpType, int points, int maxProgress)
        {
            PanelData.UpdatePowerBarProgress(powerUpType, points, maxProgress);
        }
        
        /// <summary>
        /// Only the bucket part of the stored data is applied here. The bucket object is activated
        /// before Refresh in case an earlier flow had hidden it.
        /// </summary>
        public void UpdateView()
        {
            BucketController.gameObject.SetActive(true);
            BucketController.Refresh(PanelData.BucketData);
        }

        /// <summary>
        /// Returns the panel to its starting state: interactive, all four controls enabled, the
        /// menu button shown, and the panel hidden with no animation (instant is true).
        /// </summary>
        public void ResetUI()
        {
            CanvasGroup.interactable = true;
            SetEnabled(true);
            
            ButtonMenu.SetActive(true);
            ShowBottomPanel(false, true);
        }

        public void SetEnabled(bool enabled)
        {
            PowerBarUiController.SetEnabled(enabled);
            BucketController.SetEnabled(enabled);
            ColorRemoverPowerUp.SetEnabled(enabled);
            BombPowerUp.SetEnabled(enabled);
        }

        public bool PanelShown { get; private set; }

        /// <summary>
        /// Each call restarts the chosen sequence from the beginning. PanelShown records the last
        /// request, not whether the animation has finished.
        /// </summary>
        public void ShowBottomPanel(bool show, bool instant = false)
        {
			if (show)
			{
                ShowBucketVerticalSequence.Play(fromBeginning: true, instant: instant);
			}
			else
			{
                HideBucketVerticalSequence.Play(fromBeginning: true, instant: instant);
				
                // Stops a show animation that may still be running so it does not go on moving the
                // panel while it hides.
                ShowBucketVerticalSequence.Stop();
			}

			PanelShown = show;
		}

        /// <summary>
        /// The button is visible only when show is true, booster data exists, the booster's
        /// UnlockLevel is at most latestUnlockedLevel, and currentLevel is above 1. For example,
        /// with UnlockLevel 5: latest 4 hides it, latest 5 with current 1 hides it, and latest 5
        /// with current 2 shows it.
        /// </summary>
        public void ShowBombPowerUp(bool show, int latestUnlockedLevel, int currentLevel)
        {
            if (BombPowerUp.BoosterData == null)
            {
                ShowObject(BombPowerUp.gameObject, false);
                return;
            }

            ShowObject(BombPowerUp.gameObject, show && BombPowerUp.BoosterData.UnlockLevel <= latestUnlockedLevel && currentLevel > 1);
        }
        
        /// <summary>
        /// Uses the same visibility rule as ShowBombPowerUp. Without booster data the button is
        /// always hidden.
        /// </summary>
        public void ShowColorRemoverPowerUp(bool show, int latestUnlockedLevel, int currentLevel)
        {
            if (ColorRemoverPowerUp.BoosterData == null)
            {
                ShowObject(ColorRemoverPowerUp.gameObject, false);
                return;
            }

            ShowObject(ColorRemoverPowerUp.gameObject, show && ColorRemoverPowerUp.BoosterData.UnlockLevel <= latestUnlockedLevel && currentLevel > 1);
        }

        public void ShowMenuButton(bool show)
        {
            ShowObject(ButtonMenu.gameObject, show);
        }
        
        public void ShowPowerBar(bool show)
        {
            ShowObject(PowerBarUiController.gameObject, show);
            // TogglePopup flips the popup's state, so the IsInfoPopupOpen check makes sure hiding
            // the bar only closes an open popup and never opens one.
            if (show == false && PowerBarUiController.IsInfoPopupOpen)
            {
                PowerBarUiController.TogglePopup();
            }
        }

        /// <summary>
        /// Skips SetActive when the object is already in the requested state. The parameter hides
        /// the component's own gameObject property.
        /// </summary>
        private void ShowObject(GameObject gameObject, bool show)
        {
            if (gameObject.activeSelf == show)
                return;        
            gameObject.SetActive(show);   
        }

        /// <summary>
        /// True only when both power-up buttons have booster data assigned.
        /// </summary>
        public bool PowerupDataSet()
        {
            return BombPowerUp.BoosterData != null && ColorRemoverPowerUp.BoosterData != null;
        }

        /// <summary>
        /// None hides the hint and turns hover back on. BlockRemover and ColorRemover set the
        /// sprite and text, lift their button into the hint container, play "Show", stop the game's
        /// hinting and turn hover off. Any other value throws.
        /// </summary>
        public void ShowPowerUpActivatedHint(PowerUpType powerUpType)
        {
	        switch (powerUpType)
	        {
		        case PowerUpType.None:
					// A zero or negative scale on either axis is taken to mean the hint is not
					// shown, so nothing is played and hover is left as it is.
					if (PowerupPnl.localScale.x <= 0 || PowerupPnl.localScale.y <= 0)
					    return;

					PowerupHintSequence.Play("Hide");
					GameManager.Instance.GameUiController.HoverBlockController.IsHoverEnabled = true;
					break;
		        
		        case PowerUpType.BlockRemover:
					PowerupImage.sprite = PowerupOneSprite;
                    PowerupHintTxt.Localize("info.color_bomb");

                    // worldPositionStays is true, so the button keeps its place on screen while it
                    // moves under the hint container.
                    BtnBombPowerUp.transform.SetParent(BtnBombContainer, true);
                    PowerupHintSequence.Play("Show", false);
					
                    GameManager.Instance.StopHinting();
					GameManager.Instance.GameUiController.HoverBlockController.IsHoverEnabled = false;

					break;
		        
		        case PowerUpType.ColorRemover:
					PowerupImage.sprite = PowerupTwoSprite;
                    PowerupHintTxt.Localize("info.color_remover");

                    BtnColorRemoverPowerUp.transform.SetParent(BtnColorRemoverContainer, true);
                    PowerupHintSequence.Play("Show", false);
					
                    GameManager.Instance.StopHinting();
					GameManager.Instance.GameUiController.HoverBlockController.IsHoverEnabled = false;

					break;
		        
		        default:
			        throw new System.NotImplementedException("Not implemented: " + powerUpType);
	        }
        }

        public void SetOriginalPowerupParent()
        {
            // Moves both buttons back, whichever one was lifted, and keeps their world positions.
            BtnColorRemoverPowerUp.transform.SetParent(BtnColorRemoverOriginalContainer, true);
            BtnBombPowerUp.transform.SetParent(BtnBombOriginalContainer, true);
        }
    }
    
    /// <summary>
    /// Plain holder for the panel's state, with no checks on the values it stores.
    /// </summary>
    public class BottomPanelData
    {
        public BucketData BucketData;

        public int Level { get; private set; }
        public PowerUpType PowerBarPowerUp;
        public int PowerBarMaxProgress;
        public int PowerBarProgress;

        /// <summary>
        /// The indexer adds a missing key or overwrites an existing one, so each type keeps only
        /// its latest usage count.
        /// </summary>
        public Dictionary<PowerUpType, int> PowerUpUsages = new Dictionary<PowerUpType, int>();
        
        public void UpdateBucketBlock(BucketData bucketData)
        {
            BucketData = bucketData;
        }

        public void UpdateLevel(int level)
        {
            Level = level;
        }

        public void UpdatePowerUpUsage(PowerUpType powerUpType, int usageLeft)
        {
            PowerUpUsages[powerUpType] = usageLeft;
        }
        
        /// <summary>
        /// Sets only the type. UpdatePowerBarProgress sets the type together with both progress
        /// values.
        /// </summary>
        public void UpdatePowerBarPowerUp(PowerUpType powerUpType)
        {
            PowerBarPowerUp = powerUpType;
        }

        /// <summary>
        /// The values are stored as given, with no clamping of progress to maxProgress.
        /// </summary>
        public void UpdatePowerBarProgress(PowerUpType powerBarPowerUp, int progress, int maxProgress)
        {
            PowerBarPowerUp = powerBarPowerUp;
            PowerBarProgress = progress;
            PowerBarMaxProgress = maxProgress;
        }
    }
}
