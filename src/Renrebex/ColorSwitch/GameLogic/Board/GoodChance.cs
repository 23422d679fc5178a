/*
 * Decides, on top of the ordinary hint flow, when to point the player at a "good chance". A good
 * chance is a cell where the bucket's current block would join at least five same-colored blocks
 * in a valid three in a row and resolve as a line trigger. TrySettingNextHintPosition runs
 * HintChance first, which scores the color-graded candidate cells, sorts them, and lets
 * IsAnyCandidateOkay pick the best one that passes the level window, the per-level cap and the
 * cooldown; if none passes, the base suggestion is used. A chosen chance sets NextHintPosition and
 * PendingGoodChanceShow, and the pending flag also switches HintDelay to the level's own wait.
 * When the base countdown calls HintShown, the popup opens and the cooldown and count are updated;
 * placing a block clears the pending flag and hides the popup.
 */
using Renrebex.ColorSwitch.GameLogic.Block.Controllers;
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Code.GameLogic.UI;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.Logic;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
	/// <summary>
	/// Pairs a candidate cell with the number of blocks a placement there would match, so
	/// candidates can be ranked.
	/// </summary>
	public class GoodChance
	{
		public int AffectedBlocks;
		public PositionIndex Position;
		public GoodChance( PositionIndex pos, int affectedBlocks )
		{
			Position = pos;
			AffectedBlocks = affectedBlocks;
		}
	}

	public class GoodChanceManager : HintManager
	{
		private const string Tag = "GoodChance";

		/// <summary>
		/// A candidate needs at least this many affected blocks: 4 is rejected and 5 passes the
		/// count check.
		/// </summary>
		private const int MinAffectedPieces = 5;
		/// <summary>
		/// Display levels below this get no chances unless the popup is in debug mode, so level 3
		/// is skipped and level 4 is eligible.
		/// </summary>
		private const int StartShowingAtLevel = 4;

		public bool GoodChanceEnabled = true;
		/// <summary>
		/// The constructor overwrites this with the universe's max level. Chances stop only above
		/// it, so with 30 level 30 still shows them and level 31 does not.
		/// </summary>
		private int StopShowingAtLevel = 30;

		private ColorGradingManager ColorGradingManager;

		/// <summary>
		/// Counts popups shown during this manager's lifetime and is compared against the level's
		/// per-level maximum.
		/// </summary>
		private int ChancesShown = 0;
		/// <summary>
		/// Drops by one per evaluation that finds a good candidate and must reach zero before a
		/// chance may show. It starts at the level cooldown plus one, so a cooldown of 2 goes 3, 2,
		/// 1, 0, and the popup can appear on the third such evaluation because the decrement runs
		/// before the show check in the same pass.
		/// </summary>
		private int ChancesCooldown = 0;

		/// <summary>
		/// Set when a chance has been chosen but its popup is not yet open. It stops a second
		/// chance in the same turn and changes HintDelay.
		/// </summary>
		private bool PendingGoodChanceShow;

		private GoodChancePopupController GoodChancePopupController;

		public GoodChanceManager( GameManager gameManager, TutorialLineController lineController, CoreBoardLogic boardLogic, CSLevelData levelData, BucketManager bucketManager, CSUniverseData universe )
			: base( gameManager, lineController, boardLogic, levelData, bucketManager, universe )
		{
			ColorGradingManager = new ColorGradingManager( LevelData, BoardLogic, universe.GoodChanceColorGrades );
			StopShowingAtLevel = universe.GoodChancePopupMaxLevel;

			// The popup controller is optional: every use of it in this class checks for null, so
			// a manager without UI still picks hint positions.
			if ( GameManager != null && GameManager.GameUiController != null )
			{
				GoodChancePopupController = GameManager.GameUiController.GoodChancePopupController;
			}

			ChancesCooldown = levelData.GoodChanceCooldown + 1;
		}

		/// <summary>
		/// Debug mode lets chances bypass the level window, the per-level cap and the cooldown, but
		/// not the IsGoodChance test.
		/// </summary>
		bool IsDebugMode
		{
			get
			{
				return( GoodChancePopupController != null && GoodChancePopupController.IsDebugMode );
			}
		}

		protected override float HintDelay
		{
			get
			{
				// While a chance is pending, the hint waits the level's GoodChanceTimeToShow
				// instead of the general hint delay.
				if ( LevelData != null && PendingGoodChanceShow )
				{
					return LevelData.GoodChanceTimeToShow;
				}

				return Manager<Main>.Instance.Universe.SquareBoardConfigs.HintDelay;
			}
		}

		public bool IsGoodChancePopupOpen
		{
			get
			{
				return GoodChancePopupController != null && GoodChancePopupController.IsOpen; 
			}
		}

		/// <summary>
		/// Unlike the base version, this does not reuse an existing NextHintPosition. It looks for
		/// a good chance on every call and asks for the base suggestion only when none is found.
		/// </summary>
		protected override bool TrySettingNextHintPosition()
		{
			// Check for good chances first.
			bool hintedGoodChance = HintChance();

			// Check for normal hints.
			if ( !hintedGoodChance )
			{
				return base.TrySettingNextHintPosition();
			}

			return true;
		}

		private bool IsOverMaxLevel()
		{
			// The comparison is strictly greater, so the configured max level itself still shows
			// chances.
			return GameManager.GameData.DisplayLevel > StopShowingAtLevel && !IsDebugMode;
		}

		/// <summary>
		/// Returns true only when a good chance was chosen and NextHintPosition points at it. It
		/// returns false, without touching the cooldown, when chances are disabled, the level is
		/// outside the window, or board data or the bucket's primary block is missing.
		/// </summary>
		public bool HintChance()
		{
			if ( !GoodChanceEnabled )
			{
				return false;
			}

			if ( GameManager.GameData.DisplayLevel < StartShowingAtLevel && !IsDebugMode )
			{
				return false;
			}

			if ( IsOverMaxLevel() )
			{
				return false;
			}

			//check if there are any candidates.
			if ( BoardLogic.GetAllBlocksData == null )
			{
				return false;
			}

			if ( BucketManager == null || BucketManager.BucketData == null || BucketManager.BucketData.PrimaryBlockData == null )
			{
				return false;
			}

			// Candidates are judged for the color of the block currently in the bucket.
			ColorType color = BucketManager.BucketData.PrimaryBlockData.ColorType;

			// Get all the candidates.
			List<PositionIndex> candidatesIndex = ColorGradingManager.GetHintColorPositions( color );

			// Get the affected blocks count at specific positions and cache them.
			List<GoodChance> candidates = new List<GoodChance>();
			// Every candidate gets its affected-block count up front, so the list can be sorted
			// before any candidate is tried.
			for ( int i = 0; i < candidatesIndex.Count; ++i )
			{
				int affectedBlocks = CalculateAffectedBlocksAtPosition( candidatesIndex[ i ], color );
				GoodChance gc = new GoodChance( candidatesIndex[ i ], affectedBlocks );
				candidates.Add( gc );
			}

			return IsAnyCandidateOkay( candidates, color );
		}

		private bool IsAnyCandidateOkay( List<GoodChance> candidates, ColorType color )
		{
			// Sorting gives much better results, because we show the popup for the one with the highest match count. 
			if ( candidates.Count > 0 )
			{
				// Descending order, so a cell affecting 8 blocks is tried before one affecting 5.
				candidates.Sort( delegate( GoodChance x, GoodChance y )
				{
					return y.AffectedBlocks.CompareTo( x.AffectedBlocks );   
				} );
			}

			// Makes the cooldown drop by at most one per call, however many good candidates there
			// are.
			bool cooldownUpdated = false;

			for ( int i = 0; i < candidates.Count; ++i )
			{
				GoodChance chance = candidates[ i ];

				// Check if chance is GoodChance. We need this to reduce the CD by 1 when the chance is GoodChance.
				if ( !cooldownUpdated && IsGoodChance( chance ) )
				{
					ChancesCooldown = Mathf.Max( 0, ChancesCooldown - 1 );
					cooldownUpdated = true;
				}

				// Try show the chance if we can. Only show 1 per turn.
				if ( CanShowChance( chance ) )
				{
					// If the placement does not produce a line trigger, ShowChance sets
					// NextHintPosition back to null, and the loop moves on to the next-best
					// candidate.
					ShowChance( chance, color );
				}

				// Found a decent candidate.
				if ( PendingGoodChanceShow && NextHintPosition != null )
				{
					// We found the best good chance.
					return true;
				}
			}

			// No candidate both passed CanShowChance and resolved as a horizontal or vertical
			// trigger.
			return false;
		}

		private void ShowChance( GoodChance candidate, ColorType color )
		{
			if ( PendingGoodChanceShow )
			{
				return; //can only show one chance per placement
			}

			// NextHintPosition is set before resolving, so it can be set back to null when the
			// trigger type is neither horizontal nor vertical.
			NextHintPosition = candidate.Position;
			MatchTriggerType triggeredType = ResolveNextBlock( candidate, color );

			if ( triggeredType == MatchTriggerType.Horizontal || triggeredType == MatchTriggerType.Vertical )
			{
				PopulateGoodChancePopup( triggeredType, candidate.AffectedBlocks );
				PendingGoodChanceShow = true;
			}
			else
			{
				NextHintPosition = null;
			}
		}

		private void PopulateGoodChancePopup( MatchTriggerType triggerType, int numMatches )
		{
			if( null == GoodChancePopupController )
			{
				return;
			}

			BlockType bt = ( triggerType == MatchTriggerType.Horizontal ) ? BlockType.LineHorizontal : BlockType.LineVertical;

			// More than six matches shows a star instead of a line: 7 affected blocks give Star,
			// while 5 or 6 give the line block matching the trigger direction.
			bool isStar = numMatches > 6 ? true : false;
			if( isStar )
			{
				bt = BlockType.Star;
			}
			// This block is only handed to the popup and is never placed on the board.
			var nextBlockData = new BlockData( bt, new PositionIndex(0,0),0,0, BucketManager.BucketData.PrimaryBlockData.ColorType );
			GoodChancePopupController.SetPopupTextWithSprite( nextBlockData, isStar );
		}
		private MatchTriggerType ResolveNextBlock( GoodChance candidate, ColorType color )
		{
			BucketData bd = BucketManager.BucketData;

			// Asks the board how the bucket's primary block would trigger at the candidate cell,
			// using a fresh MatchInfo with sequence 0.
			MatchInfo matchData = new MatchInfo( bd.PrimaryBlockData, 0 );

			// Can this position spawn a line or continue to burst.
			MatchTriggerData matchTriggerData = BoardLogic.CanBlockTriggerBurst( candidate.Position, matchData, true );

			return matchTriggerData.MatchTriggerType;
		}

		/// <summary>
		/// Returns how many same-colored blocks match from the cell, or 0 when there are none or
		/// they do not form a valid three in a row.
		/// </summary>
		private int CalculateAffectedBlocksAtPosition( PositionIndex pos, ColorType color )
		{
			// Nizko 3IAR za vsako POS
			List<AbstractBlockController> blocks = GameManager.Board.GetMatchBlocks( pos, color );

			// Preverjamo 3iar
			if ( blocks == null || blocks.Count == 0 )
			{
				return 0;
			}

			if ( !GameManager.Board.ValidateThreeInARow( blocks, pos ) )
			{
				return 0;
			}

			return blocks.Count;
		}

		/// <summary>
		/// A good chance needs enough affected blocks and a plain Color block at the cell with no
		/// power and no pin.
		/// </summary>
		private bool IsGoodChance( GoodChance chance )
		{
			if ( chance.AffectedBlocks < MinAffectedPieces )
			{
				return false;
			}

			BlockData bd = BoardLogic.GetBlockData( chance.Position );
			if ( bd.BlockType != BlockType.Color )
			{
				return false;
			}

			if ( bd.HasPower || bd.IsPinned )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Only good chances can show. Outside debug mode, the per-level cap must not be reached
		/// and the cooldown must be at zero.
		/// </summary>
		private bool CanShowChance( GoodChance chance )
		{
			if ( !IsGoodChance( chance ) )
			{
				return false;
			}
			if( IsDebugMode )
			{
				return true;
			}
			if ( ChancesShown >= LevelData.GoodChanceMaxPerLvl )
			{
				return false;
			}

			if ( ChancesCooldown > 0 )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Runs when the base countdown fires. If a chance was pending, it counts the show,
		/// restarts the cooldown at the level value plus one, then opens the popup.
		/// </summary>
		public override void HintShown()
		{
			base.HintShown();

			if ( PendingGoodChanceShow )
			{
				++ChancesShown;
				ChancesCooldown = LevelData.GoodChanceCooldown + 1;
				// Cleared before ResetHinting so that HintDelay returns the general hint delay,
				// not the good-chance wait, for the next timer.
				PendingGoodChanceShow = false;

				ResetHinting();
				if ( GoodChancePopupController != null )
				{
					GoodChancePopupController.ShowPopup();
				}
			}
		}

		/// <summary>
		/// Clearing HintBlocks stops HintUpdate from counting down until StartHinting adds a block
		/// again, and the tutorial line is cut out instantly.
		/// </summary>
		private void ResetHinting()
		{
			HintTime = HintDelay;
			HintBlocks.Clear();
			TutorialLineController.CutOffOut( true );
			TutorialLineController.CutOffIn( -1 );	
		}

		/// <summary>
		/// Clears the base hint state and also hides the popup, using the same instant flag.
		/// </summary>
		public override void StopHinting( bool instant = false )
		{
			base.StopHinting( instant );
			if ( GoodChancePopupController != null )
			{
				GoodChancePopupController.HidePopup( instant );
			}
		}

		/// <summary>
		/// A placement ends the turn: any pending chance is dropped and the popup is hidden, in
		/// addition to the base clearing of NextHintPosition.
		/// </summary>
		public override void OnBlockPlaced()
		{
			base.OnBlockPlaced();
			PendingGoodChanceShow = false;
			if ( GoodChancePopupController != null )
			{
				GoodChancePopupController.HidePopup( false );
			}
		}
	}
}
