// Stand-in for the Facebook SDK: logging in succeeds at once as the local player, and is kept from one
// run to the next (facebook.json in persistentDataPath), as the SDK keeps its token. The player's friends
// come from FacebookFriends.json in persistentDataPath when one is there, else from the data file
// FacebookFriends.json beside this one, with the level each has reached in the game, their scores by
// level and the picture file beside it. App requests (invitations) are logged and kept in AppRequests.
using System;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;

namespace Facebook {
	public class FacebookUser {
		public string Id;
		public string Name;
		public int Level;
		public string Picture;
	}

	public static class FacebookSdk {
		internal static readonly List<string> AppRequests = new List<string> ();

		static string KeptLogIn {
			get { return Path.Combine (Application.persistentDataPath, "facebook.json"); }
		}

		static JSONNode Friends () {
			string player = Path.Combine (Application.persistentDataPath, "FacebookFriends.json");
			return JSON.Parse (File.ReadAllText (File.Exists (player) ? player : Path.Combine (AppContext.BaseDirectory, "FacebookFriends.json")));
		}

		/// A log-in kept from an earlier run, handed on as a fresh one; nothing when there is none.
		public static void ResumeLogIn (Action<FacebookUser, List<FacebookUser>> onLoggedIn) {
			if (File.Exists (KeptLogIn)) {
				LogIn (onLoggedIn);
			}
		}

		public static void LogIn (Action<FacebookUser, List<FacebookUser>> onLoggedIn) {
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllText (KeptLogIn, "{\"id\":\"local\"}");
			List<FacebookUser> friends = new List<FacebookUser> ();
			JSONNode friendsJ = Friends ();
			for (int i = 0; i < friendsJ.Count; i++) {
				friends.Add (new FacebookUser { Id = friendsJ [i] ["id"].Value, Name = friendsJ [i] ["name"].Value, Level = friendsJ [i] ["level"].AsInt,
					Picture = Path.Combine (AppContext.BaseDirectory, friendsJ [i] ["picture"].Value) });
			}
			Debug.Log ("Facebook: logged in with " + friends.Count + " friends");
			onLoggedIn (new FacebookUser { Id = "local", Name = "Player" }, friends);
		}

		/// The friends' scores at the level, by friend id, for those who have one.
		public static void LoadScores (int level, Action<Dictionary<string, int>> onLoaded) {
			Dictionary<string, int> scores = new Dictionary<string, int> ();
			JSONNode friendsJ = Friends ();
			for (int i = 0; i < friendsJ.Count; i++) {
				JSONNode score = friendsJ [i] ["scores"] [level.ToString ()];
				if (score != null) {
					scores [friendsJ [i] ["id"].Value] = score.AsInt;
				}
			}
			onLoaded (scores);
		}

		public static void AppRequest (string message) {
			AppRequests.Add (message);
			Debug.Log ("Facebook: app request sent: " + message);
		}
	}
}
