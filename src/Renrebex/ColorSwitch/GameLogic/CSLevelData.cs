using System;
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.GameLevel;
using Renrebex.ColorSwitch.Hrle.Data;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// A level as it ships: the board, its colours and moves, its goals and star scores, how the
    /// bucket and the trash behave, and its blocks. Loaded as an asset from Resources.
    /// </summary>
    public class CSLevelData : ScriptableObject
    {
        [Serializable]
        public class Goal
        {
            public GoalType Type;
            public int Count;
        }

        public int Rows;
        public int Columns;
        /// <summary>
        /// How many colours play, the first ones of ColorType.
        /// </summary>
        public int Colors;
        public int Moves;
        public List<Goal> Goals = new List<Goal>();
        public int[] StarScores = new int[3];
        public HintType HintType = HintType.Default;
        public int PowerBarPoints;
        public BucketSequence BucketSequence = BucketSequence.RandomMax3;
        /// <summary>
        /// Trash blocks dropped after each move, and the chance in percent of each way of picking
        /// their colours.
        /// </summary>
        public int TrashCount;
        public TrashReactivityContainer TrashReactivity;
        /// <summary>
        /// Trash dumpers also fill every free cell below them.
        /// </summary>
        public bool LimitTrash;
        public int GoodChanceCooldown;
        public float GoodChanceTimeToShow;
        public int GoodChanceMaxPerLvl;
        public CSLevelBlockData BlockData = new CSLevelBlockData();

        [NonSerialized]
        public HrleLevel HrleLevel;

        public int BlockCount => Rows * Columns;

        public bool HasGoal(GoalType goalType)
        {
            return Goals.Exists(goal => goal.Type == goalType);
        }
    }
}
