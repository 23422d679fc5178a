/*
 * The seven colors take 1 to 7 and None is 9. No member is 0, so default(ColorType) matches no
 * named member.
 */
namespace Renrebex.ColorSwitch.GameLogic {
    public enum ColorType {
        Yellow = 1,
        Green = 2,
        Blue = 3,
        Red = 4,
        Violet = 5,
        Pink = 6,
        Orange = 7,
        Rainbow = 8,
        None = 9,
        Special = 10,
        Random = 11
    }
}
