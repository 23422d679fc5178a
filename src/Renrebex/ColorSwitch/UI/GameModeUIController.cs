/*
 * Copies a GameModeUiData object into two goal widgets by checking it every frame. When the data's
 * Reset flag is set, Update clears the flag, resets both goals, sizes the layout for one or two
 * goals and assigns the goal types. After that, on every frame, it pushes the current values. It
 * also pushes the achieved status for goals that are not animated by a flyout.
 */
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.Logic;
using Renrebex.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI
{
    public class GameModeUIController : MonoBehaviour
    {
        [Header("UI Components")]

        [SerializeField]
        private Localizer GoalModeTxt;
        
        [Header("Game modes")] 
        
        [SerializeField] 
        private GoalUiController GameModeGoal1;
        
        [SerializeField] 
        private GoalUiController GameModeGoal2;

        [SerializeField, Header("Goal labels")]
        private LayoutElement Goal1LayoutElement;
        [SerializeField]
        private LayoutElement Goal2LayoutElement;
        [SerializeField]
        private LayoutElement GameModeIconLayout1;
        [SerializeField]
        private LayoutElement GameModeIconLayout2;

        private int GoalScore;
        private int GoalScoreStars;
        [SerializeField]
        private float SingleGoalHeight = 100f;
        [SerializeField]
        private float DoubleGoalHeight = 77.05f;

        public GameModeUiData GameModeUiData = new GameModeUiData();

        public void SetData(GameModeUiData panelData)
        {
            GameModeUiData = panelData;
            // Uses the "game.mode" keys. A later reset in Update overwrites this text with the
            // "game.header" keys.
            GoalModeTxt.Localize(!GameModeUiData.AreMultipleGoals ? "game.mode.goal" : "game.mode.goals");
        }
        void Update()
        {
            if (GameModeUiData.Reset)
            {
                // Cleared first, so each time the flag is set the reset work runs once.
                GameModeUiData.Reset = false;
                GameModeGoal1.Reset();
                GameModeGoal2.Reset();

                // Both label layout elements are active only when two goals are shown.
                Goal2LayoutElement.enabled = Goal1LayoutElement.enabled = GameModeUiData.AreMultipleGoals;

                if (GameModeUiData.AreMultipleGoals)
                {
                    GameModeIconLayout2.preferredHeight = GameModeIconLayout1.preferredHeight = DoubleGoalHeight;
                }
                else
                {
                    // Single-goal mode sets only the first icon's height. The second keeps
                    // whatever height it had before.
                    GameModeIconLayout1.preferredHeight = SingleGoalHeight;
                }
                
                GameModeGoal1.SetGoalType(GameModeUiData.Goal1Type, GameModeUiData.Goal1Value);
                GameModeGoal2.SetGoalType(GameModeUiData.Goal2Type, GameModeUiData.Goal2Value);
                
                GoalModeTxt.Localize(!GameModeUiData.AreMultipleGoals ? "game.header.goal" : "game.header.goals");
            }
            
            // Runs every frame, so values written into the data show up without any call to this
            // controller.
            GameModeGoal1.SetValue(GameModeUiData.Goal1Value);
            GameModeGoal2.SetValue(GameModeUiData.Goal2Value);
            
            if (!GameModeGoal1.IsFlyoutAnimatedGoal(GameModeUiData.Goal1Type))
            {
                GameModeGoal1.SetAchieved(GameModeUiData.Goal1Achieved, true, true);
            }
            if (!GameModeGoal1.IsFlyoutAnimatedGoal(GameModeUiData.Goal2Type))
            {
                GameModeGoal2.SetAchieved(GameModeUiData.Goal2Achieved, true, true);
            }
        }
    }
}
