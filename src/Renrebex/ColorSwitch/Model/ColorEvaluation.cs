using System.Collections.Generic;
using System.Text;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using UnityEngine;

namespace Renrebex.ColorSwitch.Model
{
    /// <summary>
    /// How good each cell of the board is for placing one colour: Grades[row, column]. The cells
    /// graded above zero are the candidates, best first.
    /// </summary>
    public class ColorEvaluation
    {
        private readonly List<PositionIndex> Candidates = new List<PositionIndex>();

        public ColorEvaluation(ColorType color, int rows, int columns)
        {
            Color = color;
            Grades = new int[rows, columns];
        }

        public ColorType Color { get; private set; }

        public int[,] Grades { get; private set; }

        public int BestGrade { get; private set; }

        public int CandidatesCount => Candidates.Count;

        public void Clear()
        {
            System.Array.Clear(Grades, 0, Grades.Length);
            Candidates.Clear();
            BestGrade = 0;
        }

        /// <summary>
        /// Clears what grading one cell left on the others: the marks on valued blocks and, with
        /// matchable set, the blocks of this colour that the match search went through.
        /// </summary>
        public void ClearGrades(GameBlockData[][] blocks, bool matchable)
        {
            for (var row = 0; row < Grades.GetLength(0); row++)
            {
                for (var column = 0; column < Grades.GetLength(1); column++)
                {
                    var block = blocks[row][column];
                    if (Grades[row, column] < 0 || (matchable && block != null && block.IsColor && block.IsSameColor(Color)))
                    {
                        Grades[row, column] = 0;
                    }
                }
            }
        }

        public void SetCandidates()
        {
            Candidates.Clear();
            for (var row = 0; row < Grades.GetLength(0); row++)
            {
                for (var column = 0; column < Grades.GetLength(1); column++)
                {
                    if (Grades[row, column] > 0)
                    {
                        Candidates.Add(new PositionIndex(row, column));
                    }
                }
            }
            Candidates.Sort((a, b) => Grades[b.Row, b.Column].CompareTo(Grades[a.Row, a.Column]));
            BestGrade = Candidates.Count > 0 ? Grades[Candidates[0].Row, Candidates[0].Column] : 0;
        }

        /// <summary>
        /// The candidate at that rank, the nearest one past the end, or null when there is none.
        /// </summary>
        public PositionIndex GetCandidate(int index)
        {
            if (Candidates.Count == 0)
            {
                return null;
            }
            return Candidates[Mathf.Clamp(index, 0, Candidates.Count - 1)];
        }

        /// <summary>
        /// The candidate a player of that ability would take: ability 1 takes the best and 0 the
        /// worst, give or take the deviation.
        /// </summary>
        public PositionIndex GetCandidate(float ability, float deviation)
        {
            var rank = 1f - ability + GamePlayRandom.NextFloat(2f * deviation) - deviation;
            return GetCandidate(Mathf.RoundToInt(Mathf.Clamp01(rank) * (Candidates.Count - 1)));
        }

        public void PrintGrades()
        {
            var builder = new StringBuilder(Color.ToString());
            for (var row = Grades.GetLength(0) - 1; row >= 0; row--)
            {
                builder.AppendLine();
                for (var column = 0; column < Grades.GetLength(1); column++)
                {
                    builder.Append(Grades[row, column].ToString().PadLeft(4));
                }
            }
            Debug.Log(builder.ToString());
        }
    }
}
