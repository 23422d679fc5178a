using System.Collections.Generic;

namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// Rockets fly out of the block at Index, one at each of the child epicenters.
    /// </summary>
    public class RocketFlyOutEventData : BoardEventData
    {
        public RocketFlyOutEventData(PositionIndex index, List<MatchInfo> childEpicenter, float duration)
            : base(BoardEventType.RockerFlyOut, duration)
        {
            Index = index;
            ChildEpicenter = childEpicenter;
        }

        public PositionIndex Index { get; private set; }

        public List<MatchInfo> ChildEpicenter { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} {Index} targets={ChildEpicenter.Count}";
        }
    }
}
