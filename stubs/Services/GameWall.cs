// Stand-in for the game-wall SDK: a wall of other games shown over the game. Showing and hiding it
// is logged; it is closed by the game (the player's close button or back key).
using System;
using UnityEngine;

namespace Bee7 {
	public class Publisher {
		public bool IsGameWallAvailable {
			get { return true; }
		}

		public void ShowGameWall (Action onShown) {
			Debug.Log ("Game wall: shown");
			if (onShown != null) {
				onShown ();
			}
		}

		public void HideGameWall (Action onHidden) {
			Debug.Log ("Game wall: hidden");
			if (onHidden != null) {
				onHidden ();
			}
		}
	}
}
