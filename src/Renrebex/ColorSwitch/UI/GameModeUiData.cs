/*
 * Holds up to two level goals, each with a type, a displayed value and an achieved status, plus
 * the GameOver and Reset flags the UI reads. Values are looked up by goal type, checking Goal1Type
 * first and then Goal2Type, so UpdateGameMode has to set the types before any value call has an
 * effect. UpdateGoalValue lowers a value by one step per call, while SetGoalValue jumps straight
 * to the target.
 */
using Renrebex.ColorSwitch.GameLogic;

namespace Renrebex.ColorSwitch.UI
{
    public class GameModeUiData
    {
        public GoalType Goal1Type { get; private set; }
        public GoalType Goal2Type { get; private set; }

        public int Goal1Value { get; private set; }
        
        public int Goal2Value { get; private set; }
        
        public GoalStatus Goal1Achieved { get; private set; }
        
        public GoalStatus Goal2Achieved { get; private set; }

        public bool GameOver { get; set; }
        
        public bool Reset { get; set; } 

        /// <summary>
        /// None is ignored, and so is a type that matches neither goal. If both goals share a type,
        /// goal 1 gets the value. Example: Goal1Value is 10 and the target is 7; repeated calls
        /// give 9, 8, 7 and then no change. A target of 12 jumps straight to 12.
        /// </summary>
        public void UpdateGoalValue(GoalType type, int value)
        {
            if (type == GoalType.None)
                return;
            
            if (type == Goal1Type)
            {
                UpdateGoal1Value(value);
                return;
            }
            
            if (type == Goal2Type)
            {
                UpdateGoal2Value(value);
                return;
            }
        }
        /// <summary>
        /// Same type matching as UpdateGoalValue, but the value is written at once, with no
        /// stepping.
        /// </summary>
        public void SetGoalValue(GoalType type, int value)
        {
            
            if (type == GoalType.None)
                return;
            
            if (type == Goal1Type)
            {
                SetGoalValue1(value);
                return;
            }
            
            if (type == Goal2Type)
            {
                SetGoalValue2(value);
                return;
            }
        }

        private void UpdateGoal1Value(int value)
        {
            if (Goal1Value == value)
                return;

            if (value < Goal1Value) //have to animate from higher to lower
            {
                Goal1Value--;
            }
            else
            {
                Goal1Value = value;
            }
        }

        private void UpdateGoal2Value(int value)
        {
            if (Goal2Value == value)
                return;

            if (value < Goal2Value) //have to animate from higher to lower
            {
                Goal2Value--;
            }
            else
            {
                Goal2Value = value;
            }
        }

        private void SetGoalValue1(int value)
        {
            if (Goal1Value == value)
                return;

            Goal1Value = value;
        }

        private void SetGoalValue2(int value)
        {
            if (Goal2Value == value)
                return;

            Goal2Value = value;
        }

        /// <summary>
        /// Only changes the types. The values and achieved status stay as they were.
        /// </summary>
        public void UpdateGameMode(GoalType goal1, GoalType goal2)
        {
            Goal1Type = goal1;
            Goal2Type = goal2;
        }

        public void UpdateGoal1Achieved(GoalStatus goal)
        {
            if (Goal1Achieved == goal)
                return;

            Goal1Achieved = goal;
        }
        
        public void UpdateGoal2Achieved(GoalStatus goal)
        {
            if (Goal2Achieved == goal)
                return;

            Goal2Achieved = goal;
        }
        
        public void UpdateGameOver(bool gameOver)
        {
            if (GameOver == gameOver)
                return;

            GameOver = gameOver;
        }
        
        /// <summary>
        /// GameOver is cleared only when the Reset flag actually changes value.
        /// </summary>
        public void UpdateReset(bool reset)
        {
            if (Reset == reset)
                return; 

            Reset = reset;
            GameOver = false;
        }

        /// <summary>
        /// A None argument can match an empty slot: with Goal1Type set and Goal2Type None,
        /// GetGoalValue(None) returns Goal2Value rather than -1.
        /// </summary>
        public int GetGoalValue(GoalType type)
        {
            if (type == Goal1Type)
                return Goal1Value;
            
            if (type == Goal2Type)
                return Goal2Value;

            return -1;
        }

        /// <summary>
        /// True only when both goal slots have a type other than None.
        /// </summary>
        public bool AreMultipleGoals => Goal1Type != GoalType.None && Goal2Type != GoalType.None;
    }
}
