/*
 * Shows the bucket's current block and animates the change when new bucket data arrives. The old
 * block is drawn in BlockPrevious and morphed out, and the new one is morphed in. BlockCurrent
 * only becomes visible when the morph-in sequence ends. The first Refresh after creation or after
 * OnLevelReset draws the block directly with no animation. PreviousBlockData carries the last
 * shown block from one call to the next.
 */
using Renrebex.ColorSwitch.GameLogic.Block;
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board;
using Bradalia.Raven;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;

namespace Renrebex.ColorSwitch.UI
{
	public class BucketController : UIBehaviour
	{
		[SerializeField]
		public BlockRenderer BlockCurrent;
		[SerializeField]
		public BlockRenderer BlockPrevious;
		[SerializeField]
		private RavenSequence MorphInSequence;
		[SerializeField]
		private RavenSequence MorphOutSequence;
		[SerializeField]
		private RavenSequence BucketHintSequence;
		[SerializeField]
		private CanvasGroup CanvasGroup;

		private BucketData Data;
		private GameBlockData PreviousBlockData;

		/// <summary>
		/// Starts true and is set back to true by OnLevelReset, so the next Refresh skips
		/// animation.
		/// </summary>
		private bool IsFirstBucket = true;

		public virtual string Tag => GetType().Name;

		public bool IsEnabled => CanvasGroup.interactable;

		public void OnLevelReset()
		{
			IsFirstBucket = true;
		}
		
		public void Refresh(BucketData data)
		{
			if (IsFirstBucket)
			{
				IsFirstBucket = false;

				//don't do any animations
				Data = data;
				PreviousBlockData = data.PrimaryBlockData;
				BlockCurrent.RenderBlock(data.PrimaryBlockData);
				return;
			}

			// Passing the same data as the last call does nothing, so no animation replays.
			if (Data == data) 
				return;

			Data = data;
			BlockCurrent.RenderBlock(data.PrimaryBlockData);
			// Kept hidden until the morph-in end callback shows it.
			BlockCurrent.gameObject.SetActive(false);
			
			BlockPrevious.RenderBlock(PreviousBlockData);
			BlockPrevious.transform.rotation = Quaternion.identity;
			BlockPrevious.gameObject.SetActive(true);

			// Recorded now so the next change draws this block as the outgoing one.
			PreviousBlockData = data.PrimaryBlockData;

			var isFlyIn = GameManager.Instance.Board.FlyInFromBucket || GameManager.Instance.Board.FlyInFromBucketFast;
			var isFollow = !GameManager.Instance.GameUiController.HoverBlockController.IsNoneState;
			
			// While the block flies in from the bucket and the hover controller is in its None
			// state, both morph sequences are skipped.
			if (isFlyIn && isFollow == false)
				return;

			MorphOut();
			MorphIn();
		}

		public void MorphOut()
		{
			if (BucketHintSequence.Playing)
				BucketHintSequence.Stop();

			// Plays instantly while the hover controller is following in any state other than
			// None.
			var playInstantly = GameManager.Instance.GameUiController.HoverBlockController.FollowState != FollowState.None;

			MorphOutSequence.Play(true, playInstantly);
		}

		public void MorphIn()
		{
			if (BucketHintSequence.Playing)
				BucketHintSequence.Stop();

			// Plain assignment replaces any earlier callback, so only one end handler is active at
			// a time.
			MorphInSequence.e_OnEndDelegate = sequence => { BlockPrevious.gameObject.SetActive(false); BlockCurrent.gameObject.SetActive(true); };
			MorphInSequence.Play(true);
		}
		
		public void HintBucket()
		{
			BucketHintSequence.Play();
		}

		public void SetEnabled(bool enabled)
		{
			// Both flags are set together. IsEnabled reads only interactable.
			CanvasGroup.interactable = enabled;
			CanvasGroup.blocksRaycasts = enabled;
		}
	}
}
