/*
 * Gathers the MatchInfo entries of one resolution together with its trigger data, the block to
 * create, and a count of unpowered line-burst blocks seen so far.
 */
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using System.Collections.Generic;
using Renrebex.Util;


namespace Renrebex.ColorSwitch.GameLogic.Board
{
	public class ResolveData
	{
		public ResolveData( MatchTriggerData matchTriggerData )
		{
			MatchTriggerData = matchTriggerData;
			Matches = new List<MatchInfo>();
		}

		public List<MatchInfo> Matches 
		{ 
			get; 
			private set; 
		}

		public MatchTriggerData MatchTriggerData
		{
			get;
			private set;
		}

		public GameBlockData BlockToCreate
		{
			get;
			private set;
		}

		public CreateType CreateType
		{
			get;
			private set;
		}

		public int ComboCount
		{
			get;
			private set;
		}

		/// <summary>
		/// These three checks only read the match's combo sequence, returning true at 2, 3 and 1 or
		/// more respectively; they change no state.
		/// </summary>
		public bool AddSecondaryLineCombo( MatchInfo triggeringMatch )
		{
			if ( triggeringMatch.ComboSequence >= 2 )
			{
				return true;
			}

			return false;
		}

		public bool AddBigSquareCombo( MatchInfo triggeringMatch )
		{
			if ( triggeringMatch.ComboSequence >= 3 )
			{
				return true;
			}

			return false;
		}

		public bool AddSmallSquareCombo( MatchInfo triggeringMatch )
		{
			if ( triggeringMatch.ComboSequence >= 1 )
			{
				return true;
			}

			return false;
		}

		public void IncreaseComboCount()
		{
			this.ComboCount++;
		} 

		public void AddMatch(MatchInfo info)
		{
			Matches.Add( info );
			// Each match is stamped with the number of unpowered line-burst blocks added before
			// it. Adding two such blocks gives them 0 and 1, and the next match gets 2.
			info.SetComboSequence( ComboCount );
			if ( info.BlockData.Power == 0 && AbstractBoardLogic.IsLineBurstBlock( info.BlockData ) )
			{
				ComboCount++;
			}
		}

		public void SetBlockToCreate( GameBlockData blockToCreate, MatchInfo matchInfo, CreateType createType = CreateType.Pop )
		{
			BlockToCreate = blockToCreate;
			// Stores the block to create both here and on the given match; the create type
			// defaults to Pop.
			matchInfo.SetBlockToCreate( blockToCreate );
			CreateType = createType;

			if ( MatchTriggerData.BaseMatches == null)
			{
				return;
			}
		}
	}
}
