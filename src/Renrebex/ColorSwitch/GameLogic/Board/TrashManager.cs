using System.Collections.Generic;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// The trash dropped after each move: how many blocks, how their colours are picked, and the
    /// trash dumpers that feed the cells below them.
    /// </summary>
    public class TrashManager
    {
        private TrashReactivityContainer TrashReactivity;

        public List<PositionIndex> TrashDumpers { get; private set; } = new List<PositionIndex>();

        public int TrashCount { get; private set; }

        /// <param name="trashReactivity">HRLE's trash reactivity, used over the level's when set.</param>
        public void Init(CSLevelData levelData, TrashReactivityContainer trashReactivity = null)
        {
            TrashCount = levelData.TrashCount;
            TrashReactivity = trashReactivity ?? levelData.TrashReactivity;
            TrashDumpers.Clear();
        }

        public void AddTrashDumper(PositionIndex index)
        {
            TrashDumpers.Add(index);
        }

        /// <summary>
        /// The nearest dumper above the cell, in its column; null when there is none.
        /// </summary>
        public PositionIndex GetTrashDumpsterAbove(PositionIndex index)
        {
            PositionIndex nearest = null;
            foreach (var dumper in TrashDumpers)
            {
                if (dumper.Column == index.Column && dumper.Row > index.Row && (nearest == null || dumper.Row < nearest.Row))
                {
                    nearest = dumper;
                }
            }
            return nearest;
        }

        /// <summary>
        /// How the next trash picks its colours: drawn by the reactivity chances, random without them.
        /// </summary>
        public TrashReactivityMode NextTrashReactivityMode()
        {
            var mode = TrashReactivity == null ? TrashReactivityMode.None : TrashReactivity.PickMode();
            return mode == TrashReactivityMode.None ? TrashReactivityMode.Random : mode;
        }
    }
}
