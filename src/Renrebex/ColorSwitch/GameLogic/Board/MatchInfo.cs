/*
 * Holds one block's part in resolving a match: a snapshot of its block data, its type, color,
 * position, pins and power, and the links the resolver builds between blocks. Parent, burst
 * parents, neighbours and child epicenters point to other MatchInfo objects, so a resolution forms
 * a graph. Combo sequence, score, power-bar points and the block to create are filled in as the
 * match is resolved. Most properties have private setters and change only through the Set and Add
 * methods.
 */
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.Util;
using System.Collections.Generic;
using System.Linq;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
	public class MatchInfo
	{
		public GameBlockData BlockToCreate;

		/// <summary>
		/// Takes type, color, index, pin and power from the block data itself.
		/// </summary>
		public MatchInfo( GameBlockData blockData, int sequence ) : this( blockData, sequence, blockData.BlockType, blockData.ColorType, blockData.Index, blockData.Pin, blockData.Power ) 
		{

		}

		public MatchInfo( GameBlockData blockData, int sequence, BlockType blockType, ColorType colorType, PositionIndex index, int pin, int power )
		{
			BlockData = new GameBlockData( blockData );//cache block data, because we will add power later 
			BlockType = blockType;
			ColorType  = colorType;
			Index = index;
			Sequence = sequence;
			// Burst parents and neighbours start empty; child epicenters stay null until the first
			// AddChildEpiCenter.
			BurstParents = new List<MatchInfo>();
			Neighbours = new List<MatchInfo>( 4 );
			Score  = 0;
			Power = power;
			PinCount = pin;
			PowerBarPoints = 0;
		}

		public string Tag
		{
			get { return GetType().Name; }
		}

		public PositionIndex Index
		{
			get;
			private set;
		}

		public GameBlockData BlockData
		{
			get;
			private set;
		}

		/// <summary>
		/// Only the first parent is kept; see AddParentBlock.
		/// </summary>
		public MatchInfo ParentBlockData
		{
			get; 
			private set;
		}

		public List<MatchInfo> ChildEpiCenterData
		{
			get;
			private set;
		}

		public PositionIndex ParentIndex
		{
			get;
			private set;
		}

		public List<MatchInfo> BurstParents
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the neighbours for moving TO this match 
		/// </summary>
		/// <value>The neighbours.</value>
		public List<MatchInfo> Neighbours
		{
			get;
			private set;
		}
		public BurstType BurstType
		{
			get;
			private set;
		}

		public BlockType BlockType
		{
			get;
			private set;
		}

		public ColorType ColorType
		{
			get;
			private set;
		}

		public FlyOutType FlyOutType
		{
			get;
			private set;
		}

		public int PinCount
		{
			get;
			private set;
		}

		public int Power
		{
			get;
			private set;
		}

		public int Sequence
		{
			get;
			private set;
		}

		public int ComboSequence
		{
			get;
			private set;
		}

		public int Score
		{
			get;
			set;
		}

		public bool ComboEpicenter
		{
			get;
			private set;
		}

		public int PowerBarPoints
		{
			get;
			set;
		}

		public bool WillCreateBlock
		{
			get;
			set;
		}

		public MatchInfo PartOfBlockCreation
		{
			get;
			private set;
		}

		public void SetFlyOutType( FlyOutType flyOutType )
		{
			FlyOutType = flyOutType;
		}

		public void SetAsComboEpiCenter()
		{
			ComboEpicenter = true;
		}

		public void SetComboSequence( int comboSequence )
		{
			ComboSequence = comboSequence;
		}

		public void AddChildEpiCenter( MatchInfo childEpicenterMatchInfo )
		{
			Assert.IsTrue( childEpicenterMatchInfo != null );
			if ( ChildEpiCenterData == null )
			{
				ChildEpiCenterData = new List<MatchInfo>();
			}
			ChildEpiCenterData.Add( childEpicenterMatchInfo );
		}

		/// <summary>
		/// BurstType is a flag mask: each call adds bits and none are ever removed.
		/// </summary>
		public void AddBurstType( BurstType burstType )
		{
			this.BurstType |= burstType;
		}

		public bool IsBurstType( BurstType burstType )
		{
			// True when any bit of the given mask is set, so a mask of two flags matches if either
			// one is present.
			return (this.BurstType & burstType) != 0;
		}

		public void SetBlockToCreate( GameBlockData blockData )
		{
			BlockToCreate = blockData;
		}

		public void SetPartOfBlockCreation( MatchInfo matchInfo )
		{
			PartOfBlockCreation = matchInfo;
		}

		public void SetIndex( PositionIndex index )
		{
			Index = index;
		}

		/// <summary>
		/// Ignores a neighbour that is already listed, and asserts there are no more than four
		/// after adding.
		/// </summary>
		public void AddNeighbour( MatchInfo neighbour )
		{
			if ( Neighbours.Contains( neighbour ) )
			{
				return;
			}

			Neighbours.Add( neighbour );
			Assert.IsTrue( Neighbours.Count <= 4, "more than 4 neighbours" );
		}

		/// <summary>
		/// Returns false for null or when a parent is already set, so the first parent wins.
		/// ParentIndex keeps the parent's index as it is at this moment; a later SetIndex on the
		/// parent does not change it.
		/// </summary>
		public bool AddParentBlock( MatchInfo parentBlockData )
		{
			if ( parentBlockData == null )
			{
				return false;
			}
			if ( ParentBlockData != null )
			{
				return false;
			}
			ParentBlockData = parentBlockData;
			ParentIndex = parentBlockData.Index;
			return true;
		}

		/// <summary>
		/// Adds each burst parent once, returning false for null or a repeat.
		/// </summary>
		public bool AddBurstParentBlock( MatchInfo burstParentBlockData )
		{
			if ( burstParentBlockData == null )
			{
				return false;
			}
			if ( BurstParents.Contains( burstParentBlockData ) )
			{
				return false;
			}
			BurstParents.Add( burstParentBlockData );
			return true;
		}

		public override string ToString()
		{
			return string.Format( "[MatchInfo:{0}, Index={1}, BurstType={2}, Power={3}, Sequence={4}, Score={5}]", AsciiArt(), Index, BurstType, Power, Sequence, Score );
		}

		/// <summary>
		/// Draws the block from this match's own type, pins, power and color, not from BlockData.
		/// </summary>
		public string AsciiArt()
		{
			return Renrebex.ColorSwitch.GameLogic.BlockData.AsciiArt(BlockType, PinCount, Power, ColorType);
		}
	}
}
