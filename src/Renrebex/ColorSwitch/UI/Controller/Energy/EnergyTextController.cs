/*
 * Shows the lives counter and its countdowns, switching between a number-plus-timer layout and an
 * unlimited-lives layout. Awake resolves MainGameLogic, optionally subscribes to its life events,
 * and renders once. Each pre-update tick refreshes only the timers, while life events refresh
 * everything. When ShouldUpdateNumberOfLivesInRuntime is false, nothing is subscribed and the
 * per-tick and visibility updates return early, so the display keeps what Awake drew. Visibility
 * toggles call OnLivesUpdated again after changing an object, so the texts are redrawn for the
 * newly shown layout.
 */
using System;
using UnityEngine;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.Logic;
using Renrebex.UI;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI.Controller.Energy
{
    public class EnergyTextController : BucketUpdateBehaviour
    {
        [SerializeField]
        private Localizer EnergyTimerText;

        [SerializeField]
        private Text EnergyNumText;

        [SerializeField]
        private Text UnlimiteEnergyTimerText;

        [SerializeField]
        private GameObject UnlimitedImage;

        [SerializeField]
        private GameObject PlusButton;

        /// <summary>
        /// Read in Awake to decide whether to subscribe, and checked again on every tick and every
        /// visibility update.
        /// </summary>
        public bool ShouldUpdateNumberOfLivesInRuntime = true;

        private MainGameLogic MainGameLogic;

        protected override void Awake()
        {
            base.Awake();

            MainGameLogic = Manager<Main>.Instance.MainGameLogic;

            if (ShouldUpdateNumberOfLivesInRuntime)
            {
                AddEvents();
            }

            OnLivesUpdated();
        }

        public override void OnPreUpdate(float deltaTime)
        {
            base.OnPreUpdate(deltaTime);

            OnLivesTimerUpdated();
        }

        public void OnLivesUpdated()
        {
            OnLivesUpdated(0);
        }

        /// <summary>
        /// With full lives and no unlimited mode, the timer text shows the "energy.full" key. Below
        /// max, the count and the next-life countdown are shown. The unlimited case updates only
        /// its own timer.
        /// </summary>
        public void OnLivesUpdated(int lifeIndex)
        {
            if (MainGameLogic.HasMaxLives)
            {
                if (MainGameLogic.IsUnlimitedLivesActivated)
                {
                    UpdateUnlimitedLivesTimer();
                }
                else
                {
                    EnergyTimerText.Localize("energy.full");
                    EnergyNumText.text = $"{MainGameLogic.Lives}";
                }
            }
            else
            {
                EnergyNumText.text = $"{MainGameLogic.Lives}";
                UpdateFirstLifeTimer();
            }
            UpdateUnlimitedLivesIndicator();
        }

        private void OnLivesTimerUpdated()
        {
            if (!ShouldUpdateNumberOfLivesInRuntime)
            {
                return;
            }

            // Unlike OnLivesUpdated, only timers are touched here; the full-lives, non-unlimited
            // case writes nothing.
            if (MainGameLogic.HasMaxLives)
            {
                if (MainGameLogic.IsUnlimitedLivesActivated)
                {
                    UpdateUnlimitedLivesTimer();
                }
            }
            else
            {
                UpdateFirstLifeTimer();
            }
            UpdateUnlimitedLivesIndicator();
        }

        void UpdateUnlimitedLivesTimer()
        {
            var timeLeft = MainGameLogic.TimeUntilUnlimitedLivesActivationEnd;
            // Adding one second makes the display round up, so 0.4 s left shows 0:00:01 rather
            // than 0:00:00. Hours use TotalHours, so 26 h 5 min 3 s left becomes 26:05:04.
            timeLeft = timeLeft.Add(new TimeSpan(0, 0, seconds: 1));
            UnlimiteEnergyTimerText.text = string.Format("{0:0}:{1:00}:{2:00}", (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);
        }

        void UpdateFirstLifeTimer()
        {
            var timeLeft = MainGameLogic.TimeUntilNextFreeLife;
            timeLeft = timeLeft.Add(new TimeSpan(0, 0, seconds: 1));
            // Only the Minutes and Seconds components are printed, so whole hours left are not
            // shown. With 4 min 59.6 s left, the added second gives 05:00.
            EnergyTimerText.GetText().text = string.Format("{0:00}:{1:00}", timeLeft.Minutes, timeLeft.Seconds);
        }

        void UpdateUnlimitedLivesIndicator()
        {
            if (!ShouldUpdateNumberOfLivesInRuntime)
            {
                return;
            }
            UpdateNumberOfLivesTexts();
            UpdateEnergyTimerText();
        }

        public void UpdateNumberOfLivesTexts()
        {
            if (MainGameLogic.IsUnlimitedLivesActivated)
            {
                // Each toggle is followed by OnLivesUpdated, which comes back here. The re-entry
                // ends because the object just toggled already has its new state, so that branch
                // is skipped on the second pass.
                if (!UnlimitedImage.activeInHierarchy)
                {
                    UnlimitedImage.gameObject.SetActive(true);
                    OnLivesUpdated();
                }

                if (EnergyNumText.gameObject.activeSelf)
                {
                    EnergyNumText.gameObject.SetActive(false);
                }
                if (PlusButton != null && PlusButton.gameObject.activeSelf)
                {
                    PlusButton.gameObject.SetActive(false);
                    // Anchored x is 25.2 with the plus button hidden and 13 with it shown; y is
                    // preserved.
                    UnlimiteEnergyTimerText.rectTransform.anchoredPosition = new Vector2(25.2f, UnlimiteEnergyTimerText.rectTransform.anchoredPosition.y);
                }
            }
            else
            {
                if (UnlimitedImage.activeInHierarchy)
                {
                    UnlimitedImage.SetActive(false);
                }

                if (!EnergyNumText.gameObject.activeSelf)
                {
                    EnergyNumText.gameObject.SetActive(true);
                    OnLivesUpdated();
                }
                
                // If EnergyNumText was just shown, the nested OnLivesUpdated above may already
                // have shown the plus button, in which case this branch is skipped.
                if (PlusButton != null && !PlusButton.gameObject.activeSelf)
                {
                    PlusButton.gameObject.SetActive(true);
                    UnlimiteEnergyTimerText.rectTransform.anchoredPosition = new Vector2(13f, UnlimiteEnergyTimerText.rectTransform.anchoredPosition.y);
                    OnLivesUpdated();
                }
            }
        }

        public void UpdateEnergyTimerText()
        {
            if (MainGameLogic.IsUnlimitedLivesActivated)
            {
                if (!UnlimiteEnergyTimerText.gameObject.activeInHierarchy)
                {
                    UnlimiteEnergyTimerText.gameObject.SetActive(true);
                    OnLivesUpdated();
                }

                if (EnergyTimerText.gameObject.activeSelf)
                {
                    EnergyTimerText.gameObject.SetActive(false);
                }
            }
            else
            {
                if (UnlimiteEnergyTimerText.gameObject.activeInHierarchy)
                {
                    UnlimiteEnergyTimerText.gameObject.SetActive(false);
                }

                if (!EnergyTimerText.gameObject.activeSelf)
                {
                    EnergyTimerText.gameObject.SetActive(true);
                    OnLivesUpdated();
                }
            }
        }

        void OnDestroy()
        {
            RemoveEvents();
        }

        public void AddEvents()
        {
            // Removing first means repeated AddEvents calls never attach OnLivesUpdated twice,
            // since removing a handler that is not subscribed does nothing.
            RemoveEvents();
            
            MainGameLogic.OnLifeChange += OnLivesUpdated;
            MainGameLogic.OnUnlimitedLifeChange += OnLivesUpdated;
        }

        public void RemoveEvents()
        {
            MainGameLogic.OnLifeChange -= OnLivesUpdated;
            MainGameLogic.OnUnlimitedLifeChange -= OnLivesUpdated;
        }
    }
}
