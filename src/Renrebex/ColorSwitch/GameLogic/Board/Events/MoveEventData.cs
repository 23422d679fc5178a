/*
 * Describes one falling block for the view, from the cell it left to the cell it lands in;
 * BoardEvents.Add sets its StartTime to the current resolve clock.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// A block falls from one cell to another.
    /// </summary>
    public class MoveEventData : BoardEventData
    {
        public MoveEventData(BlockData blockData, PositionIndex from, PositionIndex to, float duration)
            : base(BoardEventType.Move, duration)
        {
            BlockData = blockData;
            From = from;
            To = to;
        }

        public BlockData BlockData { get; private set; }

        public PositionIndex From { get; private set; }

        public PositionIndex To { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} {BlockData.AsciiArt()}{From}->{To}";
        }
    }
}
