/*
 * Trash block kinds: None at 0, then five kinds from 1 to 5.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {
    public enum TrashBlockType {
        None,
        Color,
        Rock,
        Rainbow,
        Box,
        Rocket
    }
}
