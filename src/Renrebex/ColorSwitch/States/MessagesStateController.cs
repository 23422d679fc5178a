using System;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;

namespace Renrebex.ColorSwitch.States
{
    /// <summary>
    /// The messages scene: answering a message (its index in the message's int) accepts the life a
    /// friend gave or sends one to a friend who asked; asking the friends for lives skips those
    /// asked within the cooldown. Back or close returns to the map, and what was sent goes out.
    /// </summary>
    public class MessagesStateController : StateControllerBehaviour<MessagesStateUiController, SceneStatePersistentData>
    {
        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            base.OnStateEnter(previousStateType, userData);
            Manager<Main>.Instance.EventBus.AddListener(EventIds.OnMessagesReceived, ShowMessages);
            ShowMessages(null);
        }

        protected override void OnStateExit(Type nextStateType)
        {
            base.OnStateExit(nextStateType);
            Manager<Main>.Instance.EventBus.RemoveListener(EventIds.OnMessagesReceived, ShowMessages);
            Manager<Main>.Instance.MessagingManager.SyncMessages();
        }

        private void ShowMessages(object eventData)
        {
            UiController.SetMessages(Manager<Main>.Instance.MessagingManager.Messages);
            UiController.UpdateLivesCount();
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            var messagingManager = Manager<Main>.Instance.MessagingManager;
            switch (msgEvent.EventId)
            {
                case EventId.MsgMessageAnswer:
                    var message = messagingManager.Messages[msgEvent.IntData0];
                    if (message.Type == "LIFE_GIVE")
                    {
                        messagingManager.AcceptLife(message);
                    }
                    else
                    {
                        messagingManager.SendLife(message);
                    }
                    return true;
                case EventId.MsgAskFriendsForLives:
                    messagingManager.SendLifeRequests(Manager<Main>.Instance.SocialUserManager.Friends);
                    return true;
                case EventId.MsgCloseDialog:
                case (int)MsgEventMessages.EVENT_ON_BACK:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.Scene, SceneSM.Enum.Scene.LevelTree);
                    return true;
            }
            return base.OnMessageEvent(msgEvent);
        }
    }
}
