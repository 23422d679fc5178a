/*
 * Int and enum identifiers grouped under SceneSM: ids for scenes, gameplay steps, dialogs, devel
 * screens, pop-ups and notifications, and codes for single screens such as Menu, Game and
 * LevelTree. Each group inside Enum appears twice, as a static class of int constants and as an
 * enum whose implicit values equal them, so (int)SceneEnum.Messages and Scene.Messages are both
 * 12. Outside Enum, Layers numbers seven layers, Parameters numbers twenty-six slots, and
 * Attributes holds single-bit masks. A number only has meaning inside its own group.
 */
namespace Renrebex.Logic {
	public static class SceneSM {

        /// <summary>
        /// Each const class here and the enum after it must list the same names in the same order,
        /// because the enum takes implicit values 0, 1, 2 while the class spells them out.
        /// Inserting a member into only one of them shifts every later enum value away from its
        /// constant.
        /// </summary>
        public static class Enum {
            /// <summary>
            /// Scene runs from 0 to 12, with None at 0, which is also default(SceneEnum).
            /// </summary>
            public static class Scene {
                public const int None = 0;
                public const int Menu = 1;
                public const int Close = 2;
                public const int Game = 3;
                public const int AgeGate = 4;
                public const int LevelTree = 5;
                public const int Settings = 6;
                public const int Roulette = 7;
                public const int RestoreProxy = 8;
                public const int LegalTerms = 9;
                public const int GenderGate = 10;
                public const int BoosterPurchase = 11;
                public const int Messages = 12;
            }

            public enum SceneEnum {
                None,
                Menu,
                Close,
                Game,
                AgeGate,
                LevelTree,
                Settings,
                Roulette,
                RestoreProxy,
                LegalTerms,
                GenderGate,
                BoosterPurchase,
                Messages
            }

            /// <summary>
            /// GamePlay reuses names from other groups with other numbers: Restart is 8 here, 2 in
            /// Dialog and 3 in Game.
            /// </summary>
            public static class GamePlay {
                public const int None = 0;
                public const int Game = 1;
                public const int Animating = 2;
                public const int Beautiful = 3;
                public const int Resolving = 4;
                public const int GameWon = 5;
                public const int PostGame = 6;
                public const int GameLost = 7;
                public const int Restart = 8;
                public const int Exit = 9;
                public const int SaveMe = 10;
                public const int MoveReward = 11;
            }

            public enum GamePlayEnum {
                None,
                Game,
                Animating,
                Beautiful,
                Resolving,
                GameWon,
                PostGame,
                GameLost,
                Restart,
                Exit,
                SaveMe,
                MoveReward
            }

            /// <summary>
            /// Dialog is the largest group, running from 0 to 21. NewsProxy is 17 here but 5 in
            /// PopUp, so a number means nothing without its group.
            /// </summary>
            public static class Dialog {
                public const int None = 0;
                public const int Close = 1;
                public const int Restart = 2;
                public const int RefillLives = 3;
                public const int ContinueToPlay = 4;
                public const int Beautiful = 5;
                public const int ResolveMoves = 6;
                public const int ExitApp = 7;
                public const int RestoreState = 8;
                public const int BoosterPurchase = 9;
                public const int LifePurchase = 10;
                public const int WatchVideoNative = 11;
                public const int Menu = 12;
                public const int FbConnectedNotification = 13;
                public const int RateNotificationDialog = 14;
                public const int SubscribeNotificationDialog = 15;
                public const int PushSubscribe = 16;
                public const int NewsProxy = 17;
                public const int FacebookConnect = 18;
                public const int Gamewall = 19;
                public const int InviteFriends = 20;
                public const int HowToPlay = 21;
            }

            /// <summary>
            /// Twenty-two members, None through HowToPlay, each at the same value as its Dialog
            /// constant.
            /// </summary>
            public enum DialogEnum {
                None,
                Close,
                Restart,
                RefillLives,
                ContinueToPlay,
                Beautiful,
                ResolveMoves,
                ExitApp,
                RestoreState,
                BoosterPurchase,
                LifePurchase,
                WatchVideoNative,
                Menu,
                FbConnectedNotification,
                RateNotificationDialog,
                SubscribeNotificationDialog,
                PushSubscribe,
                NewsProxy,
                FacebookConnect,
                Gamewall,
                InviteFriends,
                HowToPlay,
            }

            /// <summary>
            /// Close is 1 in Devel, Dialog, PopUp, Notification and Game, but 2 in Scene and
            /// IapDialog and 4 in LevelTree.
            /// </summary>
            public static class Devel {
                public const int None = 0;
                public const int Close = 1;
                public const int DevelDialog = 2;
            }

            public enum DevelEnum {
                None,
                Close,
                DevelDialog
            }

            public static class PopUp {
                public const int None = 0;
                public const int Close = 1;
                public const int WatchVideoUnity = 2;
                public const int RouletteReward = 3;
                public const int AskForLives = 4;
                public const int NewsProxy = 5;
                public const int UpdateBanner = 6;
            }

            public enum PopUpEnum {
                None,
                Close,
                WatchVideoUnity,
                RouletteReward,
                AskForLives,
                NewsProxy,
                UpdateBanner
            }

