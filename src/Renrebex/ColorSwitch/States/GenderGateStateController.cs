/*
 * Handles the gender question screen. Entering the state sends a "gender-question" analytics
 * event. Each of the four button or back messages passes a gender and an action label to one
 * handler. The handler stores the gender unless it is None, opens either the queued-video flow or
 * the dialog state, marks the question as asked, and sends a "gender-answer" event that carries
 * the label.
 */
using System;
using Renrebex.Common;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;
using UnityEngine;

namespace Renrebex.ColorSwitch.States {
	public class GenderGateStateController : StateControllerBehaviour<GenderGateStateUiController, SceneStatePersistentData> {
		CSVideoPlaybackManager VideoPlaybackManager => Manager<Main>.Instance.VideoPlaybackManager;
		
		protected override void OnStateEnter(Type previousStateType, object userData) {
			base.OnStateEnter(previousStateType, userData);
			
			Manager<Main>.Instance.BqTracker.CreateBuilder("app-features", "gender-question")
				.AddAndSend();
		}
		
		void HandleMessageEvent(UserGender gender, string userAction) {
			// Back and X both pass None, so the stored gender is left alone; only the analytics
			// label tells them apart.
			if (gender != UserGender.None) {
				AppPlugin.SetUserGender(gender);
			}

			// If a video can play, the video trigger is set now and the dialog trigger is set
			// three frames later. Otherwise the dialog trigger is set at once.
			if (VideoPlaybackManager.CanPlay()) {
				SceneStateManager.Instance.SetParameterTrigger((int)SceneStateMachineTriggerTypes.QueuedVideoManager);
				
				StartCoroutine(DelayedCloseGenderGate());
			} else {
				SceneStateManager.Instance.SetParameterIntTrigger((int)SceneStateMachineTriggerTypes.ShowCSDialogs,
					(int)CSDialogsStateMachine.States.GenderGateDialog);
			}

			Manager<StartUpManager>.Instance.SetGenderGateAsked();
			
			Manager<Main>.Instance.BqTracker.CreateBuilder("app-features", "gender-answer")
				.SetP1(userAction)
				.AddAndSend();
		}

		private System.Collections.IEnumerator DelayedCloseGenderGate() {
			// Each null yield waits one frame, so the dialog trigger is not set in the same frame
			// as the video trigger.
			yield return null;
			yield return null;
			yield return null;
			SceneStateManager.Instance.SetParameterIntTrigger((int)SceneStateMachineTriggerTypes.ShowCSDialogs,
				(int)CSDialogsStateMachine.States.GenderGateDialog);
		}

		public override bool OnMessageEvent(MessageEvent msgEvent) {
			switch (msgEvent.EventId) {
				case (int)MsgEventMessages.EVENT_ON_BACK:
					HandleMessageEvent(UserGender.None, "back");
					return true;
				case (int)GenderGateMsgs.EVENT_ON_MALE_CLICKED:
					HandleMessageEvent(UserGender.Male, "male");
					return true;
				case (int)GenderGateMsgs.EVENT_ON_FEMALE_CLICKED:
					HandleMessageEvent(UserGender.Female, "female");
					return true;
				case (int)GenderGateMsgs.EVENT_ON_X_CLICKED:
					HandleMessageEvent(UserGender.None, "x");
					return true;
			}
			return base.OnMessageEvent(msgEvent);
		}
	}
}
