// Stand-in for the push notification service: a subscription is recorded (logged, and kept in the
// preferences), and a notification that comes, its payload JSON, is handed to the subscriber.
using System;
using UnityEngine;

namespace Push {
	public static class Notifications {
		static Action<string> s_OnReceive;

		public static void Subscribe (Action<string> onReceive) {
			s_OnReceive = onReceive;
			PlayerPrefs.SetInt ("Push.Subscribed", 1);
			Debug.Log ("Push: subscribed");
		}

		internal static void Receive (string payload) {
			Debug.Log ("Push: received " + payload);
			if (s_OnReceive != null) {
				s_OnReceive (payload);
			}
		}
	}
}
