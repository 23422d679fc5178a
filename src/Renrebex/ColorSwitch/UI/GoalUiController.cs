using Renrebex.ColorSwitch.GameLogic;
using Renrebex.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI
{
    /// <summary>
    /// One goal of the level: its picture, the count left, and a mark when it is achieved or failed.
    /// </summary>
    public class GoalUiController : MonoBehaviour
    {
        [SerializeField]
        private AtlasImage GoalImage;

        [SerializeField]
        private Text ValueText;

        [SerializeField]
        private GameObject AchievedMark;

        [SerializeField]
        private GameObject FailedMark;

        public void Reset()
        {
            AchievedMark.SetActive(false);
            FailedMark.SetActive(false);
        }

        public void SetGoalType(GoalType goalType, int value)
        {
            gameObject.SetActive(goalType != GoalType.None);
            GoalImage.SetSpriteAndMaterialWithName("goal." + goalType.ToString().ToLowerInvariant());
            SetValue(value);
        }

        public void SetValue(int value)
        {
            ValueText.text = value.ToString();
        }

        /// <summary>
        /// Goals whose pieces fly to the panel are marked when the last one lands, not at once.
        /// </summary>
        public bool IsFlyoutAnimatedGoal(GoalType goalType)
        {
            return goalType == GoalType.Gems || goalType == GoalType.CollectAll || goalType == GoalType.Buttons
                || goalType == GoalType.ClearBoxes;
        }

        public void SetAchieved(GoalStatus status, bool showAchieved, bool showFailed = true)
        {
            AchievedMark.SetActive(showAchieved && status == GoalStatus.Achieved);
            FailedMark.SetActive(showFailed && status == GoalStatus.Failed);
        }
    }
}
