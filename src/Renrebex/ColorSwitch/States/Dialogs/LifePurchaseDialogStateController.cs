/*
 * Handles the life refill dialog: on entry it keeps its data and shows the lives and refill offer,
 * and a purchase message either opens the coin shop when coins fall short or buys the refill and
 * plays its animation. When the refill animation ends, the dialog closes through the state change
 * trigger, and if the lost-level state opened it, a replay event follows.
 */
using System;
using Renrebex.ColorSwitch.States.Scene;
using Renrebex.Logic;
using Renrebex.Purchase;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// Lives for coins: the refill fills the lives, and too few coins open the coin shop. Opened from
    /// a lost level, it plays the level again once the lives are bought.
    /// </summary>
    public class LifePurchaseDialogStateController : StateControllerBehaviour<LifePurchaseDialogStateUiController, SceneStatePersistentData>
    {
        private LifePurchaseDialogStateData DialogData;

        /// <summary>
        /// The first purchase option is the refill; the data must hold at least one.
        /// </summary>
        private PurchasePack RefillPack
        {
            get { return DialogData.PurchaseOptions[0]; }
        }

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            base.OnStateEnter(previousStateType, userData);
            DialogData = (LifePurchaseDialogStateData)userData;
            UiController.SetLivesText = DialogData.Lives;
            UiController.SetOffer(RefillPack, DialogData.CanRefill);
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            switch (msgEvent.EventId)
            {
                case EventId.MsgPurchaseProcess:
                    var purchaseHelper = Manager<Main>.Instance.PurchaseHelper;
                    if (!purchaseHelper.HasEnoughCoinsToBuyPack(RefillPack))
                    {
                        // The IAP dialog gets this dialog's data and the purchase message with it.
                        Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.SwitchToIapDialogWithDataTrigger, DialogStates.IapDialogState,
                            new IapDialogStateController.IapDialogData(DialogData, msgEvent));
                    }
                    else if (purchaseHelper.ProcessPurchase(RefillPack))
                    {
                        // If ProcessPurchase returns false, nothing happens and the dialog stays
                        // open. The refill shows the lives after the purchase, and the close waits
                        // until the sequence ends.
                        UiController.PlayRefill(Manager<Main>.Instance.MainGameLogic.Lives,
                            DialogData.OpenedFrom == typeof(GameLostSceneStateController) ? (Action)CloseDialogAnimatedFromRestart : CloseDialogAnimated);
                    }
                    // Every purchase message is taken as handled, whichever branch ran.
                    return true;
                case EventId.MsgCloseDialog:
                    CloseDialogAnimated();
                    return true;
            }
            return base.OnMessageEvent(msgEvent);
        }

        public void CloseDialogAnimated()
        {
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);
        }

        /// <summary>
        /// Closes, and the lost level is played again.
        /// </summary>
        public void CloseDialogAnimatedFromRestart()
        {
            CloseDialogAnimated();
            Manager<MessageEventManager>.Instance.Post(GameEvents.Replay);
        }
    }
}
