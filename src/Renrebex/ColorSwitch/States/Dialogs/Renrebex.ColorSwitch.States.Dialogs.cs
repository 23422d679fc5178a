/*
 * Runs a set of modal dialog states on top of the scene state machine. Each controller prepares
 * its UI when the state is entered, reacts to message events, and usually closes itself by setting
 * the StateChangeTrigger parameter to NoDialogState. The booster purchase dialog and the IAP
 * dialog work as a pair. When coins run short, the booster dialog opens the IAP dialog with an
 * IapDialogData holding its booster controller and the triggering event. When the IAP dialog
 * closes, it posts that data back so the booster dialog can replay the original purchase request.
 * The exit, game wall and IAP dialogs save the user's music mute flag on enter, force mute on, and
 * restore the saved value on exit.
 */
namespace Renrebex.ColorSwitch.States.Dialogs
{
	using System.Collections.Generic;
	using AppPlugin = Renrebex.Common.AppPlugin;
	using ArgumentException = System.ArgumentException;
	using BoosterController = Renrebex.ColorSwitch.UI.Controller.Boosters.BoosterController;
	using BoosterType = Renrebex.ColorSwitch.GameLogic.Board.BoosterType;
	using CsPurchaseHelper = Renrebex.ColorSwitch.Purchasing.CsPurchaseHelper;
	using GameAudioManager = Renrebex.ColorSwitch.Gameplay.Audio.GameAudioManager;
	using GameManager = Renrebex.ColorSwitch.GameLogic.Board.GameManager;
	using GridIapPack = Renrebex.Grid.Iap.GridIapPack;
	using GridPurchasingHelper = Renrebex.Grid.Iap.Purchase.GridPurchasingHelper;
	using IapPack = Renrebex.Purchase.IapPack;
	using IapPacks = Renrebex.ColorSwitch.Purchasing.IapPacks;
	using LevelTreeSceneStateController = Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateController;
	using LevelTreeSceneStateControllerData = Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateControllerData;
	using Logic = Renrebex.Logic;
	using ManualNewsPlacementType = Renrebex.Promo.News.Manual.ManualNewsPlacementType;
	using MessageEvent = Renrebex.Logic.MessageEvent;
	using PublisherHelper = Renrebex.Bee7.PublisherHelper;
	using PurchasePack = Renrebex.Purchase.PurchasePack;
	using SceneState = Renrebex.Logic.SceneState;
	using SceneStateManager = Renrebex.Logic.SceneStateManager;
	using Type = System.Type;
	
	/// <summary>
	/// Sells two coin-priced packs (small and big) for the booster described by the incoming
	/// BoosterController. The first failed purchase hands off to the IAP dialog, and the purchase
	/// is retried once when the IAP dialog sends its data back.
	/// </summary>
	public class BoosterPurchaseSceneStateController : StateControllerBehaviour<BoosterPurchaseSceneStateUiController, Renrebex.Logic.SceneStatePersistentData>
	{
		public enum BoosterPurchaseType
		{
			First = 0,
			Second = 1,
			All = 2,
		}

