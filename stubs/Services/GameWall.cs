// Stand-in for the game-wall SDK: a wall of other games shown over the game. Showing and hiding it
// is logged, and its listeners hear when it is hidden.
using System;
using UnityEngine;

namespace Bee7 {
	public class Publisher {
		public event Action OnGameWallHidden;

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
			if (OnGameWallHidden != null) {
				OnGameWallHidden ();
			}
		}
	}
}
