/*
 * Carries one shifter step: the cell the shifter leaves, the cell it reaches, and the duration
 * handed to the base event; ToString adds both cells as From->To after the base text.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// A shifter moves over to another block.
    /// </summary>
    public class ShiftEventData : BoardEventData
    {
        public ShiftEventData(PositionIndex from, PositionIndex to, float duration)
            : base(BoardEventType.Shift, duration)
        {
            From = from;
            To = to;
        }

        public PositionIndex From { get; private set; }

        public PositionIndex To { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} {From}->{To}";
        }
    }
}
