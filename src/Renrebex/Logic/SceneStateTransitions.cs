/*
 * Holds the scene-state machine's fixed table as two lists of SceneStateTransition: StartStates,
 * which SceneStateManager.StartMachine walks in order, and Rows, which Find searches each time
 * SetParameterIntTrigger fires a parameter and value. Parameters and values from several enums and
 * SceneSM constants are all cast to int, so a row matches by number alone, whatever enum named it.
 * The table is only read. The manager holds all layer state, history and the one kept component
 * per state type, so several rows that open the same type reach the same component.
 */
using System.Collections.Generic;
using Renrebex.ColorSwitch;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.States.Scene;

namespace Renrebex.Logic {
    /// <summary>
    /// The transitions of the scene-state machine: which trigger of which parameter opens which
    /// state, on which layer, and the states it starts with.
    /// </summary>
    public static class SceneStateTransitions {
        /// <summary>
        /// Layer numbers from SceneSM.Layers. The manager orders active states by this number,
        /// highest first, for message delivery and OnResume, and IsAnyDialogOpen counts every layer
        /// but Base.
        /// </summary>
        private const int Base = SceneSM.Layers.Base;
        private const int Dialog = SceneSM.Layers.Dialog;
        private const int Notification = SceneSM.Layers.Notification;
        private const int IapDialog = SceneSM.Layers.IapDialog;
        private const int UpdateBanner = SceneSM.Layers.UpdateBanner;
        private const int PopUp = SceneSM.Layers.PopUp;
        private const int Devel = SceneSM.Layers.Devel;

        /// <summary>
        /// Builds a row that, when matched, replaces whatever holds the layer: the old state exits,
        /// is deactivated and is pushed with its user data onto that layer's history. stateType is
        /// then added as a component, so it must derive from SceneStateBehaviour for the manager's
        /// cast to succeed.
        /// </summary>
        private static SceneStateTransition Open(int parameter, int value, int layer, System.Type stateType) {
            return new SceneStateTransition(parameter, value, layer, SceneStateTransitionKind.Open, stateType);
        }

        /// <summary>
        /// Builds a row that empties its layer without pushing the state onto history; if the
        /// highest state still open is on a lower layer, it then gets OnResume.
        /// </summary>
        private static SceneStateTransition Close(int parameter, int value, int layer) {
            return new SceneStateTransition(parameter, value, layer, SceneStateTransitionKind.Close);
        }

        /// <summary>
        /// StartMachine reads only Parameter here, not Value: the -1 row always opens the menu on
        /// Base, and the gender gate opens on Dialog only if SetBoolParameter set MustAskGender
        /// beforehand. The menu is listed first, so it is entered before the gate, and the gate's
        /// enter sees a null previous type because its own layer was empty.
        /// </summary>
        public static readonly List<SceneStateTransition> StartStates = new List<SceneStateTransition> {
            Open(-1, 0, Base, typeof(MenuSceneStateController)),
            Open(SceneSM.Parameters.MustAskGender, 0, Dialog, typeof(GenderGateStateController)),
        };

