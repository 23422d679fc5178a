// Stand-in for the push notification service: a subscription is recorded (logged, and kept in the
// preferences, where a later run takes it up with its handler), and a notification that comes, its
// payload JSON, is handed to the subscriber. While the game runs, a notification comes as a payload
// file dropped into push/ of persistentDataPath; each file is taken once (deleted), in the order of
// their names.
using System;
using System.IO;
using UnityEngine;

namespace Push {
	public static class Notifications {
		static Action<string> s_OnReceive;
		static Arrivals s_Arrivals;

		public static void Subscribe (Action<string> onReceive) {
			s_OnReceive = onReceive;
			if (s_Arrivals == null) {
				s_Arrivals = new GameObject ("PushNotifications").AddComponent<Arrivals> ();
			}
			PlayerPrefs.SetInt ("Push.Subscribed", 1);
			Debug.Log ("Push: subscribed");
		}

		/// A subscription kept from an earlier run, taken up with its handler; nothing when there is none.
		public static void ResumeSubscription (Action<string> onReceive) {
			if (PlayerPrefs.GetInt ("Push.Subscribed", 0) == 1) {
				Subscribe (onReceive);
			}
		}

		internal static void Receive (string payload) {
			Debug.Log ("Push: received " + payload);
			if (s_OnReceive != null) {
				s_OnReceive (payload);
			}
		}
	}

	/// Each frame, the payload files that have arrived in push/.
	class Arrivals : MonoBehaviour {
		void Update () {
			string folder = Path.Combine (Application.persistentDataPath, "push");
			if (!Directory.Exists (folder)) {
				return;
			}
			string[] files = Directory.GetFiles (folder);
			Array.Sort (files, StringComparer.Ordinal);
			foreach (string file in files) {
				string payload = File.ReadAllText (file);
				File.Delete (file);
				Notifications.Receive (payload);
			}
		}
	}
}
