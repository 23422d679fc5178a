// Stand-in for the remote configuration server ("grid"): the grid is the JSON file named by the
// environment variable GAME_GRID_FILE. Without one the grid never becomes ready.
using System;
using System.IO;
using Renrebex.Event;
using SimpleJSON;
using UnityEngine;

namespace Renrebex.Grid {
	public class GridManager {
		public const int GridUpdateEventId = -20;

		public EventBus EventBus { get; set; }

		public bool Ready { get; private set; }

		public JSONNode JsonData { get; private set; }

		/// Loads the grid and tells its listeners.
		public void Refresh () {
			string file = Environment.GetEnvironmentVariable ("GAME_GRID_FILE");
			if (string.IsNullOrEmpty (file) || !File.Exists (file)) {
				return;
			}
			JsonData = JSON.Parse (File.ReadAllText (file));
			Ready = true;
			Debug.Log ("Grid: loaded " + Path.GetFileName (file));
			EventBus.FireEvent (GridUpdateEventId, JsonData);
		}
	}
}

namespace Renrebex.Grid.Iap {
	/// What the grid says of a pack: its price (coins, or money in the store) and what it gives, the
	/// first entry of its contents being its main currency.
	public class GridIapPack {
		public const string LivesCurrency = "lives";

		public string Id { get; internal set; }
		public int CoinPrice { get; internal set; }
		public string Price { get; internal set; }
		public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> Contents { get; } = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> ();

		public int Amount {
			get { return Contents.Count == 0 ? 0 : Contents [0].Value; }
		}

		public int GetAmount (string currencyId) {
			foreach (var content in Contents) {
				if (content.Key == currencyId) {
					return content.Value;
				}
			}
			return 0;
		}
	}

	/// The packs as the grid serves them; here, the pack data the game ships (Resources/IapPacks).
	public class GridIapPackManager {
		readonly System.Collections.Generic.Dictionary<string, GridIapPack> m_Packs = new System.Collections.Generic.Dictionary<string, GridIapPack> ();

		public bool Ready { get; private set; }

		public void Load () {
			JSONNode packs = JSON.Parse (Resources.Load<TextAsset> ("IapPacks").text);
			for (int i = 0; i < packs.Count; i++) {
				JSONNode packJ = packs [i];
				GridIapPack pack = new GridIapPack { Id = packJ ["Id"].Value, CoinPrice = packJ ["CoinPrice"].AsInt, Price = packJ ["Price"].Value };
				JSONClass contents = (JSONClass)packJ ["Contents"];
				foreach (string currencyId in contents.Keys) {
					pack.Contents.Add (new System.Collections.Generic.KeyValuePair<string, int> (currencyId, contents [currencyId].AsInt));
				}
				m_Packs [pack.Id] = pack;
			}
			Ready = true;
		}

		/// Null for a pack the grid does not know.
		public GridIapPack GetPack (string id) {
			GridIapPack pack;
			return m_Packs.TryGetValue (id, out pack) ? pack : null;
		}
	}
}
