/*
 * Integer message ids that buttons and sequences raise and that state controllers match in their
 * OnMessageEvent switches, such as MsgMessageAnswer in the messages scene. The literal values are
 * numbered from 3001 to 3020.
 */
namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Messages of the dialogs' buttons and sequences.
    /// </summary>
    public static class EventId {
        /// <summary>
        /// The lost-level state treats this the same as the back key.
        /// </summary>
        public const int MsgCloseDialog = 3001;
        public const int MsgCloseDialogOnClick = 3002;
        public const int MsgDialogConfirmOk = 3003;
        public const int MsgConfirmDialogCancel = 3004;
        public const int MsgExitAppDialogCancel = 3005;
        public const int MsgStartTransitionToLevelTreeSceneState = 3006;
        /// <summary>
        /// Takes its value from the shared EVENT_ON_CLOSE_BOOSTERS_DIALOG message rather than a
        /// literal, so both ids are equal and match the same event.
        /// </summary>
        public const int MsgResetTime = (int)Logic.MessageEvents.MsgEventMessages.EVENT_ON_CLOSE_BOOSTERS_DIALOG;
        public const int MsgBoosterPurchaseSceneOk = 3008;
        public const int MsgBoosterPurchaseSceneChangeBooster = 3009;
        public const int MsgContinueToPlayDialogContinue = 3010;
        public const int MsgFacebookDialogGetLoggedIn = 3011;
        public const int MsgFacebookConnectedNotificationDialogOk = 3012;
        public const int MsgStarterKitClose = 3013;
        public const int MsgWebboardCloseRewardDialogOnClick = 3014;
        public const int MsgSeeMoreOffersSequenceEnd = 3015;
        public const int MsgIapDialogPurchase = 3016;
        public const int MsgPurchaseProcess = 3017;
        public const int MsgCoinsRewarded = 3018;
        public const int MsgMessageAnswer = 3019;
        public const int MsgAskFriendsForLives = 3020;
    }
}
