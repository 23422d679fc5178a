/*
 * Burst kinds as single-bit flags from 1 to 128 that can be combined; None is 0, so test for it
 * with equality.
 */
using System;

namespace Renrebex.ColorSwitch.GameLogic.Board {

    [Flags]
    public enum BurstType {
        None            = 0,
        Burst           = 1 << 0,
        ComboBurst      = 1 << 1,
        Vertical        = 1 << 2,
        VerticalCombo   = 1 << 3,
        Horizontal      = 1 << 4,
        HorizontalCombo = 1 << 5,
        Adjecant        = 1 << 6,
        BigComboBurst   = 1 << 7,
    }
}
