/*
 * Picks a cell to hint for the block in the bucket and animates the block controller there, either
 * at once or after a repeating timer. StartHinting resolves NextHintPosition through
 * TrySettingNextHintPosition and adds the controller to HintBlocks. HintUpdate, called per frame,
 * counts HintTime down, re-hints every listed block each time it reaches zero, then calls
 * HintShown for subclasses. OnBlockPlaced and StopHinting clear NextHintPosition, so the next
 * StartHinting asks the board for a new suggestion.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Renrebex.Logic;
using Renrebex.Util;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.ColorSwitch.GameLogic.Block.Controllers;


namespace Renrebex.ColorSwitch.GameLogic.Board
{
	public class HintManager
	{
		private const string Tag = "HintManager";

		protected GameManager GameManager;
		protected TutorialLineController TutorialLineController;
		protected CSUniverseData Universe;

		protected CoreBoardLogic BoardLogic;

		/// <summary>
		/// Kept until a placement or StopHinting clears it, and StartHinting reuses it instead of
		/// asking the board again.
		/// </summary>
		public PositionIndex NextHintPosition;
		/// <summary>
		/// When set, a suggestion with a smaller Row or Column than this is rejected.
		/// </summary>
		public PositionIndex MinHintPosition;
		/// <summary>
		/// Seconds left before the next repeat of the hint; a negative value leaves the countdown
		/// paused.
		/// </summary>
		protected float HintTime;
		protected bool IsIncludedTutLine;

		protected List<AbstractBlockController> HintBlocks = new List<AbstractBlockController> ();

		protected CSLevelData LevelData;
		protected BucketManager BucketManager;

		public HintManager( GameManager gameManager, TutorialLineController lineController, CoreBoardLogic boardLogic, CSLevelData levelData, BucketManager bucketManager, CSUniverseData universe )
		{
			GameManager = gameManager;
			Universe = universe;

			TutorialLineController = lineController;

			BoardLogic = boardLogic;

			LevelData = levelData;

			BucketManager = bucketManager;
		}

		protected virtual float HintDelay
		{
			get
			{
				return Manager<Main>.Instance.Universe.SquareBoardConfigs.HintDelay;
			}
		}

		/// <summary>
		/// Returns true with NextHintPosition set, or false with it null.
		/// </summary>
		protected virtual bool TrySettingNextHintPosition()
		{
			if ( NextHintPosition != null )
			{
				return true;
			}

			NextHintPosition = BoardLogic.GetSuggestedPosition(BucketManager.BucketData, false, LevelData.HintType );

			if ( MinHintPosition != null && NextHintPosition != null )
			{
				// Either coordinate below the minimum rejects the suggestion: with a minimum of
				// (2,2), a suggestion at (3,1) fails.
				if ( NextHintPosition.Row < MinHintPosition.Row || NextHintPosition.Column < MinHintPosition.Column )
				{
					// Failed to hint - because the next position is not the place that we want.
					NextHintPosition = null;
					return false;
				}
			}

			if ( NextHintPosition == null )
			{
				// When there is no suggestion and the level's block data has no Empty cells, the
				// goal manager is marked as unable to place a block.
				if ( LevelData.BlockData.GetNumberOfBlockType( BlockType.Empty ) == 0 )
				{
					BoardLogic.GoalManager.CantPlaceBlock = true;
				}
				return false;
			}

			return true;
		}

		public virtual void OnBlockPlaced()
		{
			NextHintPosition = null;
		}

		/// <summary>
		/// Compares by the block's data index, so one cell is never added to HintBlocks twice.
		/// </summary>
		bool HintsContainBlock( AbstractBlockController hintBlock )
		{
			//block hint fly - avoid hinting the same block

			for ( int i = 0; i < HintBlocks.Count; i++ )
			{
				if ( hintBlock.Data.Index.Equals( HintBlocks[ i ].Data.Index ) )
				{
					return true;
				}
			}

			return false;
		}

		public virtual void StartHinting( bool instant = false, bool loop = false, bool includeTutLine = false, PositionIndex overrideHintPosition = null, bool hintOnce = false )
		{
			if ( !TrySettingNextHintPosition() )
			{
				return;
			}

			// The override applies only after a normal position was found; if none is found, the
			// method returns first and the override is ignored.
			if ( overrideHintPosition != null )
			{
				NextHintPosition = overrideHintPosition;
			}

			Assert.IsTrue( NextHintPosition != null, "Hint position must be passed!" );

			AbstractBlockController hintBlock = GameManager.Board.GetBlockController( NextHintPosition, BoardLayer.Board );

			if ( hintBlock == null )
			{
				return;
			}

			if ( HintsContainBlock( hintBlock ) )
			{
				return;
			}

			HintBlocks.Add( hintBlock );

			IsIncludedTutLine = includeTutLine;
			
			if ( instant )
			{
				hintBlock.Hint( loop, hintOnce );

				if ( includeTutLine )
				{
					TutorialLineController.SetEndPoint( GameManager.Board.TilePosition( NextHintPosition ) );
					// Looping hints pass -1 to the line; otherwise the line uses the configured
					// HintLineRepeat.
					TutorialLineController.CutOffIn( loop ? -1 : Universe.SquareBoardConfigs.HintLineRepeat );
				}
			}
			else
			{
				// A non-instant hint waits HintDelay, and HintUpdate runs the hint when the timer
				// runs out.
				HintTime = HintDelay;
			}
		}

		public virtual void StopHinting( bool instant = false )
		{
			for ( int i = 0; i < HintBlocks.Count; i++ )
			{
				HintBlocks[ i ].StopHinting();
			}
			HintBlocks.Clear();

			// The line is cut only when the last StartHinting asked for it.
			if ( IsIncludedTutLine ) 
			{
				TutorialLineController.CutOffOut( instant );
				IsIncludedTutLine = false;
			}
			NextHintPosition = null;
		}

		public virtual void HintUpdate()
		{
			if ( HintBlocks == null ) {
				return;
			}
			if ( HintBlocks.Count == 0 ) {
				return;
			}

			if ( !GameManager.Board.CanHint ) 
			{
				return;
			}

			if ( HintTime < 0.0f ) 
			{
				return;
			}

			// Counts down by frame time, so the delay is measured in seconds.
			HintTime -= Time.deltaTime;

			if ( HintTime <= 0.0f )
			{
				if ( IsIncludedTutLine )
				{
					// The line ends at the first hinted block's last position.
					TutorialLineController.SetEndPoint( GameManager.Board.TilePosition( HintBlocks[ 0 ].LastPositionIndex ) );
					TutorialLineController.CutOffIn( Universe.SquareBoardConfigs.HintLineRepeat );
				}

				for ( int i = 0; i < HintBlocks.Count; i++ )
				{
					HintBlocks[ i ].Hint( false, false );
				}

				// Restarting the timer makes the hint repeat every HintDelay for as long as blocks
				// stay listed.
				HintTime = HintDelay;

				HintShown();
			}
		}

		/// <summary>
		/// An empty hook called after each timed hint, for subclasses to extend.
		/// </summary>
		public virtual void HintShown()
		{
		}
	}
}