		/// <summary>
		/// Source of the booster data and the sequencer; it comes either directly from userData or
		/// from IapDialogData.Data.
		/// </summary>
		private BoosterController BoosterController;
		/// <summary>
		/// A struct, so its Data is null until an IapDialogData arrives. A non-null Data marks
		/// "already returned from the IAP dialog once".
		/// </summary>
		private IapDialogStateController.IapDialogData IapData;
		private PurchasePack FirstPurchasePack;
		private PurchasePack SecondPurchasePack;
		/// <summary>
		/// Remembered on every message so that a failed purchase can pass the exact triggering
		/// event to the IAP dialog for replay.
		/// </summary>
		private MessageEvent LastMessageEvent;
	
	
		protected override void OnStateEnter(Type previousStateType, object userData)
		{
			base.OnStateEnter(previousStateType, userData);
			// Must run before the pack and UI setup below, because it fills BoosterController,
			// which every following line reads.
			TryToGetData(userData);
			var boosterType = BoosterController.BoosterData;
			SetPurchasePacks(boosterType);
			UiController.SetBoosterImages(boosterType.TextureName);
			UiController.SetFirstBoosterPurchasePriceAndAmount(CsPurchaseHelper.GetPriceInCoins(FirstPurchasePack.GridPack), CsPurchaseHelper.GetCurrencyAmount(FirstPurchasePack));
			UiController.SetSecondBoosterPurchasePriceAndAmount(CsPurchaseHelper.GetPriceInCoins(SecondPurchasePack.GridPack), CsPurchaseHelper.GetCurrencyAmount(SecondPurchasePack));
			UiController.SetTitle(boosterType.NameLocalization);
			// Compares exact runtime types, so only a PreGameBoosterController hides the
			// background; any other controller type, subclasses included, shows it.
			UiController.SetBackgroundVisibility(BoosterController.GetType() != typeof(Renrebex.ColorSwitch.UI.Controller.Boosters.PreGameBoosterController));
			UiController.SetSequencerData(BoosterController);
			UiController.SetAllBoostersPanelAvailability(false);
			RegisterMessageEvents();
		}
	
	
		public override bool OnMessageEvent(Renrebex.Logic.MessageEvent msgEvent)
		{
			LastMessageEvent = msgEvent;
			switch (msgEvent.EventId)
			{
				case EventId.MsgCloseDialogOnClick:
				case EventId.MsgCloseDialog:
				{
					UiController.InstantExitTransition = false;
					Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);
					return true;
				}
				case EventId.MsgBoosterPurchaseSceneOk:
				{
					// IntData0 carries the enum value: 0 is First and 1 is Second.
					BoosterPurchaseType boosterPurchaseType = (BoosterPurchaseType) msgEvent.IntData0;
					ProcessBoosterPurchase(boosterPurchaseType);
					return true;
				}
				case EventId.MsgBoosterPurchaseSceneChangeBooster:
				{
					// Reached when the IAP dialog closes and posts back its IapDialogData. Going
					// through TryToGetData stores that data and replays the stored trigger event.
					TryToGetData(msgEvent.ObjectData1);
					return true;
				}
			}
			return base.OnMessageEvent(msgEvent);
		}
	
	
		/// <summary>
		/// Accepts either a BoosterController or an IapDialogData. Any other non-null object fails
		/// the explicit cast and throws.
		/// </summary>
		private void TryToGetData(object userData)
		{
			BoosterController = userData as BoosterController;
			if (BoosterController == null)
			{
				// Explicit unboxing cast; it requires userData to be a boxed IapDialogData.
				IapData = (IapDialogStateController.IapDialogData) userData;
				BoosterController = IapData.Data as BoosterController;
				// Re-dispatches the event that originally opened the IAP dialog. For example, a
				// replayed MsgBoosterPurchaseSceneOk with IntData0 = 1 retries the second pack
				// purchase.
				OnMessageEvent(IapData.TriggerMessageEvent);
			}
		}
	
	
		/// <summary>
		/// Picks the small pack as First and the big pack as Second for each supported booster
		/// type. Any other type throws, which aborts OnStateEnter before the UI is filled.
		/// </summary>
		private void SetPurchasePacks(Model.BoosterData boosterData)
		{
			switch (boosterData.Type)
			{
				case (BoosterType.TwoDirectionalRemover):
				{
					FirstPurchasePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateSmallTwoDirectionalBoostersPack();
					SecondPurchasePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateBigTwoDirectionalBoostersPack();
					return;
				}
				case (BoosterType.CrossRemover):
				{
					FirstPurchasePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateSmallCrossRemoverBoostersPack();
					SecondPurchasePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateBigCrossRemoverBoostersPack();
					return;
				}
				case (BoosterType.RainbowBlock):
				{
					FirstPurchasePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateSmallRainbowBoostersPack();
					SecondPurchasePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateBigRainbowBoostersPack();
					return;
				}
				case (BoosterType.BlockRemover):
				{
					FirstPurchasePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateSmallBlockRemoverPowerUpPack();
					SecondPurchasePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateBigBlockRemoverPowerUpPack();
					return;
				}
				case (BoosterType.ColorRemover):
				{
					FirstPurchasePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateSmallColorRemoverPowerUpPack();
					SecondPurchasePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateBigColorRemoverPowerUpPack();
					return;
				}
				default:
				{
					throw new ArgumentException("Unknown booster type=" + boosterData.Type);
				}
			}
		}
	
	
		protected override void OnStateExit(Type nextStateType)
		{
			base.OnStateExit(nextStateType);
	
			// A null next state type is the case in which the MsgResetTime event is posted.
			if (nextStateType == null)
			{
				Logic.Manager<Logic.MessageEventManager>.Instance.Post(EventId.MsgResetTime);
			}
			// Pairs with RegisterMessageEvents in OnStateEnter, so the registration lasts only
			// while the dialog is active.
			UnregisterMessageEvents();
		}
	
	
		private void ProcessBoosterPurchase(BoosterPurchaseType boosterPurchaseType)
		{
			switch (boosterPurchaseType)
			{
				case (BoosterPurchaseType.First):
				{
					if (TryToPurchaseBoosterPack(FirstPurchasePack))
					{
						IncreaseBoosterAmount(BoosterPurchaseType.First);
					}
					break;
				}
				case (BoosterPurchaseType.Second):
				{
					if (TryToPurchaseBoosterPack(SecondPurchasePack))
					{
						IncreaseBoosterAmount(BoosterPurchaseType.Second);
					}
					break;
				}
			}
		}
	
	
		/// <summary>
		/// Only starts the UI sequence for the purchased pack. CloseDialogFromSequence is the
		/// public entry through which the sequence can close the dialog afterwards.
		/// </summary>
		private void IncreaseBoosterAmount(BoosterPurchaseType purchaseType)
		{
			UiController.PlaySequence(purchaseType);
		}
	
	
		public void CloseDialogFromSequence()
		{
			// Set to true here, while the manual close paths set it to false, so that closing from
			// the sequence skips the exit transition animation.
			UiController.InstantExitTransition = true;
			Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);			
		}

		/// <summary>
		/// Returns true only when the coins cover the pack and the purchase is processed. Otherwise
		/// it returns false, possibly after switching to the IAP dialog.
		/// </summary>
		private bool TryToPurchaseBoosterPack(PurchasePack pack)
		{
			if (Logic.Manager<Main>.Instance.PurchaseHelper.HasEnoughCoinsToBuyPack(pack))
			{
				Logic.Manager<Main>.Instance.PurchaseHelper.ProcessPurchase(pack);
				return true;
			}

			// Trace: first attempt with too few coins, Data is null, so the IAP dialog opens
			// carrying BoosterController and LastMessageEvent. On return, Data is non-null, so a
			// second shortfall does not reopen it.
			if (IapData.Data == null)
			{
				IapDialogStateController.IapDialogData iapDialogData = new IapDialogStateController.IapDialogData(BoosterController, LastMessageEvent);
				Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.SwitchToIapDialogWithDataTrigger, DialogStates.IapDialogState,iapDialogData);
			}
			// Clearing Data re-arms the hand-off, so a later failed purchase opens the IAP dialog
			// again instead of doing nothing.
			IapData.Data = null;

			return false;
		}
	}
	/// <summary>
	/// Confirms continuing to the level tree with the data stored on entry, or closes without a
	/// transition.
	/// </summary>
	public class ContinueToPlayDialogStateController : StateControllerBehaviour<ContinueToPlayDialogStateUiController, Renrebex.Logic.SceneStatePersistentData>
	{
		private ContinueToPlayDialogStateData DialogData;
	
	
		protected override void OnStateEnter(Type previousStateType, object userData)
		{
			base.OnStateEnter(previousStateType, userData);
			// The as-cast leaves DialogData null for any other userData type, and the continue
			// branch reads DialogData.LevelTreeStateData.
			DialogData = userData as ContinueToPlayDialogStateData;
			
		}
		
		
		public override bool OnMessageEvent(Renrebex.Logic.MessageEvent msgEvent)
		{
			switch (msgEvent.EventId)
			{
				case EventId.MsgConfirmDialogCancel:
				case EventId.MsgCloseDialog:
				{
					Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);			
					return true;
				}
				case EventId.MsgContinueToPlayDialogContinue:
				{
					// Posts the transition before closing the dialog, passing the level tree data
					// received on entry.
					Logic.Manager<Logic.MessageEventManager>.Instance.Post(EventId.MsgStartTransitionToLevelTreeSceneState, eventData: DialogData.LevelTreeStateData);
					Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);			
					return true;
				}
			}

			return base.OnMessageEvent(msgEvent);
		}
	}
	/// <summary>
	/// Asks for confirmation to leave. Without level tree data, confirming quits the app; with it,
	/// confirming starts a transition to the level tree state using that data.
	/// </summary>
	public class ExitAppDialogStateController : StateControllerBehaviour<ExitAppDialogStateUiController, Renrebex.Logic.SceneStatePersistentData>
	{
		private LevelTreeSceneStateControllerData LevelTreeData;
		/// <summary>
		/// Saved on entry and written back on exit, so the user's own mute setting survives the
		/// forced mute.
		/// </summary>
		private bool WasMusicMuted;
	
		/// <summary>
		/// Read through GameManager.Instance on each access, not cached.
		/// </summary>
		private HoverBlockController Hover
		{
			get
			{
				return GameManager.Instance.GameUiController.HoverBlockController;
			}
		}
	
		public override bool OnMessageEvent(Renrebex.Logic.MessageEvent msgEvent)
		{
			switch (msgEvent.EventId)
			{
				case EventId.MsgDialogConfirmOk:
				{
					// The dialog is closed before deciding what else to do, so even the early
					// return below leaves no dialog open.
					Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);
					Renrebex.Logic.SceneStateBehaviour currentLevelTreeState = Logic.Manager<SceneStateManager>.Instance.GetActiveStateBehaviour(SceneState.LevelTreeSceneState);
					// While the active level tree state is a Beautiful or Resolving controller,
					// confirming only closes the dialog; it neither quits nor transitions.
					if (currentLevelTreeState is Scene.BeautifulSceneStateController || currentLevelTreeState is Scene.ResolvingSceneStateController)
					{
						return true;
					}

					if (LevelTreeData == null)
					{
						AppPlugin.Quit();
					}
					else
					{
						Logic.Manager<Logic.MessageEventManager>.Instance.Post(EventId.MsgStartTransitionToLevelTreeSceneState, eventData: LevelTreeData);
					}
					
					return true;
				}
				case EventId.MsgCloseDialog:
				case EventId.MsgExitAppDialogCancel:
				{
					Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);			
					return true;
				}
			}
	
			return base.OnMessageEvent(msgEvent);
		}
	
	
		protected override void OnStateEnter(Type previousStateType, object userData)
		{
			base.OnStateEnter(previousStateType, userData);
	
			if (Scene.GameUiController.Instance != null)
			{
				Scene.GameUiController.Instance.TopPanelController.HideAngela();
			}
	
			LevelTreeData = userData as LevelTreeSceneStateControllerData;
			// The first flag is true only when level tree data arrived. The second flag also needs
			// MoveMade, so it is false when the data is null.
			UiController.SetUi(LevelTreeData != null, LevelTreeData != null && LevelTreeData.MoveMade);
			WasMusicMuted = Logic.Manager<GameAudioManager>.Instance.UserMusicMute;
			Logic.Manager<GameAudioManager>.Instance.UserMusicMute = true;

			if (Hover != null)
			{
				// Ends any hover that is in progress so it does not continue under the dialog.
				Hover.EndHover();
			}
		}
	
	
		protected override void OnStateExit(Type nextStateType)
		{
			base.OnStateExit(nextStateType);
	
			Renrebex.Logic.SceneStateBehaviour currentLevelTreeState = Logic.Manager<SceneStateManager>.Instance.GetActiveStateBehaviour(SceneState.LevelTreeSceneState);
			// HideAngela on entry is undone here only when the active level tree state is not a
			// LevelTreeSceneStateController (an `is` check, so subclasses count).
			if (!(currentLevelTreeState is LevelTreeSceneStateController) && Scene.GameUiController.Instance != null)
			{
				Scene.GameUiController.Instance.TopPanelController.ShowAngela();
			}

			Logic.Manager<GameAudioManager>.Instance.UserMusicMute = WasMusicMuted;
		}
	}
	/// <summary>
	/// Offers a Facebook login, showing the coin reward only while the grid IAP pack manager is
	/// ready and the login reward has not been granted.
	/// </summary>
	public class FacebookConnectDialogStateController : StateControllerBehaviour<FacebookConnectDialogStateUiController, Renrebex.Logic.SceneStatePersistentData>
	{

		protected override void OnStateEnter(Type previousStateType, object userData)
		{
			base.OnStateEnter(previousStateType, userData);
	
			// Both EventBus listeners are added here and removed in OnStateExit. Every enter must
			// reach that exit, or the handlers would stay subscribed.
			Logic.Manager<Main>.Instance.EventBus.AddListener(GridPurchasingHelper.LoginStateChange, OnLoginStateChange);
			Logic.Manager<Main>.Instance.EventBus.AddListener(GridPurchasingHelper.GridIapsUpdateChange, OnGridIapsChange);
			// Requires both conditions. If the pack manager is not ready, the no-reward layout is
			// shown even when the reward is still unclaimed.
			bool loginRewardAvailable = Logic.Manager<Main>.Instance.GridIapPackManager.Ready && !Logic.Manager<Main>.Instance.CurrencyManager.CurrencyState.FacebookLoginRewarded;
			if (loginRewardAvailable)
			{
				GridIapPack pack = Logic.Manager<Main>.Instance.GridIapPackManager.GetPack(IapPacks.FacebookLogin.Id);
				int currencyAmount = CsPurchaseHelper.GetCurrencyAmount(IapPacks.FacebookLogin, pack);
				UiController.SetCoinRewardAmount(currencyAmount);
			}
			else
			{
				UiController.SetNoRewardLayout();
			}

			bool facebookAvailable = Logic.Manager<Main>.Instance.FacebookHelper.Available;
			InitGetGoldLabel(facebookAvailable);
		}

		protected override void OnStateExit(Type nextStateType)
		{
			base.OnStateExit(nextStateType);
			Logic.Manager<Main>.Instance.EventBus.RemoveListener(GridPurchasingHelper.LoginStateChange, OnLoginStateChange);
			Logic.Manager<Main>.Instance.EventBus.RemoveListener(GridPurchasingHelper.GridIapsUpdateChange, OnGridIapsChange);
		}



		/// <summary>
		/// Closes the dialog by posting the same close event a click would, once the social helper
		/// reports logged in.
		/// </summary>
		private void OnLoginStateChange(object eventData)
		{
			if (Logic.Manager<Main>.Instance.SocialNetwork.SocialHelper.LoggedIn)
			{
				Logic.Manager<Logic.MessageEventManager>.Instance.Post(EventId.MsgCloseDialogOnClick);
			}
		}



		/// <summary>
		/// When an IAP update leaves the social helper unavailable, the dialog closes itself.
		/// </summary>
		private void OnGridIapsChange(object eventData)
		{
			if (Logic.Manager<Main>.Instance.SocialNetwork.SocialHelper.Available == false)
			{
				Logic.Manager<Logic.MessageEventManager>.Instance.Post(EventId.MsgCloseDialogOnClick);
			}
		}


		public override bool OnMessageEvent(Renrebex.Logic.MessageEvent msgEvent)
		{
			switch (msgEvent.EventId)
			{
				case EventId.MsgFacebookDialogGetLoggedIn:
				{
					// A false result means there is no network; the no-connection notification has
					// already been requested, so nothing more is done here.
					if (OpenNoConnectionDialogIfNeeded() == false)
					{
						return true;
					}
					if (Logic.Manager<Main>.Instance.FacebookHelper.Available == false)
					{
						return true;
					}				

					Logic.Manager<Main>.Instance.FacebookHelper.LogIn();
					return true;
				}
				case EventId.MsgCloseDialogOnClick:
				case EventId.MsgCloseDialog:
				{
					Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);			
					return true;
				}
			}
			return base.OnMessageEvent(msgEvent);
		}

		/// <summary>
		/// Returns the network availability flag. When it is false, it also switches to the
		/// NoInternetConnection notification dialog and passes this controller in its data.
		/// </summary>
		private bool OpenNoConnectionDialogIfNeeded()
		{
			bool connected = AppPlugin.IsNetworkAvailable;
			if (connected == false)
			{
				NotificationDialogStateData data = new NotificationDialogStateData(NotificationDialogStateData.NotificationDialogType.NoInternetConnection, this);
				Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.SwitchToNotificationDialogTrigger, SceneStates.NotificationDialogState, data);
			}
			return connected;
		}

		/// <summary>
		/// If Facebook is unavailable, the gold label is not touched at all. If the reward is
		/// already granted, the label is hidden and no amount is looked up.
		/// </summary>
		private void InitGetGoldLabel(bool facebookAvailable)
		{
			if (facebookAvailable == false)
			{
				return;
			}

			bool rewarded = Logic.Manager<Main>.Instance.CurrencyManager.CurrencyState.FacebookLoginRewarded;
			UiController.SetGoldLabelVisibility(rewarded == false);
			if (rewarded)
			{
				return;
			}

			GridIapPack pack = Logic.Manager<Main>.Instance.GridIapPackManager.GetPack(IapPacks.FacebookLogin.Id);
			int currencyAmount = CsPurchaseHelper.GetCurrencyAmount(IapPacks.FacebookLogin, pack);
			UiController.SetGoldLabelText(currencyAmount);
		}
	}
	/// <summary>
	/// Closes on either its OK event or the generic close event; every other event goes to the base
	/// class.
	/// </summary>
	public class FacebookConnectedNotificationDialogStateController : StateControllerBehaviour<FacebookConnectedNotificationDialogStateUiController, Renrebex.Logic.SceneStatePersistentData>
	{
	
		public override bool OnMessageEvent(Renrebex.Logic.MessageEvent msgEvent)
		{
			switch (msgEvent.EventId)
			{
				case EventId.MsgFacebookConnectedNotificationDialogOk:
				case EventId.MsgCloseDialog:
				{
					Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);
					return true;
				}
			}
	
			return base.OnMessageEvent(msgEvent);
		}
	}
	/// <summary>
	/// Shows the publisher game wall as a dialog state and mutes music while it is open.
	/// </summary>
	public class GamewallDialogStateController : NativeDialogSceneController
	{
		private int FrameCount;
		private PublisherHelper PublisherHelper;
		private bool WasMusicMuted;
	
		/// <summary>
		/// Uses the runtime type name, so a subclass reports its own name.
		/// </summary>
		public string Tag
		{
			get
			{
				return GetType().Name;
			}
		}
	
		/// <summary>
		/// Ends the dialog state and also hides the plugin's game wall, so a close from either side
		/// removes both.
		/// </summary>
		private void CloseGameWall()
		{
			Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);
			Logic.Manager<Main>.Instance.PublisherHelper.PublisherPlugin.HideGameWall(null);
		}
	
	
		protected override void OnStateEnter(Type previousStateType, object userData)
		{
			base.OnStateEnter(previousStateType, userData);
			PublisherHelper = Logic.Manager<Main>.Instance.PublisherHelper;
			// Lets a close that starts in the publisher plugin come back through CloseGameWall and
			// leave this dialog state as well.
			PublisherHelper.OnCloseGameWall = delegate () { CloseGameWall(); };
			WasMusicMuted = Logic.Manager<GameAudioManager>.Instance.UserMusicMute;
			Logic.Manager<GameAudioManager>.Instance.UserMusicMute = true;
			PublisherHelper.ShowGameWallWithNotifications(null);
		}
	
		
		/// <summary>
		/// Overrides with an empty body, so resuming runs none of the base class code.
		/// </summary>
		public override void OnResume()
		{
		}
		
		protected override void OnStateExit(Type nextStateType)
		{
			base.OnStateExit(nextStateType);
			PublisherHelper.OnGameWallCloseImpression();
			// Cleared on exit so a later plugin close cannot change the dialog state after this
			// dialog is gone.
			PublisherHelper.OnCloseGameWall = null; 
			Logic.Manager<GameAudioManager>.Instance.UserMusicMute = WasMusicMuted;
		}
	
	
		public override bool OnMessageEvent(Renrebex.Logic.MessageEvent msgEvent)
		{
			switch (msgEvent.EventId)
			{
				case EventId.MsgCloseDialogOnClick:
				case EventId.MsgCloseDialog:
				{
					CloseGameWall();
					return true;
				}
			}
			return base.OnMessageEvent(msgEvent);
		}
	}
	/// <summary>
	/// Shows coin packs and bundles. On close, it returns to the previous dialog and can hand
	/// IapDialogData back to the booster purchase dialog.
	/// </summary>
	public class IapDialogStateController : StateControllerBehaviour<IapDialogStateUiController, Renrebex.Logic.SceneStatePersistentData>
	{
		/// <summary>
		/// Carries the caller's payload and the event to replay. The default value has both fields
		/// null, and CloseIapDialog and CanOpenPromoNews treat that as "no caller data".
		/// </summary>
		public struct IapDialogData
		{
			public object Data;
			public MessageEvent TriggerMessageEvent;
	
			public IapDialogData(object data, MessageEvent triggerMessageEvent)
			{
				Data = data;
				TriggerMessageEvent = triggerMessageEvent;
			}
		}
	
		private const string Tag = "IapDialogStateController";
	
		private IapDialogData PreviousSceneData;
		private bool WasMusicMuted;
	
	
		public override bool OnMessageEvent(Renrebex.Logic.MessageEvent msgEvent)
		{
			switch (msgEvent.EventId)
			{
				case EventId.MsgStarterKitClose:
				case EventId.MsgWebboardCloseRewardDialogOnClick:
				// The back event closes the dialog the same way as the explicit close events.
				case (int)Logic.MessageEvents.MsgEventMessages.EVENT_ON_BACK:
				{
					CloseIapDialog();
					return true;
				}
				case EventId.MsgSeeMoreOffersSequenceEnd:
				{
					UiController.PlayMoreOffersSequence();
					return true;
				}
				case EventId.MsgIapDialogPurchase:
				case EventId.MsgPurchaseProcess:
				{
					// The pack travels in ObjectData1. If ProcessPurchase reports failure, the
					// NoPurchaseAvailable notification is shown instead.
					PurchasePack pack = (PurchasePack) msgEvent.ObjectData1;
					if (!Logic.Manager<Main>.Instance.PurchaseHelper.ProcessPurchase(pack))
					{
						Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(Logic.SceneSM.Parameters.Notification, Logic.SceneSM.Enum.Notification.NoPurchaseAvailable,
							new NotificationDialogStateData(NotificationDialogStateData.NotificationDialogType.NoPurchaseAvailable, this));
					}
					return true;
				}
			}
	
			return base.OnMessageEvent(msgEvent);
		}
	
		/// <summary>
		/// Returns to the previous dialog state first. Then, only when a trigger event was
		/// supplied, it posts the change-booster event carrying PreviousSceneData so the booster
		/// dialog can replay its purchase.
		/// </summary>
		private void CloseIapDialog()
		{
			Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.SwitchToIapDialogWithDataTrigger, DialogStates.PreviousDialogState);

			if (PreviousSceneData.TriggerMessageEvent != null)
			{
				Logic.Manager<Logic.MessageEventManager>.Instance.Post(EventId.MsgBoosterPurchaseSceneChangeBooster, 0, 0, 0f, 0f, null, PreviousSceneData);
			}

			// A news pop-up is requested only in the out-of-moves, last-life case that
			// CanOpenPromoNews checks.
			if (CanOpenPromoNews())
			{
				NewsPopUpData data = new NewsPopUpData(NewsPopUpMode.Manual, ManualNewsPlacementType.END);
				Logic.Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.SwitchToNewsPopUpDialogWithDataTrigger, DialogStates.NewsPopUpDialog, data);
			}
		}

		protected override void OnStateEnter(Type previousStateType, object userData)
		{
			base.OnStateEnter(previousStateType, userData);
			
			// Unboxing cast, so userData must be a boxed IapDialogData.
			PreviousSceneData = (IapDialogData) userData;

			List<PurchasePack> coinPacks = Logic.Manager<Main>.Instance.PurchaseHelper.CoinPacks;
			if (coinPacks != null && coinPacks.Count > 0)
			{
				IapPack requestedBundle = null;
				PurchasePack bundlePack = null;
				// Walks the bundle sequence starting from null until a bundle yields a valid pack.
				// It stops when DetermineNextBundle returns the bundle it was given. Example: A
				// gives no pack and B gives one, so the loop ends with B. If the first answer is
				// null, the loop exits with bundlePack null.
				while (bundlePack == null)
				{
					IapPack nextBundle = Logic.Manager<Main>.Instance.PurchaseManager.DetermineNextBundle(requestedBundle);
					if (nextBundle == requestedBundle)
					{
						break;
					}
					else
					{
						requestedBundle = nextBundle;
						bundlePack = Logic.Manager<Main>.Instance.PurchaseHelper.CreateValidPurchasePack(requestedBundle);
					}
				}
		
				UiController.SetTopBundleUi(bundlePack);

				List<PurchasePack> bundles = Logic.Manager<Main>.Instance.PurchaseHelper.Bundles;

				List<PurchasePack> filteredCoinPacks = GetBundleFilteredCoinPacks(bundlePack, coinPacks);				
				UiController.RefreshData(filteredCoinPacks);
		
				// Removes only the first bundle whose IapPack equals the top bundle's, so it is
				// not shown again among the bottom bundles.
				for (int i = 0; i < bundles.Count; i++)
				{
					if (bundles[i].IapPack != bundlePack.IapPack)
						continue;
		
					bundles.Remove(bundles[i]);
					break;
				}
		
				UiController.SetBottomBundles(bundles);
			}
			else
			{
				UiController.SetTopBundleUi(null);
				UiController.RefreshData(null);
			}

			WasMusicMuted = Logic.Manager<GameAudioManager>.Instance.UserMusicMute;
			Logic.Manager<GameAudioManager>.Instance.UserMusicMute = true;
			Logic.Manager<Main>.Instance.EventBus.AddListener(EventId.MsgCoinsRewarded, OnCloseRewardDialog);
		}

		/// <summary>
		/// Moves three consecutive packs, starting at the pack matched to the top bundle, to the
		/// front, then appends the rest in their original order. Lists with fewer than three packs,
		/// or a null top bundle, come back as the same list.
		/// </summary>
		private List<PurchasePack> GetBundleFilteredCoinPacks(PurchasePack topBundle, List<PurchasePack> coinPacks)
		{
			if (coinPacks.Count < 3)
			{
				return coinPacks;	// All packs are displayed in the UI
			}

			if (topBundle == null)
			{
				return coinPacks;	// TopBundle is not defined, so display all packs
			}

			IapPack iapPackForBundle = GetIapPackForBundle(topBundle);
			int startingFilteredPackIndex = coinPacks.FindIndex(b => b.IapPack == iapPackForBundle);
			List<PurchasePack> filteredCoinPacks = new List<PurchasePack>();
			if (startingFilteredPackIndex != -1)
			{
				// Example with 5 packs and a match at index 3: the end index is 5, the excess is 5
				// - 4 = 1, and the start becomes 2. Indices 2, 3, 4 come first, followed by 0, 1.
				int firstQuarterEndIndex = startingFilteredPackIndex + (3 - 1);
				int excessItemCount = firstQuarterEndIndex - (coinPacks.Count - 1);
				if (excessItemCount > 0)
				{
					startingFilteredPackIndex -= excessItemCount;
				}
				filteredCoinPacks.Add(coinPacks[startingFilteredPackIndex]);
				filteredCoinPacks.Add(coinPacks[startingFilteredPackIndex + 1]);
				filteredCoinPacks.Add(coinPacks[startingFilteredPackIndex + 2]);
			}

			// When no match was found, the filtered list is still empty here, so this loop copies
			// all packs in their original order.
			for (int i = 0; i < coinPacks.Count; i++)
			{
				if (filteredCoinPacks.Contains(coinPacks[i]))
				{
					continue;
				}
				filteredCoinPacks.Add(coinPacks[i]);
			}

			return filteredCoinPacks;
		}

		/// <summary>
		/// Maps each known bundle to the coin pack shown alongside it. Both starter kits share the
		/// same pack. Any other bundle gives null, and the lookup above then only matches a pack
		/// whose IapPack is null.
		/// </summary>
		private IapPack GetIapPackForBundle(PurchasePack bundle)
		{
			if (bundle.IapPack == IapPacks.StarterKit)
			{
				return IapPacks.AFewCoins;
			}

			if (bundle.IapPack == IapPacks.StarterKit2)
			{
				return IapPacks.AFewCoins;
			}

			if (bundle.IapPack == IapPacks.FashionFix)
			{
				return IapPacks.CoinPurse;
			}

			if (bundle.IapPack == IapPacks.PartyPack)
			{
				return IapPacks.PartyPurse;
			}

			if (bundle.IapPack == IapPacks.FashionRookie)
			{
				return IapPacks.Bag;
			}

			if (bundle.IapPack == IapPacks.FashionStar)
			{
				return IapPacks.ShoppingBag;
			}

			if (bundle.IapPack == IapPacks.Fashionista)
			{
				return IapPacks.Suitcase;
			}

			return null;
		}

		protected override void OnStateExit(Type nextStateType)
		{
			base.OnStateExit(nextStateType);
			Logic.Manager<GameAudioManager>.Instance.UserMusicMute = WasMusicMuted;
			Logic.Manager<Main>.Instance.EventBus.RemoveListener(EventId.MsgCoinsRewarded, OnCloseRewardDialog);
		}
		
		/// <summary>
		/// True only when the caller's data is a GameLostDialogStateData that is out of moves,
		/// lives are at most 1, and manual news may open at the END placement. Protected and
		/// virtual, so subclasses can replace this rule.
		/// </summary>
		protected virtual bool CanOpenPromoNews()
		{
			if (PreviousSceneData.Data == null)
			{
				return false;
			}

			if (!(PreviousSceneData.Data is GameLostDialogStateData))
			{
				return false;
			}

			GameLostDialogStateData gameLostDialogStateData = (GameLostDialogStateData) PreviousSceneData.Data;
			if (!gameLostDialogStateData.IsOutOfMoves)
			{
				return false;
			}

			if (Logic.Manager<Main>.Instance.MainGameLogic.Lives > 1)
			{
				return false;
			}

			if (Logic.Manager<Main>.Instance.ManualNewsManager.CanOpenManualNews(ManualNewsPlacementType.END) == false)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// A MsgCoinsRewarded on the EventBus, subscribed only between enter and exit, closes the
		/// dialog through the same path as the close events.
		/// </summary>
		private void OnCloseRewardDialog(object eventData)
		{
			CloseIapDialog();
		}
	}
}
