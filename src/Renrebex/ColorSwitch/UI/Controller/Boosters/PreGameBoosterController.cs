/*
 * Drives a booster slot shown before a level starts, extending the shared booster controller with
 * a lock state and equip animations. The lock state comes from the current level and a tutorial
 * flag. It is shown by hiding the booster image, swapping the number and lock badges, and
 * disabling the button. Marking the booster used or unused first fast-forwards any running
 * sequence, then plays the equip or unequip sequence, whose end callback updates the amount label.
 */
using UnityEngine;
using UnityEngine.UI;
using Renrebex.Logic;
using Renrebex.UI;
using Bradalia.Raven;
using Renrebex.ColorSwitch.Model;
using Renrebex.ColorSwitch.Tutorial;

namespace Renrebex.ColorSwitch.UI.Controller.Boosters
{
    public class PreGameBoosterController : BoosterController
    {
        [SerializeField]
        AtlasImage BoosterUsedImage;

        [SerializeField]
        GameObject LockImage;

        [SerializeField]
        GameObject BoosterNumberImage;

        [SerializeField]
        RavenSequence BoosterEquippedSequence;

        [SerializeField]
        RavenSequence BoosterUnequippedSequence;


        public override BoosterData BoosterData
        {
            get
            {
                return base.BoosterData;
            }
            set
            {
                base.BoosterData = value;
                // Assigning new data collapses the used marker to zero scale, so it starts hidden
                // whenever data is set.
                BoosterUsedImage.transform.localScale = Vector3.zero;
            }
        }


        public void SetBoosterLockedState(int currentLevel)
        {
            bool unlockedByLevel = BoosterData.UnlockLevel <= currentLevel;
            bool unlockedByTutorial = Manager<TutorialManager>.Instance.IsTutorialStepDone(BoosterData.TutorialPrefKey);
            // Either condition unlocks. With UnlockLevel 5 and currentLevel 4, the booster stays
            // locked unless the tutorial step under TutorialPrefKey is done.
            bool isUnlocked = unlockedByLevel || unlockedByTutorial;

            // Only alpha changes and the existing RGB is kept, so a locked booster image becomes
            // fully transparent rather than recolored.
            if (isUnlocked)
            {
                BoosterImage.color = new Color(BoosterImage.color.r, BoosterImage.color.g, BoosterImage.color.b, 1f);
            }
            else
            {
                BoosterImage.color = new Color(BoosterImage.color.r, BoosterImage.color.g, BoosterImage.color.b, 0f);
            }
            BoosterNumberImage.SetActive(isUnlocked);
            LockImage.SetActive(!isUnlocked);
            BoosterButton.interactable = isUnlocked;
        }

        public override void SetBoosterUsed(bool used)
        {
            base.SetBoosterUsed(used);

            // Any sequence still running is settled before the next one starts. The end delegate
            // is assigned with =, so only the lambda from the latest call stays attached.
            FastforwardPlayingSequences();
            if (used)
            {
                BoosterEquippedSequence.e_OnEndDelegate = sequence => OnEquippedBooster();
                BoosterEquippedSequence.Play(true, false);
            }
            else
            {
                BoosterUnequippedSequence.e_OnEndDelegate = sequence => OnUnequippedBooster();
                BoosterUnequippedSequence.Play(true, false);
            }
        }

        public void FastforwardPlayingSequences()
        {
            if (BoosterEquippedSequence.Playing)
            {
                BoosterEquippedSequence.Play(false, true);
            }
            if (BoosterUnequippedSequence.Playing)
            {
                BoosterUnequippedSequence.Play(false, true);
            }
            if (BoosterBoughtSequence.Playing)
            {
                BoosterBoughtSequence.Play(false, true);
            }
        }

        public void OnEquippedBooster()
        {
            // Runs at the end of the equip sequence. The -1 here and the 0 in OnUnequippedBooster
            // are handed to the base class's SetBoosterAmountLabel.
            SetBoosterAmountLabel(-1);
        }

        public void OnUnequippedBooster()
        {
            SetBoosterAmountLabel(0);
        }

        public bool IsBoosterUsed()
        {
            return m_BoosterData.IsBoosterUsed;
        }
    }
}
