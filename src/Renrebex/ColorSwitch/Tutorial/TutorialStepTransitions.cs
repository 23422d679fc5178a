/*
 * Holds the tables the tutorial manager walks. For each trigger it calls Find with the current
 * MainDeluxe step, the trigger and a level, and moves to the matching row's To. FindStep turns a
 * step value into its entry: the Name keys the done preference, and the Controller type is added
 * as a component while the step shows. A value with no entry, such as None, shows nothing and is
 * never checked as done.
 */
using System;
using System.Collections.Generic;
using static Renrebex.Logic.TutorialSM.Enum;

namespace Renrebex.ColorSwitch.Tutorial
{
    /// <summary>
    /// A step of the tutorials: the tutorial it belongs to (its preference name), the component that
    /// shows it, its popup's text and the object its hand points at.
    /// </summary>
    public class TutorialStep
    {
        /// <summary>
        /// FindStep matches on this, and the first entry with a value wins, so each value should
        /// appear once.
        /// </summary>
        public int Value;
        /// <summary>
        /// Every step of one tutorial shares this name, so ending any of them with Done marks them
        /// all done. For example, once Basics ends, LevelTreeL1 and Level1Pregame are skipped too.
        /// </summary>
        public string Name;
        /// <summary>
        /// Must be TutorialStepController or derive from it, since the manager casts the added
        /// component to that type.
        /// </summary>
        public Type Controller;
        /// <summary>
        /// Null leaves the popup hidden when the step starts.
        /// </summary>
        public string PopupKey;
        /// <summary>
        /// The hand goes to the first active object under Main with this name; with no match the
        /// hand stays hidden.
        /// </summary>
        public string HandTarget;
    }

    /// <summary>
    /// A row of the tutorial machine: from a step, a trigger of play (at a level, or any) leads to
    /// the next step.
    /// </summary>
    public class TutorialStepTransition
    {
        public int From;
        public TutorialTriggerTypeEnum Trigger;
        /// <summary>
        /// 0 matches a trigger at any level; otherwise it must equal the display level LevelOf
        /// gives for that trigger.
        /// </summary>
        public int Level;
        public int To;
    }

    /// <summary>
    /// The MainDeluxe tutorials: their steps, and which trigger of play moves the machine from a step
    /// to the next. Done ends the step's tutorial for good; None leaves it to be shown again.
    /// </summary>
    public static class TutorialStepTransitions
    {
        /// <summary>
        /// MoveTo checks for this before anything else. It writes the current step's Name as done
        /// and then moves to None, so this value must differ from every MainDeluxe value a row
        /// leads to.
        /// </summary>
        public const int Done = -1;

        private static TutorialStep Step(int value, string name, Type controller, string popupKey, string handTarget = null)
        {
            return new TutorialStep { Value = value, Name = name, Controller = controller, PopupKey = popupKey, HandTarget = handTarget };
        }

        /// <summary>
        /// Level comes last and defaults to 0 (any level), so most rows leave it out.
        /// </summary>
        private static TutorialStepTransition Row(int from, TutorialTriggerTypeEnum trigger, int to, int level = 0)
        {
            return new TutorialStepTransition { From = from, Trigger = trigger, To = to, Level = level };
        }

        /// <summary>
        /// Each Name should be one of the manager's tutorial names, so the debug actions can mark
        /// it done or reset it.
        /// </summary>
        public static readonly List<TutorialStep> Steps = new List<TutorialStep>
        {
            Step(MainDeluxe.LevelTreeL1, "Basic", typeof(TutMainLevelTree1Deluxe), "tutorial.level_tree", "Level1"),
            Step(MainDeluxe.Level1Pregame, "Basic", typeof(TutMainPregameL1Deluxe), "tutorial.play", "PlayButton"),
            Step(MainDeluxe.Basics, "Basic", typeof(TutMainBasicsDeluxe), "tutorial.basics"),
            Step(MainDeluxe.Level2Pregame, "GoalsStar", typeof(TutMainPregameL2), "tutorial.play", "PlayButton"),
            Step(MainDeluxe.GoalsStar, "GoalsStar", typeof(TutMainGoalsStar), "tutorial.goals_star"),
            Step(MainDeluxe.Level3PregameBoxesL3, "BoxesL3", typeof(TutMainPregameBoxesL3Deluxe), "tutorial.play", "PlayButton"),
            Step(MainDeluxe.BoxesL3, "BoxesL3", typeof(TutMainBoxesL3Deluxe), "tutorial.boxes"),
            Step(MainDeluxe.Gems, "Gems", typeof(TutMainGems), "tutorial.gems"),
            Step(MainDeluxe.RainbowL6, "PowerBar", typeof(TutRainbowL6Deluxe), "tutorial.power_bar"),
            Step(MainDeluxe.Level7Pregame, "Booster1", typeof(TutMainPregameL7), "tutorial.booster", "Boosters0"),
            Step(MainDeluxe.Powerup, "PowerUp1", typeof(TutMainPowerup1Deluxe), "tutorial.powerup", "BombPowerUp"),
            Step(MainDeluxe.Paint, "Paint", typeof(TutorialStepController), "tutorial.paint"),
            Step(MainDeluxe.Level13Menu, "Menu", typeof(TutMainMenuDeluxe), "tutorial.menu", "MenuButton"),
        };

