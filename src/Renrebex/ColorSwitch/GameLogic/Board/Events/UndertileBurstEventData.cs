namespace Renrebex.ColorSwitch.GameLogic.Board.Events
{
    /// <summary>
    /// One layer of a gem under a block breaks; Power is how many layers it had.
    /// </summary>
    public class UndertileBurstEventData : BoardEventData
    {
        public UndertileBurstEventData(int power, PositionIndex index, float duration)
            : base(BoardEventType.BurstUndertile, duration)
        {
            Power = power;
            Index = index;
        }

        public int Power { get; private set; }

        public PositionIndex Index { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()} {Index} power={Power}";
        }
    }
}
