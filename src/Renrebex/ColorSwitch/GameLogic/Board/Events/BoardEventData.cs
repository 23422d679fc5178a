namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// Something the board did that the view plays: it starts StartTime seconds into the resolve and
    /// lasts Duration seconds.
    /// </summary>
    public abstract class BoardEventData
    {
        protected BoardEventData(BoardEventType eventType, float duration)
        {
            EventType = eventType;
            Duration = duration;
        }

        public BoardEventType EventType { get; private set; }

        public float StartTime { get; set; }

        public float Duration { get; private set; }

        public override string ToString()
        {
            return $"{EventType}@{StartTime:0.00}";
        }
    }
}
