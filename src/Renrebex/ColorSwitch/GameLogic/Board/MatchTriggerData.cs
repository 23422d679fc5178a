/*
 * Describes what set a match off: the trigger type, the positions involved, the start cell, the
 * triggering block and its color. It also holds a list of base matching blocks and a length
 * counter, both built up while the match is traced.
 */
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using System.Collections.Generic;
using System.Linq;


namespace Renrebex.ColorSwitch.GameLogic.Board
{
	public class MatchTriggerData
	{
		public MatchTriggerType MatchTriggerType;
		public PositionIndex StartPosition;
		public ColorType ColorType;

		/// <summary>
		/// Copies the five constructor fields. The TriggerMatches list is the same list object as
		/// the source's, while BaseMatches and MatchLength start empty and at zero.
		/// </summary>
		public MatchTriggerData( MatchTriggerData matchTriggerData )
			: this( matchTriggerData.MatchTriggerType, matchTriggerData.TriggerMatches, matchTriggerData.StartPosition, matchTriggerData.TriggeringBlock, matchTriggerData.ColorType )
		{
		}

		public MatchTriggerData( MatchTriggerType matchTriggerType, List<PositionIndex> triggerMatches, PositionIndex startPosition, GameBlockData triggerBlock, ColorType colorType )
		{
			MatchTriggerType = matchTriggerType;
			TriggerMatches = triggerMatches;
			StartPosition = startPosition;
			TriggeringBlock = triggerBlock;
			ColorType = colorType;
			TriggerMatches = triggerMatches;
		}

		public List<PositionIndex> TriggerMatches
		{
			get;
			private set;
		}

		public List<GameBlockData> BaseMatches
		{
			get;
			private set;
		}

		public GameBlockData TriggeringBlock
		{
			get;
			private set;
		}

		public int MatchLength
		{
			get;
			private set;
		}

		/// <summary>
		/// Creates the list on first use and adds each block once, returning false for a block that
		/// is already listed.
		/// </summary>
		public bool AddMatchingBlock( GameBlockData blockData )
		{
			if ( BaseMatches == null )
			{
				BaseMatches = new List<GameBlockData>();
			}

			if ( BaseMatches.Contains( blockData ) )
			{
				return false;
			}

			BaseMatches.Add( blockData );
			return true;
		}

		public void IncreaseMatchLength()
		{
			MatchLength++;
		}

		public override string ToString()
		{
			return string.Format( "[MatchTriggerData: MatchTriggerType={0}, TriggerMatches={1}, StartPosition={2}, ColorType={3}]", MatchTriggerType, TriggerMatches, StartPosition, ColorType );
		}
	}
}
