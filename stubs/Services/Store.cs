// Stand-in for the app store's billing of real-money packs: every purchase answers unpaid
// (cancelled by the player). Only code among the tests may set it to paid.
using UnityEngine;

namespace Store {
	public static class Billing {
		public static bool Paid { get; internal set; }

		/// Whether the store took the money for the product.
		public static bool Purchase (string productId, string price) {
			Debug.Log ("Store: purchase of " + productId + " for " + price + (Paid ? " paid" : " cancelled"));
			return Paid;
		}
	}
}
