/*
 * Seven bucket block kinds, with None at 0 as the default.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {
    public enum BucketBlockType {
        None,
        Color,
        Rock,
        VertTwine,
        HorizTwine,
        Star,
        Raimbow
    }
}
