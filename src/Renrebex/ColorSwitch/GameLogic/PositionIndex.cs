using System;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// A cell of the board: row 0 is the bottom row, column 0 the left one. Two indices with the
    /// same row and column are equal.
    /// </summary>
    [Serializable]
    public class PositionIndex
    {
        [SerializeField]
        private int row;

        [SerializeField]
        private int column;

        public PositionIndex(int row, int column)
        {
            this.row = row;
            this.column = column;
        }

        public int Row => row;

        public int Column => column;

        public override bool Equals(object obj)
        {
            var other = obj as PositionIndex;
            return other != null && other.row == row && other.column == column;
        }

        public override int GetHashCode()
        {
            return row * 397 ^ column;
        }

        public override string ToString()
        {
            return $"({row},{column})";
        }
    }
}
