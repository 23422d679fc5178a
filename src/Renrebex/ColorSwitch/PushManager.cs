using Renrebex.ColorSwitch.States;
using Renrebex.Logic;
using Renrebex.Util;

namespace Renrebex.ColorSwitch {
    /// <summary>
    /// Push notifications: the player is asked once to subscribe, from the level they are of use;
    /// subscribed (in this run or an earlier one), each notification that comes is told as PUSH_RECEIVE.
    /// </summary>
    public class PushManager {
        private const string AskedPrefKey = "PushManager.Asked";
        private const int AskAtLevel = 3;

        public Renrebex.ColorSwitch.GameLogic.LevelManager LevelManager { get; set; }

        public Renrebex.Event.EventBus EventBus { get; set; }

        /// <summary>
        /// Takes up the subscription the push service kept from an earlier run.
        /// </summary>
        public void Init() {
            global::Push.Notifications.ResumeSubscription(Receive);
        }

        public void Subscribe() {
            global::Push.Notifications.Subscribe(Receive);
        }

        private void Receive(string payload) {
            EventBus.FireEvent(Renrebex.Event.EventId.PUSH_RECEIVE, SimpleJSON.JSON.Parse(payload));
        }

        /// <returns>Whether the subscribe dialog opens.</returns>
        public bool TryToOpenSubscribeToPushDialog() {
            if (UserPrefs.GetInt(AskedPrefKey, 0) == 1 || LevelManager.GetDisplayCurrentLevel() < AskAtLevel) {
                return false;
            }
            UserPrefs.SetInt(AskedPrefKey, 1);
            UserPrefs.SaveDelayed();
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)GameDialogsSceneStateMachine.GameDialogs,
                (int)GameDialogsStateTriggers.OpenPushSubscribe);
            return true;
        }
    }
}
