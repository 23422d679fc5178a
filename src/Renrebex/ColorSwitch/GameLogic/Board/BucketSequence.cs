/*
 * Twelve sequence choices numbered 0 to 11; Last is 12, their count, so it can serve as an
 * exclusive upper bound.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {

    public enum BucketSequence {
        RandomMax3 = 0,
        RandomMax2,
        RandomMax1,
        RandMax1Hold3,
        RandMax1Hold2,
        RandMax1Hold1,
        ColorGradingBest,
        ColorGradingBetter,
        ColorGradingGood,
        ColorGradingBad,
        ColorGradingWorse,
        ColorGradingWorst,
        Last
    }
}
