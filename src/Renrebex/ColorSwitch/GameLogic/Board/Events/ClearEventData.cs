namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// A block leaves the board whole: a button falls out at the bottom.
    /// </summary>
    public class ClearEventData : BoardEventData
    {
        public ClearEventData(BlockData blockData, float duration)
            : base(BoardEventType.Clear, duration)
        {
            BlockData = blockData;
        }

        public BlockData BlockData { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} {BlockData.AsciiArt()}{BlockData.Index}";
        }
    }
}
