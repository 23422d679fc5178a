using System.Collections.Generic;
using System.Text;

namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// The events of one resolve in the order they happen. ResolveTime is the resolve's clock: an
    /// added event starts at it, and AddBoardResolveTime moves it on.
    /// </summary>
    public class BoardEvents : BoardEventData
    {
        public BoardEvents() : base(BoardEventType.BoardEvents, 0f)
        {
            Events = new List<BoardEventData>();
        }

        public List<BoardEventData> Events { get; private set; }

        public float ResolveTime { get; private set; }

        /// <summary>
        /// True once the blocks have reached the fire line.
        /// </summary>
        public bool GlueReached => Events.Exists(e => e.EventType == BoardEventType.GlueReached);

        public void Add(BoardEventData eventData)
        {
            eventData.StartTime = ResolveTime;
            Events.Add(eventData);
        }

        public void AddBoardResolveTime(float time)
        {
            ResolveTime += time;
        }

        public List<T> OfType<T>() where T : BoardEventData
        {
            var result = new List<T>();
            foreach (var eventData in Events)
            {
                if (eventData is T)
                {
                    result.Add((T)eventData);
                }
            }
            return result;
        }

        public string ToString(string prefix)
        {
            var builder = new StringBuilder();
            foreach (var eventData in Events)
            {
                builder.Append(prefix).Append(eventData).AppendLine();
            }
            return builder.ToString();
        }
    }
}
