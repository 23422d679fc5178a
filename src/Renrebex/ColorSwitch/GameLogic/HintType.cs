/*
 * Four hint kinds. Default is 3, while default(HintType) is ColorGradingBest.
 */
namespace Renrebex.ColorSwitch.GameLogic {
    public enum HintType {
        ColorGradingBest,
        ColorGradingNormal,
        ColorGradingWorst,
        Default
    }
}
