namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// A block is hit: by a match, a line or star blast, a rocket or a neighbouring burst. The match
    /// info holds the block as it was, with how it was hit and the score it gave.
    /// </summary>
    public class BurstEventData : BoardEventData
    {
        public BurstEventData(MatchInfo matchInfo, float duration)
            : base(BoardEventType.Burst, duration)
        {
            MatchInfo = matchInfo;
        }

        public MatchInfo MatchInfo { get; private set; }

        public PositionIndex Index => MatchInfo.Index;

        public override string ToString()
        {
            return $"{base.ToString()} {MatchInfo.AsciiArt()}{Index} {MatchInfo.BurstType}";
        }
    }
}
