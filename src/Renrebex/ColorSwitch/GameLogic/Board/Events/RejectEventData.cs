namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// Why a piece can or cannot be placed on a cell, and the block that stands in the way.
    /// </summary>
    public class RejectEventData : BoardEventData
    {
        public RejectEventData() : base(BoardEventType.Reject, 0f)
        {
        }

        public PlaceInfo Reason { get; private set; }

        public BlockData BlockData { get; private set; }

        public bool IsPlacable => Reason == PlaceInfo.Placable;

        public void Reset()
        {
            Reason = PlaceInfo.None;
            BlockData = null;
        }

        public RejectEventData SetReason(PlaceInfo reason, BlockData blockData = null)
        {
            Reason = reason;
            BlockData = blockData;
            return this;
        }

        public override string ToString()
        {
            return $"{base.ToString()} {Reason}";
        }
    }
}
