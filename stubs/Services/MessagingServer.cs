// Stand-in for the messaging server: the player's inbox of friends' messages and what the player sent
// are kept in messaging.json in persistentDataPath.
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;

namespace MessagingServer {
	public class ServerMessage {
		public string Id;
		public string Addressee;
		public string Payload;
		public bool Read;
	}

	public static class Inbox {
		static string FilePath {
			get { return Path.Combine (Application.persistentDataPath, "messaging.json"); }
		}

		static JSONNode Load () {
			JSONNode data = File.Exists (FilePath) ? JSON.Parse (File.ReadAllText (FilePath)) : null;
			return data ?? new JSONClass ();
		}

		static void Save (JSONNode data) {
			File.WriteAllText (FilePath, data.ToString ());
		}

		public static List<ServerMessage> Messages () {
			List<ServerMessage> messages = new List<ServerMessage> ();
			JSONNode inbox = Load () ["inbox"];
			for (int i = 0; i < inbox.Count; i++) {
				messages.Add (new ServerMessage { Id = inbox [i] ["id"].Value, Addressee = inbox [i] ["addressee"].Value,
					Payload = inbox [i] ["payload"].Value, Read = inbox [i] ["read"].AsBool });
			}
			return messages;
		}

		/// Whether the message was there to delete.
		public static bool Delete (string id) {
			JSONNode data = Load ();
			JSONArray inbox = new JSONArray ();
			bool deleted = false;
			for (int i = 0; i < data ["inbox"].Count; i++) {
				if (data ["inbox"] [i] ["id"].Value == id) {
					deleted = true;
				} else {
					inbox.Add (data ["inbox"] [i]);
				}
			}
			data ["inbox"] = inbox;
			Save (data);
			return deleted;
		}

		public static void Send (string senderName, string recipient, string languageCode, string payload) {
			JSONNode data = Load ();
			JSONClass message = new JSONClass ();
			message ["sender"] = senderName;
			message ["recipient"] = recipient;
			message ["language"] = languageCode ?? "";
			message ["payload"] = payload;
			JSONArray sent = data ["sent"] as JSONArray ?? new JSONArray ();
			sent.Add (message);
			data ["sent"] = sent;
			Save (data);
			Debug.Log ("Messaging: sent " + payload + " to " + recipient);
		}
	}
}