        /// <summary>
        /// Find returns the first match, so order matters. For example, OnLevelClicked at level 2
        /// while at None skips the level 1 row and moves to Level2Pregame, unless GoalsStar is
        /// already done; OnPlayPress then leads to GoalsStar, and OnBlockPlaced to Done. A restart
        /// inside Basic goes back to LevelTreeL1, and inside the others to None, from which the
        /// tutorial starts again. Each row to Done must start from a step in Steps, since the
        /// manager reads that step's Name.
        /// </summary>
        public static readonly List<TutorialStepTransition> Rows = new List<TutorialStepTransition>
        {
            Row(MainDeluxe.None, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.LevelTreeL1, 1),
            Row(MainDeluxe.None, TutorialTriggerTypeEnum.OnLevelClicked, MainDeluxe.Level1Pregame, 1),
            Row(MainDeluxe.LevelTreeL1, TutorialTriggerTypeEnum.OnLevelClicked, MainDeluxe.Level1Pregame),
            Row(MainDeluxe.Level1Pregame, TutorialTriggerTypeEnum.OnPlayPress, MainDeluxe.Basics),
            Row(MainDeluxe.Level1Pregame, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.LevelTreeL1),
            Row(MainDeluxe.Basics, TutorialTriggerTypeEnum.OnBlockPlaced, Done),
            Row(MainDeluxe.Basics, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.LevelTreeL1),

            Row(MainDeluxe.None, TutorialTriggerTypeEnum.OnLevelClicked, MainDeluxe.Level2Pregame, 2),
            Row(MainDeluxe.Level2Pregame, TutorialTriggerTypeEnum.OnPlayPress, MainDeluxe.GoalsStar),
            Row(MainDeluxe.Level2Pregame, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.None),
            Row(MainDeluxe.GoalsStar, TutorialTriggerTypeEnum.OnBlockPlaced, Done),
            Row(MainDeluxe.GoalsStar, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.None),

            Row(MainDeluxe.None, TutorialTriggerTypeEnum.OnLevelClicked, MainDeluxe.Level3PregameBoxesL3, 3),
            Row(MainDeluxe.Level3PregameBoxesL3, TutorialTriggerTypeEnum.OnPlayPress, MainDeluxe.BoxesL3),
            Row(MainDeluxe.Level3PregameBoxesL3, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.None),
            Row(MainDeluxe.BoxesL3, TutorialTriggerTypeEnum.OnBlockPlaced, Done),
            Row(MainDeluxe.BoxesL3, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.None),

            Row(MainDeluxe.None, TutorialTriggerTypeEnum.OnPlayPress, MainDeluxe.Gems, 5),
            Row(MainDeluxe.Gems, TutorialTriggerTypeEnum.OnBlockPlaced, Done),
            Row(MainDeluxe.Gems, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.None),

            Row(MainDeluxe.None, TutorialTriggerTypeEnum.OnPlayPress, MainDeluxe.RainbowL6, 6),
            Row(MainDeluxe.RainbowL6, TutorialTriggerTypeEnum.OnBlockPlaced, Done),
            Row(MainDeluxe.RainbowL6, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.None),

            Row(MainDeluxe.None, TutorialTriggerTypeEnum.OnLevelClicked, MainDeluxe.Level7Pregame, 7),
            Row(MainDeluxe.Level7Pregame, TutorialTriggerTypeEnum.OnPlayPress, Done),
            Row(MainDeluxe.Level7Pregame, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.None),

            Row(MainDeluxe.None, TutorialTriggerTypeEnum.OnPlayPress, MainDeluxe.Powerup, 8),
            Row(MainDeluxe.Powerup, TutorialTriggerTypeEnum.OnPowerupClicked, Done),
            Row(MainDeluxe.Powerup, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.None),

            Row(MainDeluxe.None, TutorialTriggerTypeEnum.OnPlayPress, MainDeluxe.Paint, 9),
            Row(MainDeluxe.Paint, TutorialTriggerTypeEnum.OnBlockPlaced, Done),
            Row(MainDeluxe.Paint, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.None),

            Row(MainDeluxe.None, TutorialTriggerTypeEnum.OnLevelRestart, MainDeluxe.Level13Menu, 13),
            Row(MainDeluxe.Level13Menu, TutorialTriggerTypeEnum.OnLevelClicked, Done),
        };

        /// <summary>
        /// Returns null when no step has the value, as for None.
        /// </summary>
        public static TutorialStep FindStep(int value)
        {
            return Steps.Find(step => step.Value == value);
        }

        /// <summary>
        /// The row for the trigger from the step, at the level the trigger comes at.
        /// </summary>
        public static TutorialStepTransition Find(int from, TutorialTriggerTypeEnum trigger, int level)
        {
            // Scans Rows in order and returns the first match, or null, which the manager treats
            // as no move.
            return Rows.Find(row => row.From == from && row.Trigger == trigger && (row.Level == 0 || row.Level == level));
        }
    }
}
