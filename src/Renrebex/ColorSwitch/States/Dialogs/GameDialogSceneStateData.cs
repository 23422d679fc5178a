using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Utils;
using Renrebex.ColorSwitch.Model;
using Renrebex.ColorSwitch.UI;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// What the pre-game and post-game show of a level: its number and the player's furthest level,
    /// its goals with the count each asks for and whether they were met, the stars and score, and
    /// the boosters.
    /// </summary>
    public class GameDialogSceneStateData
    {
        public int DisplayLevel { get; set; }

        public int UnlockedLevel { get; set; }

        public Pair<GoalType, int> Goal1Stats { get; set; }

        public Pair<GoalType, int> Goal2Stats { get; set; }

        public GoalStatus IsGoal1Achieved { get; set; }

        public GoalStatus IsGoal2Achieved { get; set; }

        public int Stars { get; set; }

        public int Score { get; set; }

        public List<BoosterData> BoosterData { get; set; }
    }
}
