/*
 * Adds pins to the boxable block: after the base draw, it shows or hides a pin renderer according
 * to the data, and a hit on a pinned block takes one pin instead of bursting it.
 */
using Bradalia.Raven;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.ColorSwitch.Pool;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    /// <summary>
    /// A block that can be pinned in place: a hit takes a pin first, and the pins show over it.
    /// </summary>
    public abstract class PinnableBlockController : BoxableBlockController, IPinnable
    {
        public BlockRenderer PinRenderer;

        public override void OnDataUpdate()
        {
            base.OnDataUpdate();
            PinRenderer.gameObject.SetActive(Data.IsPinned);
            if (Data.IsPinned)
            {
                PinRenderer.RenderBlock(new BlockData(BlockType.NONE, Data.Index, Data.Pin, 0, ColorType.None));
            }
        }

        public void Unpin(int pinCount)
        {
            for (var i = 0; i < pinCount; i++)
            {
                Data.DecreasePin();
            }
            PopAndPlaySequence(SequenceType.Unpin);
            OnDataUpdate();
        }

        public override void Burst(BurstEventData burstInfo, bool soundOn)
        {
            // A hit that the base would refuse because the block is leaving does not unpin either;
            // otherwise each hit takes exactly one pin, and only an unpinned block reaches
            // base.Burst.
            if (Data.IsPinned && CanBurst(burstInfo))
            {
                Unpin(1);
                Board.SetAnimEndTimestamp(burstInfo.Duration);
                return;
            }

            base.Burst(burstInfo, soundOn);
        }
    }
}
