/*
 * Six grades, from Best at 0 to Worst at 5.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {

    public enum Grading {
        Best,
        Better,
        Good,
        Bad,
        Worse,
        Worst
    }
}
