using Renrebex.Purchase;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// Why a level was lost, and the pack of moves offered to go on.
    /// </summary>
    public class GameLostDialogStateData {
        public bool IsOutOfMoves;

        public PurchasePack PurchasePack;
    }
}
