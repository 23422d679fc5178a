using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Level.Data;

namespace Renrebex.ColorSwitch.GameLogic.Utils
{
    public static class UtilsTile
    {
        /// <summary>
        /// The lowest row of the layer's entries in the column, or -1 when it has none there.
        /// </summary>
        public static int GetRow(int column, List<EditorBlockData> layer)
        {
            var row = -1;
            foreach (var entry in layer)
            {
                var index = entry.BlockData.Index;
                if (index.Column == column && (row < 0 || index.Row < row))
                {
                    row = index.Row;
                }
            }
            return row;
        }
    }
}
