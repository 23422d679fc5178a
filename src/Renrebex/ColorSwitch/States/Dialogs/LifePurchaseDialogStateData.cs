using System;
using System.Collections.Generic;
using Renrebex.Purchase;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// The life purchase dialog's data: the lives held, the offers, and the state that opened it.
    /// </summary>
    public class LifePurchaseDialogStateData {
        public LifePurchaseDialogStateData(int lives, bool canRefill, List<PurchasePack> purchaseOptions, Type openedFrom) {
            Lives = lives;
            CanRefill = canRefill;
            PurchaseOptions = purchaseOptions;
            OpenedFrom = openedFrom;
        }

        public int Lives { get; private set; }

        public bool CanRefill { get; private set; }

        public List<PurchasePack> PurchaseOptions { get; private set; }

        public Type OpenedFrom { get; private set; }
    }
}
