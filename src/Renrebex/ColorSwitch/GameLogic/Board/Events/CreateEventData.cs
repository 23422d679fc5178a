namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// A block appears: placed from the bucket, popped at the start of a level or by a booster, made
    /// by a long match, or dropped as trash.
    /// </summary>
    public class CreateEventData : BoardEventData
    {
        public CreateEventData(BlockData blockData, MatchInfo matchInfo, float duration, CreateType createType)
            : this(blockData, matchInfo, duration, null, createType)
        {
        }

        /// <param name="glueNeighbours">For glue: whether there is glue left and right, and a block
        /// below left and below right.</param>
        public CreateEventData(BlockData blockData, MatchInfo matchInfo, float duration, bool[] glueNeighbours, CreateType createType)
            : base(BoardEventType.Create, duration)
        {
            BlockData = blockData;
            MatchInfo = matchInfo;
            GlueNeighbours = glueNeighbours;
            CreateType = createType;
        }

        public BlockData BlockData { get; private set; }

        public MatchInfo MatchInfo { get; private set; }

        public bool[] GlueNeighbours { get; private set; }

        public CreateType CreateType { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} {CreateType} {BlockData.AsciiArt()}{BlockData.Index}";
        }
    }
}