        /// <summary>
        /// Find takes the first row whose parameter and value both match, so if two rows share a
        /// pair, the earlier one wins and the order is part of the behaviour. Example: the
        /// GamePlay=GameWon trigger, while GamePlaySceneStateController holds Base, exits that
        /// state, pushes it onto Base's history and enters GameWonSceneStateController with it as
        /// the previous type. The QueuedVideoManager row opens nothing: Apply only calls its
        /// action, which reads Manager&lt;Main&gt;.Instance when the trigger fires, so Main must be
        /// registered by then.
        /// </summary>
        public static readonly List<SceneStateTransition> Rows = new List<SceneStateTransition> {
            Close((int)SceneStateMachineTriggerTypes.ShowCSDialogs, (int)CSDialogsStateMachine.States.GenderGateDialog, Dialog),
            new SceneStateTransition((int)SceneStateMachineTriggerTypes.QueuedVideoManager, 0, Dialog, SceneStateTransitionKind.Action,
                action: () => Manager<Main>.Instance.VideoPlaybackManager.StartVideo()),
            Close(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState, Dialog),
            Close((int)SceneStateMachineTriggerTypes.ShowDialogs, (int)DialogsStateMachine.States.InvisibleState, Dialog),
            Open((int)SceneStateMachineTriggerTypes.ShowDialogs, (int)DialogsStateMachine.States.ExitAppDialog, Dialog, typeof(ExitAppDialogStateController)),
            Open((int)SceneStateMachineTriggerTypes.ShowDialogs, (int)DialogsStateMachine.States.BoostersDialog, Dialog, typeof(BoosterPurchaseSceneStateController)),
            Open((int)GameSceneStateMachine.Game, (int)GameStateTriggers.StartNewGame, Base, typeof(LevelTreeSceneStateController)),
            Open((int)GameSceneStateMachine.Game, (int)GameStateTriggers.SwitchBack, Base, typeof(MenuSceneStateController)),
            Close((int)MenuSceneStateMachine.Menu, (int)MenuStateTriggers.SwitchBack, Dialog),
            Open(SceneSM.Parameters.Scene, SceneSM.Enum.Scene.LevelTree, Base, typeof(LevelTreeSceneStateController)),
            Open((int)GameSceneStateMachine.Game, (int)GameStateTriggers.NextLevel, Base, typeof(PreGameSceneStateController)),
            Open(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.Game, Base, typeof(GamePlaySceneStateController)),
            Open(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.Animating, Base, typeof(AnimatingSceneStateController)),
            Open(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.Resolving, Base, typeof(ResolvingSceneStateController)),
            Open(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.MoveReward, Base, typeof(MoveRewardSceneStateController)),
            Open(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.Beautiful, Base, typeof(BeautifulSceneStateController)),
            Open(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.GameWon, Base, typeof(GameWonSceneStateController)),
            Open(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.SaveMe, Base, typeof(SaveMeSceneStateController)),
            Open(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.GameLost, Base, typeof(GameLostSceneStateController)),
            Open(SceneSM.Parameters.Scene, SceneSM.Enum.Scene.RestoreProxy, Base, typeof(RestoreProxySceneStateController)),
            Open(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.ContinueToPlay, Dialog, typeof(ContinueToPlayDialogStateController)),
            Open((int)MenuSceneStateMachine.Menu, (int)GameDialogsStateTriggers.Life, Dialog, typeof(LifePurchaseDialogStateController)),
            Open((int)MenuSceneStateMachine.Menu, (int)GameStateTriggers.RestoreState, Dialog, typeof(RestoreStateDialogStateController)),
            Open((int)SceneStateMachineTriggerTypes.ShowDialogs, (int)DialogsStateMachine.States.RestoreDialog, Dialog, typeof(RestoreStateDialogStateController)),
            Open((int)IapDialogSceneStateMachine.IapDialog, (int)IapDialogStateTriggers.Open, IapDialog, typeof(IapDialogStateController)),
            Open(DialogParameters.SwitchToIapDialogWithDataTrigger, DialogStates.IapDialogState, IapDialog, typeof(IapDialogStateController)),
            Close(DialogParameters.SwitchToIapDialogWithDataTrigger, DialogStates.PreviousDialogState, IapDialog),
            Open(SceneSM.Parameters.Notification, SceneSM.Enum.Notification.NoPurchaseAvailable, Notification, typeof(NotificationDialogStateController)),
            Open((int)NotificationDialogSceneStateMachine.NotificationDialog, (int)GameDialogsStateTriggers.OpenNotificationDialog, Notification, typeof(NotificationDialogStateController)),
            Open(DialogParameters.SwitchToNotificationDialogTrigger, SceneStates.NotificationDialogState, Notification, typeof(NotificationDialogStateController)),
            Open((int)GameDialogsSceneStateMachine.GameDialogs, (int)GameDialogsStateTriggers.OpenRoulette, Dialog, typeof(RouletteDialogStateController)),
            Open(SceneSM.Parameters.PopUp, SceneSM.Enum.PopUp.RouletteReward, PopUp, typeof(RouletteRewardDialogStateController)),
            Open((int)GameSceneStateMachine.Game, (int)GameStateTriggers.WatchVideo, Dialog, typeof(WatchVideoDialogStateController)),
            Open((int)MenuSceneStateMachine.Menu, (int)MenuStateTriggers.Open, Dialog, typeof(MenuDialogStateController)),
            Open((int)GameSceneStateMachine.Game, (int)GameStateTriggers.OpenSettings, Dialog, typeof(SettingsDialogStateController)),
            Open((int)MenuSceneStateMachine.Menu, (int)GameDialogsStateTriggers.OpenGdpr, Dialog, typeof(GdprDialogStateController)),
            Open((int)GameDialogsSceneStateMachine.GameDialogs, (int)GameDialogsStateTriggers.OpenPushSubscribe, Dialog, typeof(PushSubscribeDialogStateController)),
            Open((int)GameDialogsSceneStateMachine.GameDialogs, (int)GameDialogsStateTriggers.OpenUpdateDialog, UpdateBanner, typeof(UpdateBannerDialogStateController)),
            Open((int)ParamIdState.ScenePopupId, (int)SceneStateTriggerId.OpenRateMe, PopUp, typeof(RateMeDialogStateController)),
            Open((int)GameDialogsSceneStateMachine.GameDialogs, (int)GameDialogsStateTriggers.OpenNewsPopUp, Dialog, typeof(NewsDialogStateController)),
            Open(DialogParameters.SwitchToNewsPopUpDialogWithDataTrigger, DialogStates.NewsPopUpDialog, Dialog, typeof(NewsDialogStateController)),
            Open(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.Gamewall, Dialog, typeof(GamewallDialogStateController)),
            Open((int)MenuSceneStateMachine.Menu, (int)MenuStateTriggers.OpenSocialVotingReject, Dialog, typeof(VotingRejectedDialogStateController)),
            Open((int)MenuSceneStateMachine.Menu, (int)MenuStateTriggers.OpenLoginDialog, Dialog, typeof(FacebookConnectDialogStateController)),
            Open(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.FacebookConnect, Dialog, typeof(FacebookConnectDialogStateController)),
            Open(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.FbConnectedNotification, Dialog, typeof(FacebookConnectedNotificationDialogStateController)),
            Open((int)MenuSceneStateMachine.Menu, (int)MenuStateTriggers.OpenInviteDialog, Dialog, typeof(InviteFriendsDialogStateController)),
            Open(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.InviteFriends, Dialog, typeof(InviteFriendsDialogStateController)),
            Open((int)GameSceneStateMachine.Game, (int)GameStateTriggers.OpenMessageScene, Base, typeof(MessagesStateController)),
            Open(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.HowToPlay, Dialog, typeof(HowToPlaySceneStateController)),
            Open(SceneSM.Parameters.Devel, SceneSM.Enum.Devel.DevelDialog, Devel, typeof(DevelDialogStateController)),
        };

        /// <summary>
        /// Scans Rows in order and returns null when nothing matches; SetParameterIntTrigger then
        /// logs an error and changes no layer. SetParameterTrigger asks for value 0, so it reaches
        /// only rows whose value is 0.
        /// </summary>
        public static SceneStateTransition Find(int parameter, int value) {
            return Rows.Find(row => row.Parameter == parameter && row.Value == value);
        }
    }
}
