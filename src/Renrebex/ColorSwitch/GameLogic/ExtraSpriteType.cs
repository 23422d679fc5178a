/*
 * Extra sprite ids. NONE is 0, the default, and twelve sprites follow at 1 to 12, grouped by name
 * prefix.
 */
namespace Renrebex.ColorSwitch.GameLogic {
    public enum ExtraSpriteType {
        NONE,
        BoxOfRocketsFront,
        BoxOfRocketsSingleRocket,
        ShifterBucket,
        ShifterBrokenBucket,
        ShifterYellowThingies,
        ShifterGoggles,
        ShifterMain,
        GlueCorner,
        GlueHalfLeft,
        GlueHalfShortLeft,
        GlueHalfRight,
        GlueHalfShortRight
    }
}
