namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// Ink spreads from a block onto its neighbour. The match info is the new ink block; its parent is
    /// the block the ink came from.
    /// </summary>
    public class InkEventData : BoardEventData
    {
        public InkEventData(MatchInfo matchInfo, float duration)
            : base(BoardEventType.Ink, duration)
        {
            MatchInfo = matchInfo;
        }

        public MatchInfo MatchInfo { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} {MatchInfo.ParentIndex}->{MatchInfo.Index}";
        }
    }
}
