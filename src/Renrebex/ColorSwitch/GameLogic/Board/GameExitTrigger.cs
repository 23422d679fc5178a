/*
 * Exit reasons None, Win, Lose and Quit, numbered 0 to 3.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {

    public enum GameExitTrigger {
        None,
        Win,
        Lose,
        Quit
    }
}
