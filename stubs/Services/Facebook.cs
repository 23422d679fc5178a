// Stand-in for the Facebook SDK: logging in succeeds at once as the local player, and the player's
// friends come from the data file FacebookFriends.json beside this one, with the level each has reached
// in the game and the picture file beside it.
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
		public static void LogIn (Action<FacebookUser, List<FacebookUser>> onLoggedIn) {
			List<FacebookUser> friends = new List<FacebookUser> ();
			JSONNode friendsJ = JSON.Parse (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "FacebookFriends.json")));
			for (int i = 0; i < friendsJ.Count; i++) {
				friends.Add (new FacebookUser { Id = friendsJ [i] ["id"].Value, Name = friendsJ [i] ["name"].Value, Level = friendsJ [i] ["level"].AsInt,
					Picture = Path.Combine (AppContext.BaseDirectory, friendsJ [i] ["picture"].Value) });
			}
			Debug.Log ("Facebook: logged in with " + friends.Count + " friends");
			onLoggedIn (new FacebookUser { Id = "local", Name = "Player" }, friends);
		}
	}
}