            /// <summary>
            /// Open is 3 here but 1 in IapDialog.
            /// </summary>
            public static class Notification {
                public const int None = 0;
                public const int Close = 1;
                public const int NoPurchaseAvailable = 2;
                public const int Open = 3;
            }

            public enum NotificationEnum {
                None,
                Close,
                NoPurchaseAvailable,
                Open
            }

            /// <summary>
            /// An int field left unset is 0, which reads as None in every group here.
            /// </summary>
            public static class Menu {
                public const int None = 0;
                public const int Play = 1;
            }

            public enum MenuEnum {
                None,
                Play
            }

            public static class Game {
                public const int None = 0;
                public const int Close = 1;
                public const int Quit = 2;
                public const int Restart = 3;
            }

            public enum GameEnum {
                None,
                Close,
                Quit,
                Restart
            }

            /// <summary>
            /// Next and Previous are 1 and 2; Close comes last at 4, after PlayLevel at 3.
            /// </summary>
            public static class LevelTree {
                public const int None = 0;
                public const int Next = 1;
                public const int Previous = 2;
                public const int PlayLevel = 3;
                public const int Close = 4;
            }

            public enum LevelTreeEnum {
                None,
                Next,
                Previous,
                PlayLevel,
                Close
            }

            public static class IapDialog {
                public const int None = 0;
                public const int Open = 1;
                public const int Close = 2;
            }

            public enum IapDialogEnum {
                None,
                Open,
                Close
            }

            /// <summary>
            /// Quit is 1 here and 2 in Game.
            /// </summary>
            public static class ContinueToPlayDialog {
                public const int None = 0;
                public const int Quit = 1;
                public const int Continue = 2;
            }

            public enum ContinueToPlayDialogEnum {
                None,
                Quit,
                Continue
            }
        }

		/// <summary>
		/// Seven unique layer numbers from 0 to 6. Each layer name also has a Time and an
		/// AttributeMask parameter below, for example PopUpTime 5 and PopUpAttributeMask 7.
		/// </summary>
		public static class Layers {
			public const int Base = 0;
			public const int Dialog = 1;
			public const int Notification = 2;
			public const int Devel = 3;
			public const int UpdateBanner = 4;
			public const int IapDialog = 5;
			public const int PopUp = 6;
		}
		
		/// <summary>
		/// Twenty-six slots numbered 0 to 25, with no gaps or repeats. The Time and AttributeMask
		/// pairs are not adjacent for Devel, Dialog and PopUp (DevelTime is 2 but
		/// DevelAttributeMask is 4), so one index cannot be derived from another by adding 1.
		/// </summary>
		public static class Parameters {
			public const int BaseTime = 0;
			public const int BaseAttributeMask = 1;
			public const int DevelTime = 2;
			public const int DialogTime = 3;
			public const int DevelAttributeMask = 4;
			public const int PopUpTime = 5;
			public const int DialogAttributeMask = 6;
			public const int PopUpAttributeMask = 7;
			public const int NotificationTime = 8;
			public const int NotificationAttributeMask = 9;
			public const int UpdateBannerTime = 10;
			public const int UpdateBannerAttributeMask = 11;
			public const int IapDialogTime = 12;
			public const int IapDialogAttributeMask = 13;
			/// <summary>
			/// Scene, GamePlay, Dialog, Devel, PopUp and Notification occupy 14 to 19, while
			/// IapDialog sits apart at 24.
			/// </summary>
			public const int Scene = 14;
			public const int GamePlay = 15;
			public const int Dialog = 16;
			public const int Devel = 17;
			public const int PopUp = 18;
			public const int Notification = 19;
			/// <summary>
			/// MustAskAge 20 and MustAskGender 23 are not adjacent; SkipToGame and DebugProxy sit
			/// between them.
			/// </summary>
			public const int MustAskAge = 20;
			public const int SkipToGame = 21;
			public const int DebugProxy = 22;
		    public const int MustAskGender = 23;
            public const int IapDialog = 24;
            public const int ShouldPlayStoryVideo = 25;
		}
		
		/// <summary>
		/// Masks run from 1 &lt;&lt; 0 = 1 up to 1 &lt;&lt; 8 = 256, one bit each, so any mix fits
		/// in an int. For example, CanAutoClose | CanClosePopUp is 1 + 16 = 17, and a bit is tested
		/// with (mask &amp; CanClosePopUp) != 0. These are plain int constants, not a [Flags] enum.
		/// </summary>
		public static class Attributes {
			public const int CanAutoClose = 1 << 0;
			public const int CanCloseBase = 1 << 1;
			public const int CanCloseDialog = 1 << 2;
			public const int CanCloseDevel = 1 << 3;
			public const int CanClosePopUp = 1 << 4;
			public const int CanCloseNotification = 1 << 5;
			public const int CanShowRewardBubble = 1 << 6;
			/// <summary>
			/// CanCloseIapDialog takes bit 7, after CanShowRewardBubble at bit 6, so bit order does
			/// not follow the order of the layers.
			/// </summary>
			public const int CanCloseIapDialog = 1 << 7;
			public const int CanOpenMessagesByPush = 1 << 8;
		}
	}
}
