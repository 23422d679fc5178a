/*
 * Moves a block to a new position; the completion callback and start time are optional and default
 * to null and 0.
 */
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using System;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers {

    public interface IMoveable {
        void MoveBlock(MoveData moveData, PositionIndex newPosition, Action onEnd = null, float startTime = 0);
    }
}
