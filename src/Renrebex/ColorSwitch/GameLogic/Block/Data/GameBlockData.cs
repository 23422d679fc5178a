using Renrebex.ColorSwitch.GameLogic.Board;

namespace Renrebex.ColorSwitch.GameLogic.Block.Data
{
    /// <summary>
    /// A block in play: the level's block data plus what the board's timed resolve keeps on it. A
    /// block waits out its Delay, then its EffectTime (an animation: placing, moving, bursting); it
    /// holds ResolveData while it is part of a match being resolved.
    /// </summary>
    public class GameBlockData : BlockData
    {
        public GameBlockData(BlockType blockType, PositionIndex index, int pin, int power, ColorType colorType)
            : base(blockType, index, pin, power, colorType)
        {
            CreatedAtRow = index.Row;
        }

        public GameBlockData(BlockData data)
            : this(data.BlockType, data.Index, data.Pin, data.Power, data.ColorType)
        {
        }

        public GameBlockData(GameBlockData data)
            : this((BlockData)data)
        {
            EffectTime = data.EffectTime;
            Delay = data.Delay;
            ResolveData = data.ResolveData;
            BlockInkSpread = data.BlockInkSpread;
            CreatedAtRow = data.CreatedAtRow;
            IsDirty = data.IsDirty;
            DropAsTrash = data.DropAsTrash;
        }

        public float EffectTime { get; private set; }

        public float Delay { get; private set; }

        public ResolveData ResolveData { get; private set; }

        /// <summary>
        /// Set on ink that has just been uncovered, so that it does not spread in the same turn.
        /// </summary>
        public bool BlockInkSpread { get; private set; }

        /// <summary>
        /// The row a block enters the board at: a trash block falls from there to its cell.
        /// </summary>
        public int CreatedAtRow { get; private set; }

        /// <summary>
        /// Changed since the last resolve, so it is checked for matches.
        /// </summary>
        public bool IsDirty { get; private set; }

        public bool DropAsTrash { get; private set; }

        public void SetIndex(PositionIndex newIndex)
        {
            index = newIndex;
        }

        public void SetDirty()
        {
            IsDirty = true;
        }

        public void ClearDirty()
        {
            IsDirty = false;
        }

        public void SetEffectTime(float effectTime)
        {
            EffectTime = effectTime;
        }

        public void SetDelay(float delay)
        {
            Delay = delay;
        }

        /// <summary>
        /// Spends the time on the delay first, then on the effect. True when either ran out now.
        /// </summary>
        public bool DecreaseEffectTime(float deltaTime)
        {
            if (Delay > 0f)
            {
                Delay -= deltaTime;
                if (Delay > 0f)
                {
                    return false;
                }
                deltaTime = -Delay;
                Delay = 0f;
                if (EffectTime <= 0f)
                {
                    return true;
                }
            }
            if (EffectTime <= 0f)
            {
                return false;
            }
            EffectTime -= deltaTime;
            if (EffectTime > 0f)
            {
                return false;
            }
            EffectTime = 0f;
            return true;
        }

        /// <summary>
        /// Takes one layer of power; true when there was one to take (the hit was absorbed).
        /// </summary>
        public bool DecreasePower()
        {
            if (power <= 0)
            {
                return false;
            }
            power--;
            return true;
        }

        public void IncreasePower()
        {
            power++;
        }

        public void ResetPower()
        {
            power = 0;
        }

        /// <summary>
        /// Takes one pin; true when there was one to take (the hit was absorbed).
        /// </summary>
        public bool DecreasePin()
        {
            if (pin <= 0)
            {
                return false;
            }
            pin--;
            return true;
        }

        public void SetBlockInkSpread()
        {
            BlockInkSpread = true;
        }

        public void ResetInkSpread()
        {
            BlockInkSpread = false;
        }

        public void SetResolveData(ResolveData resolveData)
        {
            ResolveData = resolveData;
        }

        public void RemoveResolveData()
        {
            ResolveData = null;
        }

        public void SetCreatedAtRow(int row)
        {
            CreatedAtRow = row;
        }

        public void SetDropAsTrash()
        {
            DropAsTrash = true;
        }
    }
}
