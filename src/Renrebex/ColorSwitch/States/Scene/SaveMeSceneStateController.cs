/*
 * Offers extra moves once a level has run out. On enter, the lost-dialog data is built with a
 * save-me moves pack and handed to the UI. BuyMoves reads that DialogData, so confirm relies on
 * enter having run first. Confirm tries the purchase, while back or cancel sends play to the lost
 * outcome. A purchase spends the coins, adds the pack's moves, records the save-me, may swap the
 * bucket's sequences, refreshes the panels and sets play back to the game.
 */
using System;
using Renrebex.ColorSwitch.Purchasing;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The moves have run out: more moves are offered for coins, with the bucket's pieces picked by
    /// the player's save-me type. Bought, play goes on; too few coins open the coin shop; declined,
    /// the level is lost.
    /// </summary>
    public class SaveMeSceneStateController
        : CommonGameSceneStateController<SaveMeSceneStateUiController, SceneStatePersistentData>
    {
        private GameLostDialogStateData DialogData;

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            var goalManager = GameManager.BoardLogic.GoalManager;
            // IsOutOfMoves is true only when no moves are left and the fireline was not reached.
            // For example, MovesLeft 0 with no fireline gives true, and a reached fireline gives
            // false at any move count.
            DialogData = new GameLostDialogStateData
            {
                IsOutOfMoves = goalManager.MovesLeft <= 0 && !goalManager.FirelineReached,
                PurchasePack = Manager<Main>.Instance.PurchaseHelper.CreateValidPurchasePack(IapPacks.SaveMeMoves)
            };
            UiController.SetData(DialogData);
            base.OnStateEnter(previousStateType, userData);
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            switch (msgEvent.EventId)
            {
                case EventId.MsgDialogConfirmOk:
                    BuyMoves(msgEvent);
                    return true;
                case (int)MsgEventMessages.EVENT_ON_BACK:
                case EventId.MsgConfirmDialogCancel:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.GameLost);
                    return true;
            }
            return base.OnMessageEvent(msgEvent);
        }

        private void BuyMoves(MessageEvent msgEvent)
        {
            var main = Manager<Main>.Instance;
            // With too few coins, the shop dialog opens and carries this dialog's data and the
            // confirm event. It returns before anything is spent or any moves are added.
            if (!main.PurchaseHelper.HasEnoughCoinsToBuyPack(DialogData.PurchasePack))
            {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.SwitchToIapDialogWithDataTrigger, DialogStates.IapDialogState,
                    new IapDialogStateController.IapDialogData(DialogData, msgEvent));
                return;
            }
            main.PurchaseHelper.ProcessPurchase(DialogData.PurchasePack);
            UiController.PlayCoinsSpentAudio();
            GameManager.BoardLogic.GoalManager.AddMoves(CsPurchaseHelper.GetMovesAmount(DialogData.PurchasePack.GridPack));
            main.SaveMeHelper.OnSaveMeBought();
            // The save-me type comes from the level's data. When it is null, the bucket keeps its
            // current sequences.
            var saveMeType = main.SaveMeHelper.GetSaveMeType(GameManager.GameData.LevelData);
            if (saveMeType != null)
            {
                GameManager.BucketManager.SetBucketSequenceModels(saveMeType.BucketSequenceModels);
            }
            // Runs after the moves and the bucket have changed, so the panels show the new counts
            // before play resumes.
            GameManager.RefreshPanels();
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.Game);
        }
    }
}
