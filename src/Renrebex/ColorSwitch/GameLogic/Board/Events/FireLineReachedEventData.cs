namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// The blocks have reached the fire line and the block in this cell burns.
    /// </summary>
    public class FireLineReachedEventData : BoardEventData
    {
        public FireLineReachedEventData(PositionIndex index, float duration, BlockType blockType, bool hasOverlay)
            : base(BoardEventType.GlueReached, duration)
        {
            Index = index;
            BlockType = blockType;
            HasOverlay = hasOverlay;
        }

        public PositionIndex Index { get; private set; }

        public BlockType BlockType { get; private set; }

        public bool HasOverlay { get; private set; }

        /// <summary>
        /// The glue itself, where the fire starts.
        /// </summary>
        public bool IsFireReachedSource => BlockType == BlockType.Fire;

        public override string ToString()
        {
            return $"{base.ToString()} {BlockType}{Index}";
        }
    }
}
