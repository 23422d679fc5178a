/*
 * Holds the layered state of a grid puzzle board and the rules its subclasses share. There is a
 * block layer plus fire-overlay, undertile, glass and shifter layers, each a jagged array indexed
 * [row][column], and the scans treat row + 1 as "above". Init must run first: it wires the
 * managers and calls InitLayers, after which the Apply* methods fill the side layers from the
 * level data and emit creation events. Add, move, remove and replace calls change the grid while
 * reporting goal progress to GoalManager and, when a trace builder exists, appending a text log.
 * Query helpers pick trash landing cells, ink targets, random line balls and booster spots, some
 * by placing a trial block, asking the abstract CanMatchTriggerBurst and restoring the cell.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Block.Data;
    using Events;
    using Scoring;
    using Utils;
    using Util;
    using UnityEngine;

    /// <summary>
    /// Abstract base for board logic. Subclasses supply CanMatchTriggerBurst and
    /// CanBlockTriggerBurst, and the booster and rainbow candidate searches here depend on the
    /// first of these.
    /// </summary>
    public abstract class AbstractBoardLogic
    {
        public const int MinBlocksCountToTriggerMatch = 3;

        /// <summary>
        /// Offsets are (row, column), the same order as every PositionIndex built in this class, so
        /// this list holds the four orthogonal neighbours: one row up, one row down, one column
        /// right and one column left. The field is readonly but the list contents can still be
        /// changed.
        /// </summary>
        public readonly List<PositionIndex> MatchingDirections = new List<PositionIndex>
        {
            new PositionIndex(1, 0),
            new PositionIndex(-1, 0),
            new PositionIndex(0, 1),
            new PositionIndex(0, -1),
        };

        /// <summary>
        /// Column offsets only: the left and right neighbours within the same row.
        /// </summary>
        public readonly List<PositionIndex> HorizontalMatchingDirections = new List<PositionIndex>
        {
            new PositionIndex(0, 1),
            new PositionIndex(0, -1),
        };

        /// <summary>
        /// Row offsets only: the neighbours directly above and below within the same column.
        /// </summary>
        public readonly List<PositionIndex> VerticalMatchingDirections = new List<PositionIndex>
        {
            new PositionIndex(1, 0),
            new PositionIndex(-1, 0),
        };

        /// <summary>
        /// Subclasses decide whether the block at index would start a burst. The candidate searches
        /// below call it with ignoreTime true on a temporarily placed block, and they keep a cell
        /// only when the result's MatchTriggerType is Burst.
        /// </summary>
        public abstract MatchTriggerData CanMatchTriggerBurst(PositionIndex index, bool ignoreTime);

        public abstract MatchTriggerData CanBlockTriggerBurst(PositionIndex index, MatchInfo matchInfo, bool ignoreTime);

        public static bool IsLineBurstBlock(GameBlockData blockData)
        {
            // A null block counts as not a line burst block, so callers can pass a raw grid lookup
            // straight in.
            if (blockData == null)
            {
                return false;
            }

            return IsLineBurstBlock(blockData.BlockType);
        }

        /// <summary>
        /// Star is grouped with the two line types here, so any caller that handles line bursts
        /// through this test also handles stars.
        /// </summary>
        public static bool IsLineBurstBlock(BlockType blockType)
        {
            return blockType == BlockType.LineVertical || blockType == BlockType.LineHorizontal || blockType == BlockType.Star;
        }

        /// <summary>
        /// Set in Init. Rows, Columns and the per-layer level lists read by almost every loop come
        /// from here, so no method works before Init has run.
        /// </summary>
        public CSLevelData LevelData { get; protected set; }

        /// <summary>
        /// Uses the runtime type name, so each subclass reports its own name.
        /// </summary>
        public string Tag => GetType().Name;

        /// <summary>
        /// Returns the live block array, not a copy. Writes through it change the board without
        /// AddBlock's emptiness check and without any goal updates.
        /// </summary>
        public GameBlockData[][] GetAllBlocksData => BlocksData;

        /// <summary>
        /// Block layer. IsEmptyBlock treats both null and an Empty-type block as free, while a
        /// Board block is reported as NotInBounds by the placement checks.
        /// </summary>
        GameBlockData[][] BlocksData;

        /// <summary>
        /// Fire overlay per cell, filled by ApplyGlue. An overlay excludes the cell from the
        /// booster and rainbow candidate searches.
        /// </summary>
        protected GameBlockData[][] FireOverlaysData { get; set; }

        /// <summary>
        /// Undertile per cell. Each tile has a power that BurstUndertile and RemoveUndertile spend
        /// one unit at a time.
        /// </summary>
        public GameBlockData[][] UndertilesData { get; set; }

        /// <summary>
        /// Glass per cell. Any glass rejects placement in CanReplaceBlock and keeps the cell out of
        /// the shifter and strict booster candidate lists.
        /// </summary>
        public GameBlockData[][] GlassData { get; protected set; }

        /// <summary>
        /// Shifter grid. AddShifter and RemoveShifterBlock keep it in step with the Shifters list,
        /// while MoveShifter moves only the grid entry because the list holds the same object.
        /// </summary>
        public GameBlockData[][] ShifterData { get; set; }

        public List<GameBlockData> Shifters { get; protected set; }

        protected CSUniverseData Universe;

        protected TrashManager TrashManager;

        public bool IsSimulation;

        protected BucketManager BucketManager { get; set; }

        protected PowerUpManager PowerUpManager { get; set; }

        public AbstractScoreManager ScoreManager { get; private set; }

        public GoalManager GoalManager { get; private set; }

        public int AddedTrashCount { get; protected set; }

        public int InitialTrashCount { get; protected set; }

        public int MaxIterations { get; protected set; }

        public int NonInkBursts { get; protected set; }

        public int InkSpreaderCount { get; protected set; }

        /// <summary>
        /// SetTrashRow reads this by column for trash that has no dumper above it. Init does not
        /// assign it.
        /// </summary>
        protected int[] MaxRowIndexPerColumn;

        protected int ResolveStep;

        /// <summary>
        /// Kept between AsciiArt calls so the large buffer is allocated once.
        /// </summary>
        private StringBuilder AsciiSB;

        /// <summary>
        /// Optional resolve trace. Every mutation appends to it only when it is non-null, and Init
        /// empties it without replacing it.
        /// </summary>
        protected StringBuilder ResolveStringBuilder;

        /// <summary>
        /// Builds a fresh GoalManager on each call, so goal counts from a previous level do not
        /// carry over. The counters are zeroed, the managers stored, and finally InitLayers
        /// replaces every layer array, discarding any blocks from an earlier Init.
        /// </summary>
        public virtual void Init(CSLevelData levelData, TrashManager trashManager, BucketManager bucketManager, CSUniverseData universe, AbstractScoreManager scoreManager, PowerUpManager powerUpManager)
        {
            ScoreManager = scoreManager;
            GoalManager = new GoalManager();
            // GoalManager receives this board and the level directly, before LevelData is assigned
            // below.
            GoalManager.Init(this, scoreManager, levelData);
            LevelData = levelData;
            BucketManager = bucketManager;
            Universe = universe;

            InitialTrashCount = 0;
            AddedTrashCount = 0;
            MaxIterations = 0;
            NonInkBursts = 0;
            InkSpreaderCount = 0;
            ResolveStep = 0;
            TrashManager = trashManager;
            PowerUpManager = powerUpManager;

            // Setting Length to 0 keeps the builder's capacity while dropping the previous trace.
            if (ResolveStringBuilder != null)
            {
                ResolveStringBuilder.Length = 0;
            }

            // Must stay last: it reads LevelData and throws away all layer contents.
            InitLayers();
        }

        /// <summary>
        /// Allocates Rows × Columns cells for each of the five layers, all starting null. For a 9×7
        /// level that is 9 row arrays of 7 cells in each layer.
        /// </summary>
        protected void InitLayers()
        {
            var rows = LevelData.Rows;
            var columns = LevelData.Columns;

            BlocksData = new GameBlockData[rows][];
            FireOverlaysData = new GameBlockData[rows][];
            UndertilesData = new GameBlockData[rows][];
            GlassData = new GameBlockData[rows][];
            ShifterData = new GameBlockData[rows][];
            // Sized from the level's shifter layer so ApplyShifters can add every shifter without
            // the list growing.
            Shifters = new List<GameBlockData>(LevelData.BlockData.ShifterLayer.Count);

            for (var row = 0; row < rows; row++)
            {
                BlocksData[row] = new GameBlockData[columns];
                FireOverlaysData[row] = new GameBlockData[columns];
                UndertilesData[row] = new GameBlockData[columns];
                GlassData[row] = new GameBlockData[columns];
                ShifterData[row] = new GameBlockData[columns];
            }
        }

        /// <summary>
        /// Counts cells holding a real piece: null, Board and Empty cells are skipped. For example,
        /// a row of [Board, null, Color, Empty, Rock] adds 2.
        /// </summary>
        public int GetGamePlayBlocks()
        {
            var blocks = 0;

            for (var row = 0; row < LevelData.Rows; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    var blockData = GetBlockData(row, column);
                    if (blockData == null) { continue; }
                    if (blockData.BlockType == BlockType.Board) { continue; }
                    if (IsEmptyBlock(row, column)) { continue; }
                    blocks++;
                }
            }

            return blocks;
        }

        /// <summary>
        /// Overwrites any overlay already at the data's index and always reports success. There is
        /// no bounds check, so an index off the board throws from the array access. AddUndertile
        /// and AddGlass below follow the same pattern.
        /// </summary>
        public virtual bool AddFireOverlay(BlockData data)
        {
            FireOverlaysData[data.Index.Row][data.Index.Column] = new GameBlockData(data);
            return true;
        }

        public virtual bool AddShifter(BlockData data)
        {
            var gameBlockData = new GameBlockData(data);
            // The same object goes into both the grid and the Shifters list, so later power
            // changes are seen through either one.
            ShifterData[data.Index.Row][data.Index.Column] = gameBlockData;
            // Cache shifters for faster lookup.
            Shifters.Add(gameBlockData);
            return true;
        }

        public virtual bool AddUndertile(BlockData data)
        {
            UndertilesData[data.Index.Row][data.Index.Column] = new GameBlockData(data);
            return true;
        }

        public virtual bool AddGlass(BlockData data)
        {
            GlassData[data.Index.Row][data.Index.Column] = new GameBlockData(data);
            return true;
        }

        /// <summary>
        /// Spends one unit of an undertile's power and returns the burst event, or returns null
        /// when nothing happens. Nothing happens when there is no tile, when the tile has no power,
        /// or when the block on top is pinned or powered.
        /// </summary>
        public UndertileBurstEventData BurstUndertile(PositionIndex index)
        {
            var row = index.Row;
            var column = index.Column;

            var blockData = GetBlockData(row, column);
            if (blockData != null)
            {
                // A pinned block on top shields the tile.
                if (blockData.IsPinned) { return null; }
                // A powered block on top shields the tile as well.
                if (blockData.HasPower) { return null; }
            }

            var underTileData = UndertileData(row, column);
            if (underTileData == null) { return null; }
            if (underTileData.Power <= 0) { return null; }

            var burstTime = Universe.BlockTimingConfigs.UndertileBurstDuration;
            // The event records the power before the decrement. A tile with power 2 yields an
            // event of power 2 and stays on the board with power 1.
            var undertileBurstEventData = new UndertileBurstEventData(underTileData.Power, index, burstTime);

            underTileData.DecreasePower();
            // The delay equals the burst duration, so GetMinBoardEffectTimeDuration sees this
            // tile's timer until it runs out.
            underTileData.SetDelay(burstTime);
            underTileData.RemoveResolveData();

            // Once the last unit is spent, the tile leaves through RemoveUndertile, which also
            // reports a gem to GoalManager.
            if (underTileData.Power == 0)
            {
                RemoveUndertile(index);
            }

            return undertileBurstEventData;
        }

        /// <summary>
        /// Requires the cell to be null or to hold an Empty block; otherwise it throws, and an
        /// Empty placeholder is simply overwritten. Ink with zero power is registered as an active
        /// ink goal, and an InkSpreader raises InkSpreaderCount. An off-board index passes the
        /// emptiness test, because GetBlockData returns null there, and then fails in
        /// SetBlockData's array access.
        /// </summary>
        public virtual bool AddBlock(GameBlockData data)
        {
            if (IsEmptyBlock(data.Index) == false)
                throw new Exception($"IsEmptyBlock(data.Index), data={data}");

            if (data.BlockType == BlockType.Ink && data.Power == 0)
            {
                GoalManager.AddInk();
            }

            if (data.BlockType == BlockType.InkSpreader)
            {
                InkSpreaderCount++;
            }

            // Marked dirty before it is stored, so the newly added block is flagged along with its
            // placement.
            data.SetDirty();
            SetBlockData(data, data.Index);

            if (ResolveStringBuilder != null)
            {
                ResolveStringBuilder.AppendFormat("Add\t {0}\n", data);
            }

            return true;
        }

        /// <summary>
        /// Moves the shifter object between grid cells and rewrites its index. The Shifters list
        /// holds the same object, so it needs no change. The effect time goes to the block-layer
        /// block at src, which is expected to exist; that block itself is not moved here.
        /// </summary>
        protected void MoveShifter(PositionIndex src, PositionIndex dst, float duration)
        {
            var shifter = ShifterData[src.Row][src.Column];
            Assert.IsTrue(shifter != null, "no shifter");
            ShifterData[dst.Row][dst.Column] = shifter;
            ShifterData[dst.Row][dst.Column].SetIndex(dst);
            ShifterData[src.Row][src.Column] = null;

            var blockData = GetBlockData(src);
            blockData.SetEffectTime(duration);

            if (ResolveStringBuilder != null)
            {
                ResolveStringBuilder.AppendFormat("Move shifter\t from {0} to {1}: {2}\n", src, dst, shifter);
            }
        }

        /// <summary>
        /// Moves a block to an empty cell. The source is cleared before the destination is written,
        /// so the block is never referenced from two cells at once, and the dirty flag is set after
        /// the move.
        /// </summary>
        protected void MoveBlock(GameBlockData blockData, PositionIndex destIndex)
        {
            Assert.IsTrue(IsEmptyBlock(destIndex));

            // Captured before SetIndex overwrites it, for the log line below.
            var srcIndex = blockData.Index;
            // Set old source index to null.
            SetBlockData(null, srcIndex);

            // Set new block index.
            blockData.SetIndex(destIndex);
            SetBlockData(blockData, destIndex);
            blockData.SetDirty();

            if (ResolveStringBuilder != null)
            {
                ResolveStringBuilder.AppendFormat("Move\t from {0} to {1}: {2}\n", srcIndex, destIndex, blockData);
            }
        }

        /// <summary>
        /// Removes whatever sits at data's index and then adds data. Without force, RemoveBlock can
        /// refuse (a pin or power absorbs the hit, or the type is one it never removes), which
        /// makes this throw. A null cell counts as removed. With force, removal always succeeds and
        /// AddBlock then finds an empty cell.
        /// </summary>
        public virtual bool ReplaceBlock(GameBlockData data, bool force = false)
        {
            var removed = RemoveBlock(data.Index.Row, data.Index.Column, force);
            if (!removed)
            {
                throw new Exception($"@AlexSample: Trying to replace block that cannot be removed! GameBlockData={data}");
            }

            return AddBlock(data);
        }

        public virtual bool RemoveBlock(PositionIndex index, bool force = false
        )
        {
            return RemoveBlock(index.Row, index.Column, force);
        }

        public virtual bool RemoveShifterBlock(PositionIndex index, bool force = false)
        {
            return RemoveShifterBlock(index.Row, index.Column, force);
        }

        /// <summary>
        /// Without force, each call spends one unit of power and removes the shifter only when none
        /// is left. For example, power 2 needs two calls, and the first returns false. Removal
        /// clears both the grid and the Shifters list and reports a cleared shifter to the goals.
        /// </summary>
        public virtual bool RemoveShifterBlock(int row, int column, bool force = false)
        {
            var blockData = ShifterData[row][column];
            if (blockData == null)
            {
                return false;
            }

            if (!force)
            {
                // If not forcefully removed check power first.
                blockData.DecreasePower();
                if (blockData.HasPower)
                {
                    return false;
                }
            }

            // Grid and list are cleared together so that the Shifters cache never holds a shifter
            // that is off the board.
            ShifterData[row][column] = null;
            Shifters.Remove(blockData);
            GoalManager.ShifterCleared();
            return true;
        }

        /// <summary>
        /// Steps a BoxOfRockets through a three-step cycle. It refuses while the previous
        /// activation's effect time is still running; otherwise it starts a new activation and adds
        /// one power. Power 0→1 and 1→2 return true; the third call reaches 3 and resets. Any other
        /// block type, or an empty cell, returns false.
        /// </summary>
        public virtual bool PowerUpBoxOfRockets(int row, int column)
        {
            var blockData = GetBlockData(row, column);
            if (blockData == null)
            {
                return false;
            }

            if (blockData.BlockType != BlockType.BoxOfRockets)
            {
                return false;
            }

            // A running effect time means the last activation has not finished, so this call is
            // refused.
            if (blockData.EffectTime > 0)
            {
                return false;
            }

            blockData.SetEffectTime(Universe.BlockTimingConfigs.BoxOfRocketsActivationDuration);

            blockData.IncreasePower();

            // After 3rd disconnect, reset power.
            if (blockData.Power >= 3)
            {
                blockData.ResetPower();
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the cell ends up without a block, including when it was already
        /// empty. Forced removal clears the cell unconditionally, counting a box if power remained
        /// and an ink if it was unpowered Ink. Otherwise the steps run in order: a Button
        /// collection check; types that are never removed; an ink goal update; a pin absorbing the
        /// hit; power absorbing the hit; and finally clearing.
        /// </summary>
        public virtual bool RemoveBlock(int row, int column, bool force = false
        )
        {
            var blockData = GetBlockData(row, column);
            if (blockData == null)
            {
                return true;
            }

            if (force)
            {
                // Forced removal still credits the goals for a block that had power left.
                if (blockData.Power > 0)
                {
                    GoalManager.BoxCleared();
                }

                if (blockData.BlockType == BlockType.Ink && blockData.Power == 0)
                {
                    GoalManager.InkCleared();
                }

                SetBlockData(null, row, column);

                if (ResolveStringBuilder != null)
                {
                    ResolveStringBuilder.AppendFormat("Forcefully removed\t {0}\n", blockData);
                }

                return true;
            }

            // An unpowered, unpinned Button is reported as collected here, ahead of the pin and
            // power steps below.
            if (blockData.BlockType == BlockType.Button && !blockData.HasPower && !blockData.IsPinned)
            {
                GoalManager.CollectButton();
            }

            // TrashDumper, InkSpreader and BoxOfRockets stay on the board under any non-forced
            // removal, and the caller gets false.
            if (blockData.BlockType == BlockType.TrashDumper)
            {
                return false;
            }

            if (blockData.BlockType == BlockType.InkSpreader)
            {
                return false;
            }

            if (blockData.BlockType == BlockType.BoxOfRockets)
            {
                return false;
            }

            // Ink with no power and no pin is cleared further down, so the ink goal count drops
            // here. This mirrors the AddInk made when such ink is added.
            if (blockData.BlockType == BlockType.Ink && !blockData.HasPower && !blockData.IsPinned)
            {
                GoalManager.InkCleared();
            }

            // A true result means a pin took this hit: the block stays and false is returned
            // before power is touched.
            var removeWasReplaced = blockData.DecreasePin();
            if (removeWasReplaced) { return false; }

            // Power takes the hit next. When power drops to 0, the block counts as a cleared box.
            // Ink that reaches 0 is flagged as just spread, so GetInkBlocks skips it once, and is
            // registered with AddInk as an active ink goal.
            var removeWasBlocked = blockData.DecreasePower();
            if (removeWasBlocked)
            {
                if (blockData.Power == 0)
                {
                    GoalManager.BoxCleared();

                    if (blockData.BlockType == BlockType.Ink)
                    {
                        blockData.SetBlockInkSpread();
                        GoalManager.AddInk();
                    }
                }

                return false;
            }

            // Burst blocks are reported to the goal manager just before their cell is cleared.
            if (blockData.BlockType == BlockType.Burst)
            {
                GoalManager.ClearBlock();
            }

            SetBlockData(null, row, column);

            if (ResolveStringBuilder != null)
            {
                ResolveStringBuilder.AppendFormat("Remove\t {0}\n", blockData);
            }

            return true;
        }

        /// <summary>
        /// Clears only the block layer. Overlays, undertiles, glass and shifters stay, and no goal
        /// counters change.
        /// </summary>
        public virtual void UnsetAllBlocks()
        {
            for (var row = 0; row < LevelData.Rows; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    SetBlockData(null, row, column);
                }
            }
        }

        /// <summary>
        /// Clears an overlay without any goal update, and returns false when the cell had none.
        /// </summary>
        public virtual bool RemoveFireOverlay(PositionIndex index)
        {
            var overlayData = FireOverlayData(index);
            if (overlayData == null)
            {
                return false;
            }

            FireOverlaysData[index.Row][index.Column] = null;
            return true;
        }

        /// <summary>
        /// Uses the same power rule as RemoveShifterBlock: without force, each call spends one
        /// unit. A gem is counted only when the tile is actually removed.
        /// </summary>
        public virtual bool RemoveUndertile(PositionIndex index, bool force = false)
        {
            var data = UndertileData(index);
            if (data == null)
            {
                return false;
            }

            if (!force)
            {
                data.DecreasePower();
                if (data.HasPower)
                {
                    return false;
                }
            }

            // Reached both when forced and when power has run out.
            GoalManager.CollectGem();

            UndertilesData[index.Row][index.Column] = null;

            if (ResolveStringBuilder != null)
            {
                ResolveStringBuilder.AppendFormat("Remove\t {0}\n", data);
            }

            return true;
        }

        public virtual GameBlockData GetBlockData(PositionIndex index)
        {
            return GetBlockData(index.Row, index.Column);
        }

        public virtual GameBlockData ShifterBlockData(PositionIndex index)
        {
            return ShifterBlockData(index.Row, index.Column);
        }

        /// <summary>
        /// All layer getters return null outside the board, so lookups such as row − 1 at the
        /// bottom edge or column + 2 at the right edge need no checks of their own.
        /// </summary>
        public virtual GameBlockData ShifterBlockData(int row, int column)
        {
            if (InBounds(row, column) == false)
            {
                return null;
            }

            return ShifterData[row][column];
        }

        public virtual GameBlockData GlassBlockData(PositionIndex index)
        {
            return GlassBlockData(index.Row, index.Column);
        }

        public virtual GameBlockData GlassBlockData(int row, int column)
        {
            if (InBounds(row, column) == false)
            {
                return null;
            }

            return GlassData[row][column];
        }

        public virtual void SetBlockData(GameBlockData blockData, PositionIndex index)
        {
            SetBlockData(blockData, index.Row, index.Column);
        }

        /// <summary>
        /// Has no bounds check, unlike the getters, so off-board indices throw. It also skips every
        /// rule and goal update. The trial placements in the candidate searches rely on this to
        /// swap a block in and out without side effects.
        /// </summary>
        public virtual void SetBlockData(GameBlockData blockData, int row, int column)
        {
            BlocksData[row][column] = blockData;
        }

        public virtual GameBlockData GetBlockData(int row, int column)
        {
            if (InBounds(row, column) == false)
            {
                return null;
            }

            return BlocksData[row][column];
        }

        public virtual GameBlockData FireOverlayData(PositionIndex index)
        {
            return FireOverlayData(index.Row, index.Column);
        }

        public virtual GameBlockData FireOverlayData(int row, int column)
        {
            if (InBounds(row, column) == false)
            {
                return null;
            }

            return FireOverlaysData[row][column];
        }

        public virtual GameBlockData UndertileData(PositionIndex index)
        {
            return UndertileData(index.Row, index.Column);
        }

        public virtual GameBlockData UndertileData(int row, int column)
        {
            if (InBounds(row, column) == false)
            {
                return null;
            }

            return UndertilesData[row][column];
        }

        public virtual RejectEventData CanPlaceBucketBlock(BucketData bucketData, PositionIndex primaryIndex, RejectEventData rejectEventData, PowerUpType powerUp, bool includeEmptySpot = true)
        {
            return CanPlaceBucketBlock(bucketData, primaryIndex.Row, primaryIndex.Column, rejectEventData, powerUp, includeEmptySpot);
        }

        /// <summary>
        /// A bucket is judged only by its primary block; includeEmptySpot is passed on as
        /// replaceEmptySpot.
        /// </summary>
        public virtual RejectEventData CanPlaceBucketBlock(BucketData bucketData, int row, int column, RejectEventData rejectEventData, PowerUpType powerUp, bool includeEmptySpot = true)
        {
            return CanReplaceBlock(bucketData.PrimaryBlockData, row, column, rejectEventData, powerUp, includeEmptySpot);
        }

        protected virtual RejectEventData CanReplaceBlock(GameBlockData newBlockData, PositionIndex index, RejectEventData rejectEventData, PowerUpType powerUp = PowerUpType.None, bool replaceEmptySpot = true)
        {
            return CanReplaceBlock(newBlockData, index.Row, index.Column, rejectEventData, powerUp, replaceEmptySpot);
        }

        /// <summary>
        /// Reuses the caller's rejectEventData: it is reset and then given the first matching
        /// reason, so the order of the checks decides which reason and which block are reported.
        /// Glass and a TrashDumper are tested before the power-up switch, so they apply in every
        /// mode. The dumper is reported as NotInBounds.
        /// </summary>
        protected virtual RejectEventData CanReplaceBlock(GameBlockData newBlockData, int row, int column, RejectEventData rejectEventData, PowerUpType powerUp = PowerUpType.None, bool replaceEmptySpot = true)
        {
            rejectEventData.Reset();
            if (InBounds(row, column) == false)
            {
                return rejectEventData.SetReason(PlaceInfo.NotInBounds);
            }

            var currentBlockData = GetBlockData(row, column);

            if (GlassData[row][column] != null)
                return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, GlassData[row][column]);

            if (currentBlockData != null && currentBlockData.BlockType == BlockType.TrashDumper)
                return rejectEventData.SetReason(PlaceInfo.NotInBounds, currentBlockData);

            // powerUp selects one of three rule sets: BlockRemover, ColorRemover, or normal
            // placement for any other value.
            switch (powerUp)
            {
                case PowerUpType.BlockRemover:
                {
                    // The cell counts as having nothing to remove only when the block, shifter and
                    // undertile layers are all empty. Glass was already handled above, and
                    // overlays are not looked at.
                    if (IsEmptyBlockAllLayers(row, column))
                    {
                        return rejectEventData.SetReason(PlaceInfo.NotInBounds);
                    }

                    if (currentBlockData != null && currentBlockData.BlockType == BlockType.Board)
                    {
                        return rejectEventData.SetReason(PlaceInfo.NotInBounds);
                    }

                    // A bare Button rejects the remover; a powered or pinned Button falls through
                    // and is accepted.
                    if (currentBlockData != null
                        && currentBlockData.BlockType == BlockType.Button
                        && !currentBlockData.HasPower
                        && !currentBlockData.IsPinned)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData != null && currentBlockData.BlockType == BlockType.ColorRemover)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData != null && currentBlockData.BlockType == BlockType.InkSpreader)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData != null && currentBlockData.BlockType == BlockType.BoxOfRockets)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    // Any other occupant, including a powered or pinned block, can be removed. The
                    // cell's block, which is null when only a shifter or undertile is present,
                    // goes out with the reason.
                    return rejectEventData.SetReason(PlaceInfo.Placable, currentBlockData);
                }

                case PowerUpType.ColorRemover:
                {
                    // Needs a block in the block layer, so currentBlockData is never null in the
                    // checks that follow.
                    if (IsEmptyBlock(row, column))
                    {
                        return rejectEventData.SetReason(PlaceInfo.NotInBounds);
                    }

                    // PIN works as armor also against color remover.
                    if (currentBlockData.IsColor && currentBlockData.HasPower)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    // Rainbow colour blocks are rejected, whatever their power.
                    if (currentBlockData.IsColor && currentBlockData.ColorType == ColorType.Rainbow)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.Board)
                    {
                        return rejectEventData.SetReason(PlaceInfo.NotInBounds);
                    }

                    if (currentBlockData.BlockType == BlockType.Rock)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.Button)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.ColorRemover)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    // A shifter over the cell rejects the remover and is reported instead of the
                    // block.
                    if (ShifterData[row][column] != null)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, ShifterData[row][column]);
                    }

                    if (currentBlockData.BlockType == BlockType.SingleRocket)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.BoxOfRockets)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.Ink)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.InkSpreader)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.Constructor)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.Fire)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.TrashDumper)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    // Remaining colour blocks without power, and every type not listed above, are
                    // accepted.
                    return rejectEventData.SetReason(PlaceInfo.Placable, currentBlockData);
                }

                default:
                {
                    // replaceEmptySpot decides whether an empty cell is a valid target. When it is
                    // false, the rejection carries no block.
                    if (currentBlockData == null || currentBlockData.BlockType == BlockType.Empty)
                    {
                        if (replaceEmptySpot)
                        {
                            return rejectEventData.SetReason(PlaceInfo.Placable, currentBlockData);
                        }
                        else
                        {
                            return rejectEventData.SetReason(PlaceInfo.RejectedByBlock);
                        }
                    }

                    if (currentBlockData.BlockType == BlockType.Board)
                    {
                        return rejectEventData.SetReason(PlaceInfo.NotInBounds);
                    }

                    if (currentBlockData.BlockType == BlockType.Rock)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.Button)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (ShifterData[row][column] != null)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, ShifterData[row][column]);
                    }

                    // Pins and power protect a block from normal placement, unlike with the
                    // BlockRemover.
                    if (currentBlockData.IsPinned)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.HasPower)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.Ink)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.InkSpreader)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.SingleRocket)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.BoxOfRockets)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    // Rainbow colour and rainbow star blocks cannot be covered by a normal
                    // placement.
                    if (currentBlockData.BlockType == BlockType.Color && currentBlockData.ColorType == ColorType.Rainbow)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    if (currentBlockData.BlockType == BlockType.Star && currentBlockData.ColorType == ColorType.Rainbow)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedByBlock, currentBlockData);
                    }

                    // Placing a colour onto the same colour gets its own reason,
                    // RejectedBySameBlock, while different colours replace. For example, a red
                    // bucket on a blue Color block gives Placable, and on a red one gives
                    // RejectedBySameBlock.
                    if (currentBlockData.IsColor && newBlockData.IsColor && currentBlockData.ColorType == newBlockData.ColorType)
                    {
                        return rejectEventData.SetReason(PlaceInfo.RejectedBySameBlock, currentBlockData);
                    }

                    return rejectEventData.SetReason(PlaceInfo.Placable, currentBlockData);
                }
            }
        }

        public virtual bool IsEmptyBlock(PositionIndex index)
        {
            return IsEmptyBlock(index.Row, index.Column);
        }

        /// <summary>
        /// Empty here means the block layer is free (null or Empty) and there is no shifter and no
        /// undertile. Glass and fire overlays are not looked at.
        /// </summary>
        public virtual bool IsEmptyBlockAllLayers(int row, int column)
        {
            if (!IsEmptyBlock(row, column))
            {
                return false;
            }

            var shifterBlockData = ShifterBlockData(row, column);
            if (shifterBlockData != null)
            {
                return false;
            }

            var undertileData = UndertileData(row, column);
            if (undertileData != null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Off-board cells read as empty because GetBlockData returns null there, so callers that
        /// then write must check bounds themselves.
        /// </summary>
        public virtual bool IsEmptyBlock(int row, int column)
        {
            var blockData = GetBlockData(row, column);
            if (blockData == null)
            {
                return true;
            }

            if (blockData.BlockType == BlockType.Empty)
            {
                return true;
            }

            return false;
        }

        protected virtual bool InBounds(PositionIndex index)
        {
            return InBounds(index.Row, index.Column);
        }

        /// <summary>
        /// The valid range is 0 ≤ row &lt; Rows and 0 ≤ column &lt; Columns. For example, in a
        /// 9-row level, row 9 is out.
        /// </summary>
        protected virtual bool InBounds(int row, int column)
        {
            if (row < 0)
            {
                return false;
            }

            if (column < 0)
            {
                return false;
            }

            if (row >= LevelData.Rows)
            {
                return false;
            }

            if (column >= LevelData.Columns)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stamps the index and an animation time chosen by createType; any other create type keeps
        /// whatever EffectTime the block already had. An empty cell goes through AddBlock. An
        /// occupied cell goes through ReplaceBlock without force, which throws if the occupant
        /// refuses removal, so the target should already have passed CanReplaceBlock.
        /// </summary>
        private CreateEventData AddBucketBlock(GameBlockData newBlockData, PositionIndex index, CreateType createType = CreateType.Place)
        {
            newBlockData.SetIndex(index);

            if (createType == CreateType.Place)
                newBlockData.SetEffectTime(Universe.BlockTimingConfigs.PlaceDuration);
            if (createType == CreateType.Bucket)
                newBlockData.SetEffectTime(Universe.BlockTimingConfigs.BucketFlyInAnimTime);
            if (createType == CreateType.BucketFast)
                newBlockData.SetEffectTime(Universe.BlockTimingConfigs.BucketFlyInFastAnimTime);

            if (IsEmptyBlock(index))
            {
                AddBlock(newBlockData);
            }
            else
            {
                ReplaceBlock(newBlockData);
            }

            // The returned event carries the block's effect time as its duration, with null for
            // the second argument.
            return new CreateEventData(newBlockData, null, newBlockData.EffectTime, createType);
        }

        /// <summary>
        /// Resets the score manager's ignition counter before placing the bucket's primary block.
        /// </summary>
        protected virtual CreateEventData AddBucketBlock(BucketData bucketData, PositionIndex index, CreateType createType = CreateType.Place)
        {
            ScoreManager.ResetIgnitionCounter();

            return AddBucketBlock(bucketData.PrimaryBlockData, index, createType);
        }

        /// <summary>
        /// Returns minDeltaTime lowered to this block's pending Delay or EffectTime, ignoring
        /// values that are zero or below. Delay is tested first, and EffectTime is compared only
        /// when Delay did not win. For example, Delay 0, EffectTime 0.2 and minDeltaTime 0.5 give
        /// 0.2.
        /// </summary>
        private float GetMinBlockEffectOrDurationTime(GameBlockData blockData, float minDeltaTime)
        {
            if (blockData == null)
            {
                return minDeltaTime;
            }

            if (blockData.Delay > 0f && blockData.Delay < minDeltaTime)
            {
                return blockData.Delay;
            }

            if (blockData.EffectTime > 0 && blockData.EffectTime < minDeltaTime)
            {
                return blockData.EffectTime;
            }

            return minDeltaTime;
        }

        /// <summary>
        /// Finds the nearest pending timer across the shifter, block and undertile layers, and is
        /// used to step the board to its next change. When nothing is pending, the result is 0. Any
        /// positive result is raised to at least 0.05, so 0.01 becomes 0.05 and 0.3 stays 0.3.
        /// </summary>
        protected virtual float GetMinBoardEffectTimeDuration
        {
            get
            {
                var resultTime = float.MaxValue;
                for (var row = 0; row < LevelData.Rows; row++)
                {
                    for (var column = 0; column < LevelData.Columns; column++)
                    {
                        resultTime = GetMinBlockEffectOrDurationTime(ShifterBlockData(row, column), resultTime);
                        resultTime = GetMinBlockEffectOrDurationTime(GetBlockData(row, column), resultTime);
                        resultTime = GetMinBlockEffectOrDurationTime(UndertileData(row, column), resultTime);
                    }
                }

                // A value still within 1 of float.MaxValue means no layer lowered the start value.
                if (Math.Abs(float.MaxValue - resultTime) < 1f)
                {
                    resultTime = 0f;
                }

                // The lower bound of 0.05 keeps a tiny leftover timer from producing a near-zero
                // step.
                if (resultTime > 0 && resultTime < 0.05f)
                {
                    resultTime = 0.05f;
                }

                return resultTime;
            }
        }

        /// <summary>
        /// Every non-null block has its effect time decreased. It is listed only when a list was
        /// passed and DecreaseEffectTime returns true.
        /// </summary>
        private void DecreaseBlockEffectTime(GameBlockData blockData, float deltaTime, List<GameBlockData> blocksToUpdate)
        {
            if (blockData == null)
            {
                return;
            }
            var decreased = blockData.DecreaseEffectTime(deltaTime);
            if (blocksToUpdate == null) { return; }

            if (!decreased) { return; }

            blocksToUpdate.Add(blockData);
        }

        /// <summary>
        /// Advances the timers in the shifter, block and undertile layers by deltaTime and returns
        /// the blocks whose call reported true. Fire overlays and glass are not ticked here.
        /// </summary>
        protected virtual List<GameBlockData> UpdateBoardTime(float deltaTime)
        {
            var blocksToUpdate = new List<GameBlockData>();
            for (var row = 0; row < LevelData.Rows; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    DecreaseBlockEffectTime(ShifterBlockData(row, column), deltaTime, blocksToUpdate);
                    DecreaseBlockEffectTime(GetBlockData(row, column), deltaTime, blocksToUpdate);
                    DecreaseBlockEffectTime(UndertileData(row, column), deltaTime, blocksToUpdate);
                }
            }

            return blocksToUpdate;
        }

        /// <summary>
        /// Applies only on levels with a Glue goal, and not when boardEvents already has
        /// GlueReached set. If any column's glue-line cell holds a colour block or rock, every
        /// occupied layer of every cell gets a burn event and the goal manager is told the line was
        /// reached.
        /// </summary>
        protected virtual void CheckIfDidReachedFireLine(BoardEvents boardEvents)
        {
            if (!LevelData.HasGoal(GoalType.Glue))
            {
                return;
            }

            if (boardEvents.GlueReached)
            {
                return;
            }

            var isReached = false;
            var burnDuration = Universe.BlockTimingConfigs.FireLineReachedDuration;

            for (var column = 0; column < LevelData.Columns; column++)
            {
                // The glue-line row for this column comes from the level's glue layer; a negative
                // value means the column has none.
                var fireLineRow = UtilsTile.GetRow(column, LevelData.BlockData.GlueLayer);
                if (fireLineRow < 0)
                {
                    continue;
                }

                var fireColumnBlock = GetBlockData(fireLineRow, column);
                if (fireColumnBlock == null)
                {
                    continue;
                }

                // Only colour blocks and rocks count as reaching the line, and the first such
                // column ends the search.
                if (fireColumnBlock.IsColor || fireColumnBlock.BlockType == BlockType.Rock)
                {
                    isReached |= fireLineRow <= fireColumnBlock.Index.Row;
                    if (isReached)
                    {
                        break;
                    }
                }
            }

            if (isReached)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    for (var row = 0; row < LevelData.Rows; row++)
                    {
                        var blockData = GetBlockData(row, column);
                        var underTileData = UndertileData(row, column);
                        var shifterBlockData = ShifterBlockData(row, column);
                        var fireOverLayData = FireOverlayData(row, column);
                        // Empty and Board cells are not real blocks, so they get no block-layer
                        // event.
                        var hasNormalBlockData = (blockData != null) && (blockData.BlockType != BlockType.Empty) && (blockData.BlockType != BlockType.Board);
                        // hasOverlay is true only where an overlay lies over a block, an undertile
                        // or a shifter. A bare overlay still gets its own event below, with
                        // hasOverlay false.
                        var hasOverlay = fireOverLayData != null && (hasNormalBlockData || underTileData != null || shifterBlockData != null);

                        if (hasNormalBlockData)
                        {
                            boardEvents.Add(new FireLineReachedEventData(
                                new PositionIndex(row, column),
                                burnDuration,
                                blockData.BlockType,
                                hasOverlay));
                        }

                        if (underTileData != null)
                        {
                            boardEvents.Add(new FireLineReachedEventData(
                                new PositionIndex(row, column),
                                burnDuration,
                                underTileData.BlockType,
                                hasOverlay));
                        }

                        if (shifterBlockData != null)
                        {
                            boardEvents.Add(new FireLineReachedEventData(
                                new PositionIndex(row, column),
                                burnDuration,
                                shifterBlockData.BlockType,
                                hasOverlay));
                        }

                        if (fireOverLayData != null)
                        {
                            boardEvents.Add(new FireLineReachedEventData(
                                new PositionIndex(row, column),
                                burnDuration,
                                fireOverLayData.BlockType,
                                hasOverlay));
                        }
                    }
                }

                GoalManager.SetFirelineReached();
            }
        }

        /// <summary>
        /// Builds up to blockCount random line balls at idle board cells, without placing them on
        /// the board. When includeEmptyBlocks is set and no idle block exists, null cells are used
        /// instead.
        /// </summary>
        protected List<GameBlockData> GetRandomResolveBalls(int blockCount, bool includeEmptyBlocks = false)
        {
            var sequentialAvailableBlocks = GetSequentialAvailableBlocks();
            if (includeEmptyBlocks && sequentialAvailableBlocks.Count == 0)
            {
                // The fallback scan runs from row 0 upward and stops after Columns cells have been
                // collected.
                for (var row = 0; row < LevelData.Rows && sequentialAvailableBlocks.Count < LevelData.Columns; row++)
                {
                    for (var column = 0; column < LevelData.Columns && sequentialAvailableBlocks.Count < LevelData.Columns; column++)
                    {
                        var blockData = GetBlockData(row, column);
                        if (blockData == null)
                        {
                            sequentialAvailableBlocks.Add(new PositionIndex(row, column));
                        }
                    }
                }
            }

            // Shuffled in place, so the head of the list is a random candidate on each loop.
            sequentialAvailableBlocks.Shuffle();

            var result = new List<GameBlockData>();
            // Each pick removes its own cell and every remaining candidate on the line the ball
            // clears, so no two balls share a row (horizontal) or a column (vertical). For
            // example, a horizontal ball at (2,3) drops (2,0) and (2,5) but keeps (4,3). Fewer
            // than blockCount balls come back once the candidates run out.
            while (sequentialAvailableBlocks.Count > 0 && result.Count < blockCount)
            {
                var pos = sequentialAvailableBlocks[0];
                var castBall = GetRandomVerticalOrHorizontalBall(pos);
                result.Add(castBall);
                sequentialAvailableBlocks.RemoveAt(0);
                // remove blocks on the same play line
                for (int i = sequentialAvailableBlocks.Count - 1; i >= 0; i--)
                {
                    var availableBlock = sequentialAvailableBlocks[i];
                    if (castBall.BlockType == BlockType.LineHorizontal && availableBlock.Row == castBall.Index.Row)
                    {
                        sequentialAvailableBlocks.RemoveAt(i);
                    }
                    else if (castBall.BlockType == BlockType.LineVertical && availableBlock.Column == castBall.Index.Column)
                    {
                        sequentialAvailableBlocks.RemoveAt(i);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A coin flip from GamePlayRandom picks horizontal or vertical; the colour comes from
        /// BucketManager.
        /// </summary>
        protected GameBlockData GetRandomVerticalOrHorizontalBall(PositionIndex position)
        {
            if (GamePlayRandom.NextBool())
            {
                return new GameBlockData(BlockType.LineHorizontal, position, 0, 0, BucketManager.NextRandomColorType());
            }
            else
            {
                return new GameBlockData(BlockType.LineVertical, position, 0, 0, BucketManager.NextRandomColorType());
            }
        }

        /// <summary>
        /// Scans down the column for a Burst block whose effect is still running. An idle Burst, or
        /// any other block, is passed over.
        /// </summary>
        protected virtual bool HasBurstBlockBelow(int row, int column)
        {
            for (var checkRow = row - 1; checkRow >= 0; checkRow--)
            {
                var blockData = GetBlockData(checkRow, column);
                if (blockData == null)
                {
                    continue;
                }

                if (blockData.BlockType != BlockType.Burst)
                {
                    continue;
                }

                if (blockData.EffectTime > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scans up the column, and the first real block decides. TrashDumper, InkSpreader and
        /// BoxOfRockets end the scan as no block; anything else means blocked. Null, Empty and
        /// Board cells are skipped. For example, checking row 2 with a Color at row 4 and a Board
        /// at row 5 finds row 4 and returns true.
        /// </summary>
        protected virtual bool HasBlockAbove(int row, int column)
        {
            for (var checkRow = row + 1; checkRow < LevelData.Rows; checkRow++)
            {
                var blockData = GetBlockData(checkRow, column);
                if (blockData == null)
                {
                    continue;
                }

                if (blockData.BlockType == BlockType.Empty)
                {
                    continue;
                }

                if (blockData.BlockType == BlockType.Board)
                {
                    continue;
                }

                if (blockData.BlockType == BlockType.TrashDumper)
                {
                    return false;
                }

                if (blockData.BlockType == BlockType.InkSpreader)
                {
                    return false;
                }

                if (blockData.BlockType == BlockType.BoxOfRockets)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike HasBlockAbove, unpinned blocks do not stop this scan, so a pin anywhere higher in
        /// the column counts, unless a TrashDumper comes first.
        /// </summary>
        protected virtual bool HasPinnedBlockAbove(int row, int column)
        {
            for (var checkRow = row + 1; checkRow < LevelData.Rows; checkRow++)
            {
                var blockData = GetBlockData(checkRow, column);
                if (blockData == null)
                {
                    continue;
                }

                if (blockData.BlockType == BlockType.TrashDumper)
                {
                    return false;
                }

                if (blockData.IsPinned)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Collects Ink and InkSpreader blocks that may spread this round, meaning those with no
        /// power and no pin. Side effect: blocks flagged as just spread have their flag cleared and
        /// are left out this once. This lets ink that RemoveBlock has just freed wait one round.
        /// </summary>
        protected List<GameBlockData> GetInkBlocks()
        {
            var inkBlocks = new List<GameBlockData>();

            for (var row = 0; row < LevelData.Rows; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    var blockData = GetBlockData(row, column);
                    if (blockData == null)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.Ink || blockData.BlockType == BlockType.InkSpreader)
                    {
                        if (blockData.BlockInkSpread)
                        {
                            blockData.ResetInkSpread();
                        }
                        else
                        {
                            if (blockData.HasPower || blockData.IsPinned)
                            {
                                continue;
                            }

                            inkBlocks.Add(blockData);
                        }
                    }
                }
            }

            return inkBlocks;
        }

        /// <summary>
        /// Walks the inks in list order and answers for the first one with at least one spreadable
        /// neighbour. The target is a random pick among up to four neighbours. The result is a
        /// MatchInfo for the target with the ink as its parent, or null when no ink can spread.
        /// </summary>
        protected MatchInfo GetInkCandidate(List<GameBlockData> inkBlocks)
        {
            // Reused and cleared for each ink, so it never holds more than the four neighbours.
            var temp = new List<GameBlockData>(4);
            for (var i = 0; i < inkBlocks.Count; i++)
            {
                temp.Clear();

                var blockData = inkBlocks[i];
                var row = blockData.Index.Row;
                var column = blockData.Index.Column;
                if (CanPlaceInk(row + 1, column))
                {
                    temp.Add(GetBlockData(row + 1, column));
                }

                if (CanPlaceInk(row - 1, column))
                {
                    temp.Add(GetBlockData(row - 1, column));
                }

                if (CanPlaceInk(row, column + 1))
                {
                    temp.Add(GetBlockData(row, column + 1));
                }

                if (CanPlaceInk(row, column - 1))
                {
                    temp.Add(GetBlockData(row, column - 1));
                }

                if (temp.Count == 0)
                {
                    continue;
                }

                temp.Shuffle();

                var candidateBlockData = temp[0];
                var match = new MatchInfo(candidateBlockData, 0);
                match.AddParentBlock(new MatchInfo(blockData, 0));

                return match;
            }

            return null;
        }

        /// <summary>
        /// Ink can spread onto a colour block or a rock that has no shifter on it. Off-board cells
        /// fail because both lookups return null, and Ink and BoxOfRockets are refused before the
        /// colour test.
        /// </summary>
        protected bool CanPlaceInk(int row, int column)
        {
            if (ShifterBlockData(row, column) != null)
            {
                return false;
            }

            var blockData = GetBlockData(row, column);
            if (blockData == null)
            {
                return false;
            }

            if (blockData.BlockType == BlockType.Ink)
            {
                return false;
            }

            if (blockData.BlockType == BlockType.BoxOfRockets)
            {
                return false;
            }

            if (blockData.IsColor)
            {
                return true;
            }

            if (blockData.BlockType == BlockType.Rock)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns, in row-major order, cells holding a shifter or a pinned, powered, Ink,
        /// InkSpreader, SingleRocket or BoxOfRockets block. A shifter cell is listed once through
        /// the shifter's own index, and its block is not examined.
        /// </summary>
        protected virtual List<PositionIndex> GetResolveMovesPreBurstSpecialBlocks()
        {
            var resolveMoves = new List<PositionIndex>(LevelData.BlockCount);
            for (var row = 0; row < LevelData.Rows; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    var shifterBlockData = ShifterData[row][column];
                    if (shifterBlockData != null)
                    {
                        resolveMoves.Add(shifterBlockData.Index);
                        continue;
                    }

                    var blockData = GetBlockData(row, column);
                    if (blockData == null) { continue; }


                    var pass = false;
                    pass |= blockData.IsPinned;
                    pass |= blockData.HasPower;
                    pass |= blockData.BlockType == BlockType.Ink;
                    pass |= blockData.BlockType == BlockType.InkSpreader;
                    pass |= blockData.BlockType == BlockType.SingleRocket;
                    pass |= blockData.BlockType == BlockType.BoxOfRockets;

                    if (pass == false) { continue; }

                    resolveMoves.Add(blockData.Index);
                }
            }

            return resolveMoves;
        }

        /// <summary>
        /// Returns, in row-major order, the cells holding line, star or rainbow colour blocks.
        /// </summary>
        protected virtual List<PositionIndex> GetResolveMovesPreBurstBlocks()
        {
            var resolveMoves = new List<PositionIndex>(LevelData.BlockCount);
            for (var row = 0; row < LevelData.Rows; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    var blockData = GetBlockData(row, column);
                    if (blockData == null)
                    {
                        continue;
                    }


                    var pass = false;
                    pass |= blockData.BlockType == BlockType.LineHorizontal;
                    pass |= blockData.BlockType == BlockType.LineVertical;
                    pass |= blockData.BlockType == BlockType.Star;
                    pass |= blockData.IsColor && blockData.ColorType == ColorType.Rainbow;

                    if (pass == false)
                    {
                        continue;
                    }

                    resolveMoves.Add(blockData.Index);
                }
            }

            return resolveMoves;
        }

        /// <summary>
        /// Lists idle cells: a block is present, it is not Board or TrashDumper, and it has no
        /// running effect, no delay and no pending resolve data. Empty placeholder blocks qualify.
        /// </summary>
        protected virtual List<PositionIndex> GetSequentialAvailableBlocks(bool includeEmpty = false)
        {
            var resolveMoves = new List<PositionIndex>(LevelData.BlockCount);
            for (var row = 0; row < LevelData.Rows; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    var blockData = GetBlockData(row, column);
                    if (blockData == null)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.Board)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.TrashDumper)
                    {
                        continue;
                    }

                    if (blockData.EffectTime > 0f)
                    {
                        continue;
                    }

                    if (blockData.Delay > 0f)
                    {
                        continue;
                    }

                    if (blockData.ResolveData != null)
                    {
                        continue;
                    }

                    resolveMoves.Add(new PositionIndex(row, column));
                }
            }

            return resolveMoves;
        }

        /// <summary>
        /// Runs in two passes. All overlays are written first, so the neighbour lookups in the
        /// second pass see the complete glue layer. Each glue cell then gets a zero-duration Pop
        /// event with four flags in the order left, right, bottom-left, bottom-right.
        /// </summary>
        public virtual void ApplyGlue(BoardEvents boardEvents)
        {
            if (LevelData.BlockData.GlueLayer.Count == 0)
            {
                return;
            }

            for (var i = 0; i < LevelData.BlockData.GlueLayer.Count; i++)
            {
                var bd = LevelData.BlockData.GlueLayer[i].BlockData;
                AddFireOverlay(bd);
            }

            for (var i = 0; i < LevelData.BlockData.GlueLayer.Count; i++)
            {
                var bd = LevelData.BlockData.GlueLayer[i].BlockData;
                var index = bd.Index;

                var left = new PositionIndex(index.Row, index.Column - 1);
                var right = new PositionIndex(index.Row, index.Column + 1);
                var bottomLeft = new PositionIndex(index.Row + 1, index.Column - 1);
                var bottomRight = new PositionIndex(index.Row + 1, index.Column + 1);

                // A side neighbour counts when it also carries an overlay. FireOverlayData returns
                // null off the board, and the explicit column tests guard the edges as well.
                var fireLeft = left.Column >= 0 && FireOverlayData(left) != null;
                var fireRight = right.Column < FireOverlaysData[0].Length && FireOverlayData(right) != null;

                var fireBottomLeft = false;
                var fireBottomRight = false;

                // The two lower flags come from the level's initial block list, not the live grid.
                // A non-Board entry diagonally at row + 1 sets them, and so does one directly
                // beside the cell. For example, a Color block in the level data at (r, c − 1) sets
                // fireBottomLeft.
                for (var e = 0; e < LevelData.BlockData.Blocks.Count; e++)
                {
                    var blockData = LevelData.BlockData.Blocks[e];
                    var blockIndex = blockData.Index;
                    var nonEmpty = (blockData.BlockType != BlockType.Board);

                    if (blockIndex.Equals(bottomLeft))
                    {
                        fireBottomLeft |= nonEmpty;
                    }
                    else if (blockIndex.Equals(bottomRight))
                    {
                        fireBottomRight |= nonEmpty;
                    }
                    else if (blockIndex.Equals(left))
                    {
                        fireBottomLeft |= nonEmpty;
                    }
                    else if (blockIndex.Equals(right))
                    {
                        fireBottomRight |= nonEmpty;
                    }
                }

                var createData = new CreateEventData(
                    bd,
                    null,
                    0f,
                    new[] { fireLeft, fireRight, fireBottomLeft, fireBottomRight },
                    CreateType.Pop);
                boardEvents.Add(createData);
            }
        }

        /// <summary>
        /// Each shifter from the level gets a zero-duration Pop event and is added to both shifter
        /// stores.
        /// </summary>
        public virtual void ApplyShifters(BoardEvents boardEvents)
        {
            if (LevelData.BlockData.ShifterLayer.Count == 0)
            {
                return;
            }

            for (var i = 0; i < LevelData.BlockData.ShifterLayer.Count; i++)
            {
                var blockData = LevelData.BlockData.ShifterLayer[i].BlockData;
                var createData = new CreateEventData(
                    blockData,
                    null,
                    0f,
                    CreateType.Pop);
                boardEvents.Add(createData);
                AddShifter(blockData);
            }
        }

        /// <summary>
        /// Works like ApplyShifters, but each undertile event lasts UndertilePopAnimTime.
        /// </summary>
        public virtual void ApplyUndertiles(BoardEvents boardEvents)
        {
            if (LevelData.BlockData.UndertileLayer.Count == 0)
            {
                return;
            }

            for (var i = 0; i < LevelData.BlockData.UndertileLayer.Count; i++)
            {
                var blockData = LevelData.BlockData.UndertileLayer[i].BlockData;
                var createData = new CreateEventData(
                    blockData,
                    null,
                    Universe.BlockTimingConfigs.UndertilePopAnimTime,
                    CreateType.Pop);
                boardEvents.Add(createData);
                AddUndertile(blockData);
            }
        }

        /// <summary>
        /// Glass is added without any events.
        /// </summary>
        public virtual void ApplyGlass()
        {
            if (LevelData.BlockData.GlassLayer.Count == 0)
            {
                return;
            }

            for (var i = 0; i < LevelData.BlockData.GlassLayer.Count; i++)
            {
                var blockData = LevelData.BlockData.GlassLayer[i].BlockData;
                AddGlass(blockData);
            }
        }

        /// <summary>
        /// A cell can take trash when it is empty, or holds an Empty block with no running effect.
        /// Nothing solid may sit above it (as HasBlockAbove judges), no pin may be above it, and,
        /// when asked, no Burst below may still be animating.
        /// </summary>
        bool CanAddTrashToBlock(int row, int column, bool blocksAreBurstingBelow)
        {
            var blockData = GetBlockData(row, column);
            if (blockData != null)
            {
                if (blockData.BlockType != BlockType.Empty)
                {
                    return false;
                }

                if (blockData.EffectTime > 0)
                {
                    return false;
                }
            }

            if (HasBlockAbove(row, column))
            {
                return false;
            }

            if (HasPinnedBlockAbove(row, column))
            {
                return false;
            }

            if (blocksAreBurstingBelow && HasBurstBlockBelow(row, column))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills from row 0 upward. A row whose candidates all fit in the remaining count is taken
        /// whole; otherwise a shuffled subset uses up the rest. For example, with blockCount 5: row
        /// 0 has 3 candidates and gives all 3, leaving 2; row 1 has 4 and gives 2 random ones.
        /// Because the cells above a free cell also pass, one column can receive several positions.
        /// </summary>
        protected virtual List<PositionIndex> GetSequentialEmptyBlocks(int blockCount)
        {
            var result = new List<PositionIndex>(LevelData.BlockCount);
            var rowTemp = new List<PositionIndex>(LevelData.Columns);

            // On glue-goal levels the burst-below test is turned off.
            var blocksAreBurstingBelow = !LevelData.HasGoal(GoalType.Glue);
            for (var row = 0; row < LevelData.Rows && blockCount > 0; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    if (CanAddTrashToBlock(row, column, blocksAreBurstingBelow) == false)
                    {
                        continue;
                    }

                    rowTemp.Add(new PositionIndex(row, column));
                }

                // blockCount reaching 0 ends the outer loop, so higher rows are not scanned.
                if (blockCount >= rowTemp.Count)
                {
                    result.AddRange(rowTemp);
                    blockCount -= rowTemp.Count;
                }
                else
                {
                    rowTemp.Shuffle();
                    for (var i = 0; i < rowTemp.Count && blockCount > 0; blockCount--, i++)
                    {
                        result.Add(rowTemp[i]);
                    }
                }

                rowTemp.Clear();
            }

            // With LimitTrash, every free cell below each trash dumper in its column is added on
            // top of the result, even past blockCount, skipping cells already chosen.
            if (!LevelData.LimitTrash)
            {
                return result;
            }

            for (var i = 0; i < TrashManager.TrashDumpers.Count; i++)
            {
                var dumper = TrashManager.TrashDumpers[i];
                for (var row = 0; row < dumper.Row; row++)
                {
                    var positionIndex = new PositionIndex(row, dumper.Column);

                    if (result.Contains(positionIndex))
                    {
                        continue;
                    }

                    if (CanAddTrashToBlock(row, dumper.Column, blocksAreBurstingBelow) == false)
                    {
                        continue;
                    }

                    result.Add(positionIndex);
                }
            }

            return result;
        }

        /// <summary>
        /// For each trash cell whose neighbour at row − 1 is a colour block, adds a Color block of
        /// that colour at the trash cell and marks it to drop as trash. All candidates are
        /// collected before any block is added, so new blocks never serve as neighbours for later
        /// trash cells.
        /// </summary>
        protected virtual List<GameBlockData> AddEpicBlocks(List<PositionIndex> trash)
        {
            var result = new List<GameBlockData>();

            var epicCandidates = new List<Pair<PositionIndex, ColorType>>();
            int counter;
            for (counter = 0; counter < trash.Count; counter++)
            {
                var position = trash[counter];
                var bottomBlock = GetBlockData(position.Row - 1, position.Column);
                if (bottomBlock == null) { continue; }

                if (!bottomBlock.IsColor) { continue; }

                epicCandidates.Add(new Pair<PositionIndex, ColorType>(position, bottomBlock.ColorType));
            }

            var minRow = CalculateMinRow(trash);

            for (var i = 0; i < epicCandidates.Count; i++)
            {
                var position = epicCandidates[i].First;
                var colorType = epicCandidates[i].Second;
                var epic = new GameBlockData(BlockType.Color, position, 0, 0, colorType);
                SetTrashRow(epic, position, minRow);

                AddBlock(epic);
                result.Add(epic);
            }

            return result;
        }

        /// <summary>
        /// Gives the lowest trash row per column, with int.MaxValue where a column has none. For
        /// example, trash at (2,1), (4,1) and (3,0) gives [3, 2, MaxValue, …].
        /// </summary>
        protected int[] CalculateMinRow(List<PositionIndex> trash)
        {
            var minRows = new int[LevelData.Columns];
            for (var i = 0; i < minRows.Length; i++)
            {
                minRows[i] = int.MaxValue;
            }

            for (var i = 0; i < trash.Count; i++)
            {
                var position = trash[i];

                minRows[position.Column] = Math.Min(minRows[position.Column], position.Row);
            }

            return minRows;
        }

        /// <summary>
        /// The spawn row is the dumper's row when TrashManager finds a dumper above the block's
        /// index; otherwise it is the column's MaxRowIndexPerColumn entry. Either way, the block is
        /// then flagged to drop as trash.
        /// </summary>
        protected void SetTrashRow(GameBlockData trashBlockData, PositionIndex index, int[] minRow)
        {
            int trashRow;
            var dumper = TrashManager.GetTrashDumpsterAbove(trashBlockData.Index);
            if (dumper != null)
            {
                trashBlockData.SetCreatedAtRow(dumper.Row);
                trashRow = trashBlockData.CreatedAtRow;
            }
            else
            {
                // Since trashes fall from the top of board, we never spawn trash at the bottom of the board.
                // If dropped from the top, the max row index will still place the trash block below the lowest one in the column.
                trashRow = MaxRowIndexPerColumn[index.Column];
            }

            trashBlockData.SetCreatedAtRow(trashRow);
            trashBlockData.SetDropAsTrash();
        }


        /// <summary>
        /// Adds color blocks on trash positions that complete a line with neighbouring color blocks.
        /// </summary>
        /// <param name="trash">Is the list of position on which the super epic will be added</param>
        /// <returns>The blocks created during the super epic process</returns>
        protected virtual List<GameBlockData> AddSuperEpicBlocks(List<PositionIndex> trash)
        {
            var result = new List<GameBlockData>();


            // Shuffles the caller's list in place, which also randomises the order in which the
            // patterns are examined.
            trash.Shuffle();

            // Four horizontal patterns, each keyed by trash cell with the colour to place.
            // RightLeft: two same-colour blocks to the left, so one block completes three.
            // LeftRight: one colour block to the left and the right cell also trash, so two blocks
            // are placed. RightLeftRight and LeftRightLeft mirror these on the right side.
            var supCandidateRightLeft = new Dictionary<PositionIndex, ColorType>();
            var supCandidateLeftRight = new Dictionary<PositionIndex, ColorType>();
            var supCandidateRightLeftRight = new Dictionary<PositionIndex, ColorType>();
            var supCandidateLeftRightLeft = new Dictionary<PositionIndex, ColorType>();

            for (var i = 0; i < trash.Count; i++)
            {
                var position = trash[i];

                var leftBlock = GetBlockData(position.Row, position.Column - 1);
                if (leftBlock != null && leftBlock.IsColor)
                {
                    var leftLeftBlock = GetBlockData(position.Row, position.Column - 2);
                    if (leftLeftBlock != null && leftLeftBlock.IsColor && leftLeftBlock.IsSameColor(leftBlock.ColorType))
                    {
                        supCandidateRightLeft.Add(position, leftBlock.ColorType);
                    }
                    else if (trash.Contains(new PositionIndex(position.Row, position.Column + 1)))
                    {
                        supCandidateLeftRight.Add(position, leftBlock.ColorType);
                    }
                }

                var rightBlock = GetBlockData(position.Row, position.Column + 1);
                if (rightBlock != null && rightBlock.IsColor)
                {
                    var rightRightBlock = GetBlockData(position.Row, position.Column + 2);
                    if (rightRightBlock != null && rightRightBlock.IsColor && rightRightBlock.IsSameColor(rightBlock.ColorType))
                    {
                        supCandidateRightLeftRight.Add(position, rightBlock.ColorType);
                    }
                    else if (trash.Contains(new PositionIndex(position.Row, position.Column - 1)))
                    {
                        supCandidateLeftRightLeft.Add(position, rightBlock.ColorType);
                    }
                }
            }

            // Vertical patterns use the cells at row − 1 and row − 2. A same-colour pair there
            // needs one block; a single colour block with row + 1 also trash needs two.
            var supVerticalCandidatesLeftRight = new Dictionary<PositionIndex, ColorType>();
            var supVerticalCandidatesRightLeft = new Dictionary<PositionIndex, ColorType>();

            for (var i = 0; i < trash.Count; i++)
            {
                var position = trash[i];

                var topBlock = GetBlockData(position.Row - 1, position.Column);
                if (topBlock != null && topBlock.IsColor)
                {
                    var bottomBlock = GetBlockData(position.Row - 2, position.Column);
                    if (bottomBlock != null && bottomBlock.IsColor && bottomBlock.IsSameColor(topBlock.ColorType))
                    {
                        supVerticalCandidatesLeftRight.Add(position, topBlock.ColorType);
                    }
                    else if (trash.Contains(new PositionIndex(position.Row + 1, position.Column)))
                    {
                        supVerticalCandidatesRightLeft.Add(position, topBlock.ColorType);
                    }
                }
            }

            // Merged in a fixed order, so a cell matched by several patterns keeps the colour of
            // the first. The dispatch below tests the dictionaries in the same order, so the
            // colour used matches the one merged.
            var supCandidates = new Dictionary<PositionIndex, ColorType>();

            foreach (var supCandidate in supCandidateRightLeft)
            {
                if (supCandidates.ContainsKey(supCandidate.Key))
                {
                    continue;
                }

                supCandidates.Add(supCandidate.Key, supCandidate.Value);
            }

            foreach (var supCandidate in supCandidateLeftRight)
            {
                if (supCandidates.ContainsKey(supCandidate.Key))
                {
                    continue;
                }

                supCandidates.Add(supCandidate.Key, supCandidate.Value);
            }

            foreach (var supCandidate in supCandidateRightLeftRight)
            {
                if (supCandidates.ContainsKey(supCandidate.Key))
                {
                    continue;
                }

                supCandidates.Add(supCandidate.Key, supCandidate.Value);
            }

            foreach (var supCandidate in supCandidateLeftRightLeft)
            {
                if (supCandidates.ContainsKey(supCandidate.Key))
                {
                    continue;
                }

                supCandidates.Add(supCandidate.Key, supCandidate.Value);
            }

            foreach (var supVerticalCandidate in supVerticalCandidatesLeftRight)
            {
                if (supCandidates.ContainsKey(supVerticalCandidate.Key))
                {
                    continue;
                }

                supCandidates.Add(supVerticalCandidate.Key, supVerticalCandidate.Value);
            }

            foreach (var supVerticalCandidate in supVerticalCandidatesRightLeft)
            {
                if (supCandidates.ContainsKey(supVerticalCandidate.Key))
                {
                    continue;
                }

                supCandidates.Add(supVerticalCandidate.Key, supVerticalCandidate.Value);
            }

            if (supCandidates.Count == 0)
            {
                return result;
            }

            // Computed once and passed to each generator.
            var minRow = CalculateMinRow(trash);

            var consideredTrashBlocks = new List<PositionIndex>();
            //the main list keys
            var positionKeysList = new List<PositionIndex>(supCandidates.Keys);
            positionKeysList.Shuffle();

            // The random target is clamped to the candidate count, and the loop runs maxVal + 1
            // times: with 2 candidates there are at most 2 picks, and with 1 there is exactly 1. A
            // pick whose cells are already used is skipped but still uses up an iteration.
            var minGrumpies = 3;
            var maxGrumpies = 5;
            var randomVal = GamePlayRandom.Next(minGrumpies, maxGrumpies);
            var maxVal = Math.Min(randomVal, positionKeysList.Count - 1);
            for (var i = 0; i <= maxVal; i++)
            {
                // Takes the head of the shuffled list each time and removes it, so no key is
                // picked twice.
                var positionKey = positionKeysList[0];
                positionKeysList.Remove(positionKey);

                if (supCandidateRightLeft.ContainsKey(positionKey))
                {
                    if (consideredTrashBlocks.Contains(positionKey))
                    {
                        continue;
                    }

                    GenerateSuperEpicSingleBlocks(positionKey, consideredTrashBlocks, supCandidateRightLeft, result, minRow);
                }
                else if (supCandidateLeftRight.ContainsKey(positionKey))
                {
                    // A two-block pattern also needs its partner cell to be unused.
                    var positionKey2 = new PositionIndex(positionKey.Row, positionKey.Column + 1);
                    if (consideredTrashBlocks.Contains(positionKey) || consideredTrashBlocks.Contains(positionKey2))
                    {
                        continue;
                    }

                    GenerateSuperEpicDoubleBlocks(positionKey, positionKey2, consideredTrashBlocks, supCandidateLeftRight,
                        result, minRow);
                }
                else if (supCandidateRightLeftRight.ContainsKey(positionKey))
                {
                    if (consideredTrashBlocks.Contains(positionKey))
                    {
                        continue;
                    }

                    GenerateSuperEpicSingleBlocks(positionKey, consideredTrashBlocks, supCandidateRightLeftRight, result, minRow);
                }
                else if (supCandidateLeftRightLeft.ContainsKey(positionKey))
                {
                    var positionKey2 = new PositionIndex(positionKey.Row, positionKey.Column - 1);
                    if (consideredTrashBlocks.Contains(positionKey) || consideredTrashBlocks.Contains(positionKey2))
                    {
                        continue;
                    }

                    GenerateSuperEpicDoubleBlocks(positionKey, positionKey2, consideredTrashBlocks, supCandidateLeftRightLeft,
                        result, minRow);
                }
                else if (supVerticalCandidatesLeftRight.ContainsKey(positionKey))
                {
                    if (consideredTrashBlocks.Contains(positionKey))
                    {
                        continue;
                    }

                    GenerateSuperEpicSingleBlocks(positionKey, consideredTrashBlocks, supVerticalCandidatesLeftRight, result, minRow);
                }
                else if (supVerticalCandidatesRightLeft.ContainsKey(positionKey))
                {
                    var positionKey2 = new PositionIndex(positionKey.Row + 1, positionKey.Column);
                    if (consideredTrashBlocks.Contains(positionKey) || consideredTrashBlocks.Contains(positionKey2))
                    {
                        continue;
                    }

                    GenerateSuperEpicDoubleBlocks(positionKey, positionKey2, consideredTrashBlocks, supVerticalCandidatesRightLeft,
                        result, minRow);
                }
            }

            return result;
        }

        /// <summary>
        /// Places one colour block at the key, marks it to drop as trash, and records the cell as
        /// used.
        /// </summary>
        private void GenerateSuperEpicSingleBlocks(PositionIndex positionKey, List<PositionIndex> selectedTrashPositions, Dictionary<PositionIndex, ColorType> colorBlocksCandidates, List<GameBlockData> trashBlocks, int[] minRow)
        {
            var colorBlock = new GameBlockData(BlockType.Color, positionKey, 0, 0, colorBlocksCandidates[positionKey]);
            SetTrashRow(colorBlock, colorBlock.Index, minRow);
            AddBlock(colorBlock);
            trashBlocks.Add(colorBlock);
            selectedTrashPositions.Add(positionKey);
        }


        /// <summary>
        /// Places two blocks, both with the colour stored for the first key, and records both cells
        /// as used.
        /// </summary>
        private void GenerateSuperEpicDoubleBlocks(PositionIndex positionKey, PositionIndex positionKey2, List<PositionIndex> selectedTrashPositions, Dictionary<PositionIndex, ColorType> colorBlocksCandidates, List<GameBlockData> trashBlocks, int[] minRow)
        {
            var colorBlock = new GameBlockData(BlockType.Color, positionKey, 0, 0, colorBlocksCandidates[positionKey]);
            SetTrashRow(colorBlock, colorBlock.Index, minRow);
            AddBlock(colorBlock);
            trashBlocks.Add(colorBlock);
            selectedTrashPositions.Add(positionKey);

            var colorBlock2 = new GameBlockData(BlockType.Color, positionKey2, 0, 0,
                colorBlocksCandidates[positionKey]);
            SetTrashRow(colorBlock2, colorBlock2.Index, minRow);
            AddBlock(colorBlock2);
            trashBlocks.Add(colorBlock2);
            selectedTrashPositions.Add(positionKey2);
        }

        /// <summary>
        /// Uses the configured duration for the row distance, shortened by 0.05 but never below
        /// 0.01. For example, 0.30 becomes 0.25 and 0.04 becomes 0.01.
        /// </summary>
        protected float MoveDuration(int srcRow, int destRow)
        {
            return Math.Max(0.01f, Universe.BlockTimingConfigs.MoveDuration(Mathf.Abs(srcRow - destRow)) - 0.05f);
        }

        /// <summary>
        /// Gives the same per-column minimum as CalculateMinRow, taken from the blocks' current
        /// indices.
        /// </summary>
        protected virtual int[] GetMinRows(List<GameBlockData> trashBlocks)
        {
            var result = new int[LevelData.Columns];
            for (var i = 0; i < result.Length; i++)
            {
                result[i] = int.MaxValue;
            }

            for (var i = 0; i < trashBlocks.Count; i++)
            {
                var row = trashBlocks[i].Index.Row;
                var column = trashBlocks[i].Index.Column;
                if (row < result[column])
                {
                    result[column] = row;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns, in row-major order, blocks a shifter may be placed on: idle, not one of the
        /// excluded types, and with no glass or shifter already at the cell.
        /// </summary>
        public List<GameBlockData> GetShifterPlacableBlocks()
        {
            var availableBlocks = new List<GameBlockData>();

            for (int i = 0; i < LevelData.Rows; i++)
            {
                for (int j = 0; j < LevelData.Columns; j++)
                {
                    var blockData = GetBlockData(i, j);
                    if (null == blockData)
                    {
                        continue;
                    }

                    if (blockData.EffectTime > 0)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.Empty)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.Board)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.Rock)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.InkSpreader)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.Button)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.BoxOfRockets)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.Constructor)
                    {
                        continue;
                    }

                    if (blockData.BlockType == BlockType.TrashDumper)
                    {
                        continue;
                    }

                    if (GlassData[i][j] != null)
                    {
                        continue;
                    }

                    if (ShifterData[i][j] != null)
                    {
                        continue;
                    }

                    availableBlocks.Add(blockData);
                }
            }

            return availableBlocks;
        }

        /// <summary>
        /// Finds colour blocks where a booster block would burst at once. The strict first pass
        /// skips powered, pinned, glassed, shifted and overlaid blocks. A looser second pass runs
        /// when too few are found. Trash landing cells are the last resort. The result is shuffled,
        /// and its count may fall short of or exceed numOfPositions.
        /// </summary>
        public List<PositionIndex> GetColorBlockDataPositionCandidates(BoosterType boosterType, int numOfPositions = 2, List<PositionIndex> avoidablePositions = null)
        {
            var result = new List<PositionIndex>();
            for (var row = 0; row < LevelData.Rows; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    var tmpBlockData = GetBlockData(row, column);
                    if (tmpBlockData == null
                        || tmpBlockData.HasPower
                        || tmpBlockData.IsPinned
                        || GlassBlockData(tmpBlockData.Index) != null
                        || ShifterBlockData(tmpBlockData.Index) != null
                        || FireOverlayData(tmpBlockData.Index) != null)
                    {
                        continue;
                    }

                    if (tmpBlockData.BlockType != BlockType.Color)
                    {
                        continue;
                    }

                    if (tmpBlockData.BlockType == BlockType.Color && tmpBlockData.ColorType == ColorType.Rainbow)
                    {
                        continue;
                    }

                    if (tmpBlockData.BlockType == BlockType.Color && tmpBlockData.ColorType == ColorType.Special)
                    {
                        continue;
                    }

                    var pos = tmpBlockData.Index;
                    if (avoidablePositions != null && avoidablePositions.Contains(pos))
                    {
                        continue;
                    }

                    GameBlockData createdBlock;
                    // The booster type decides the trial block: a horizontal line or a star in the
                    // block's own colour. Any other type throws.
                    if (boosterType == BoosterType.TwoDirectionalRemover)
                    {
                        createdBlock = new GameBlockData(BlockType.LineHorizontal, pos, 0, 0, tmpBlockData.ColorType);
                    }
                    else if (boosterType == BoosterType.CrossRemover)
                    {
                        createdBlock = new GameBlockData(BlockType.Star, pos, 0, 0, tmpBlockData.ColorType);
                    }
                    else
                    {
                        throw new Exception("Booster not supported!");
                    }

                    // Trial swap: the booster block is written directly, CanMatchTriggerBurst is
                    // asked with ignoreTime true, and the original block is put back before
                    // anything else, so the board ends unchanged.
                    SetBlockData(createdBlock, pos);

                    var canBurstData = CanMatchTriggerBurst(pos, true);

                    SetBlockData(tmpBlockData, pos);

                    if (canBurstData.MatchTriggerType != MatchTriggerType.Burst)
                    {
                        continue;
                    }

                    result.Add(tmpBlockData.Index);
                }
            }

            // In the second pass, pins, glass and shifters no longer exclude a cell. Cells already
            // found are skipped, and fire overlays and power still exclude.
            if (result.Count < numOfPositions)
            {
                for (var row = 0; row < LevelData.Rows; row++)
                {
                    for (var column = 0; column < LevelData.Columns; column++)
                    {
                        var tmpBlockData = GetBlockData(row, column);
                        if (tmpBlockData == null
                            || tmpBlockData.HasPower
                            || FireOverlayData(tmpBlockData.Index) != null
                            || tmpBlockData.BlockType != BlockType.Color
                            || result.Contains(tmpBlockData.Index))
                        {
                            continue;
                        }

                        if (tmpBlockData.BlockType == BlockType.Color && tmpBlockData.ColorType == ColorType.Rainbow)
                        {
                            continue;
                        }

                        if (tmpBlockData.BlockType == BlockType.Color && tmpBlockData.ColorType == ColorType.Special)
                        {
                            continue;
                        }

                        var pos = tmpBlockData.Index;
                        if (avoidablePositions != null && avoidablePositions.Contains(pos))
                        {
                            continue;
                        }

                        GameBlockData createdBlock;
                        if (boosterType == BoosterType.TwoDirectionalRemover)
                        {
                            createdBlock = new GameBlockData(BlockType.LineHorizontal, pos, 0, 0, tmpBlockData.ColorType);
                        }
                        else if (boosterType == BoosterType.CrossRemover)
                        {
                            createdBlock = new GameBlockData(BlockType.Star, pos, 0, 0, tmpBlockData.ColorType);
                        }
                        else
                        {
                            throw new Exception("Booster not supported!");
                        }

                        SetBlockData(createdBlock, pos);

                        var canBurstData = CanMatchTriggerBurst(pos, true);

                        SetBlockData(tmpBlockData, pos);

                        if (canBurstData.MatchTriggerType != MatchTriggerType.Burst)
                        {
                            continue;
                        }

                        result.Add(tmpBlockData.Index);
                    }
                }
            }

            // Tops up from trash landing cells. On LimitTrash levels these can outnumber the
            // shortfall requested.
            if (result.Count < numOfPositions)
            {
                var availableEmptyBlocks = GetSequentialEmptyBlocks(numOfPositions - result.Count);
                for (var i = 0; i < availableEmptyBlocks.Count; i++)
                {
                    result.Add(availableEmptyBlocks[i]);
                }
            }

            result.Shuffle();
            return result;
        }

        /// <summary>
        /// Uses the same staged search as the colour version, with a rainbow star as the trial
        /// block. Rows above lastAllowedRowIndex are excluded. A later stage runs only when earlier
        /// ones found nothing; the last stage takes every Empty block within the row limit, not
        /// trash landing cells.
        /// </summary>
        public List<PositionIndex> GetRainbowBlockDataPositionCandidates(int lastAllowedRowIndex = 99, List<PositionIndex> avoidablePositions = null)
        {
            var result = new List<PositionIndex>();
            for (var row = 0; row < LevelData.Rows; row++)
            {
                if (row > lastAllowedRowIndex) { break; }

                for (var column = 0; column < LevelData.Columns; column++)
                {
                    var tmpBlockData = GetBlockData(row, column);
                    if (tmpBlockData == null
                        || tmpBlockData.HasPower
                        || tmpBlockData.IsPinned
                        || GlassBlockData(tmpBlockData.Index) != null
                        || ShifterBlockData(tmpBlockData.Index) != null
                        || FireOverlayData(tmpBlockData.Index) != null
                        || tmpBlockData.BlockType != BlockType.Color)
                    {
                        continue;
                    }

                    if (tmpBlockData.BlockType == BlockType.Color && tmpBlockData.ColorType == ColorType.Rainbow)
                    {
                        continue;
                    }

                    if (tmpBlockData.BlockType == BlockType.Color && tmpBlockData.ColorType == ColorType.Special)
                    {
                        continue;
                    }

                    var pos = tmpBlockData.Index;
                    if (avoidablePositions != null && avoidablePositions.Contains(pos))
                    {
                        continue;
                    }

                    // The trial block is always a rainbow star, whatever the colour of the block
                    // it covers.
                    var createdBlock = new GameBlockData(BlockType.Star, pos, 0, 0, ColorType.Rainbow);

                    SetBlockData(createdBlock, pos);

                    var canBurstData = CanMatchTriggerBurst(pos, true);

                    SetBlockData(tmpBlockData, pos);

                    if (canBurstData.MatchTriggerType != MatchTriggerType.Burst)
                    {
                        continue;
                    }

                    result.Add(tmpBlockData.Index);
                }
            }

            if (result.Count == 0)
            {
                for (var row = 0; row < LevelData.Rows; row++)
                {
                    if (row > lastAllowedRowIndex) { break; }

                    for (var column = 0; column < LevelData.Columns; column++)
                    {
                        var tmpBlockData = GetBlockData(row, column);
                        if (tmpBlockData == null
                            || tmpBlockData.HasPower
                            || FireOverlayData(tmpBlockData.Index) != null
                            || tmpBlockData.BlockType != BlockType.Color)
                        {
                            continue;
                        }

                        if (tmpBlockData.BlockType == BlockType.Color && tmpBlockData.ColorType == ColorType.Rainbow)
                        {
                            continue;
                        }

                        if (tmpBlockData.BlockType == BlockType.Color && tmpBlockData.ColorType == ColorType.Special)
                        {
                            continue;
                        }

                        var pos = tmpBlockData.Index;
                        if (avoidablePositions != null && avoidablePositions.Contains(pos))
                        {
                            continue;
                        }

                        var createdBlock = new GameBlockData(BlockType.Star, pos, 0, 0, ColorType.Rainbow);
                        SetBlockData(createdBlock, pos);

                        var canBurstData = CanMatchTriggerBurst(pos, true);

                        SetBlockData(tmpBlockData, pos);

                        if (canBurstData.MatchTriggerType != MatchTriggerType.Burst)
                        {
                            continue;
                        }

                        result.Add(tmpBlockData.Index);
                    }
                }
            }

            if (result.Count == 0)
            {
                var emptyBlocks = GetAllEmptyBlocks();
                for (var i = 0; i < emptyBlocks.Count; i++)
                {
                    var row = emptyBlocks[i].Index.Row;
                    if (row > lastAllowedRowIndex) { continue; }

                    result.Add(emptyBlocks[i].Index);
                }
            }

            result.Shuffle();
            return result;
        }

        /// <summary>
        /// Returns every block whose IsColor is true, in row-major order.
        /// </summary>
        public List<GameBlockData> GetAllColorBlocks()
        {
            var availableBlocks = new List<GameBlockData>();

            for (var i = 0; i < LevelData.Rows; i++)
            {
                for (var j = 0; j < LevelData.Columns; j++)
                {
                    var blockData = GetBlockData(i, j);
                    if (null == blockData) { continue; }
                    if (!blockData.IsColor) { continue; }

                    availableBlocks.Add(blockData);
                }
            }

            return availableBlocks;
        }

        /// <summary>
        /// Returns only cells holding an Empty block object; null cells are not included.
        /// </summary>
        public List<GameBlockData> GetAllEmptyBlocks()
        {
            var availableBlocks = new List<GameBlockData>();

            for (var i = 0; i < LevelData.Rows; i++)
            {
                for (var j = 0; j < LevelData.Columns; j++)
                {
                    var blockData = GetBlockData(i, j);
                    if (null == blockData) { continue; }
                    if (blockData.BlockType != BlockType.Empty) { continue; }

                    availableBlocks.Add(blockData);
                }
            }

            return availableBlocks;
        }

        /// <summary>
        /// Appends the events dump and then the builder's running length, and only when the trace
        /// exists.
        /// </summary>
        protected void LogResolveData(BoardEvents boardEvents, string prefix)
        {
            if (ResolveStringBuilder != null)
            {
                ResolveStringBuilder.Append("Events: ").Append(boardEvents.ToString(prefix)).AppendLine();
            }

            if (ResolveStringBuilder != null)
            {
                ResolveStringBuilder.AppendFormat("length: {0}", ResolveStringBuilder.Length).AppendLine();
            }
        }

        /// <summary>
        /// Draws the board with the top row first: r runs from Rows down to 0, and r == Rows is a
        /// header of column numbers. Each line ends with its row number, and the undertile and
        /// shifter grids are drawn beside the blocks when the level has those layers. For example,
        /// a 2×2 board prints a header line and then rows 1 and 0.
        /// </summary>
        public string AsciiArt
        {
            get
            {
                if (AsciiSB == null)
                {
                    AsciiSB = new StringBuilder(1024 * 100);
                }

                // The builder is cleared on each call, so the returned string holds only the
                // current board.
                AsciiSB.Length = 0;
                AsciiSB.Append("[AsciArt]");

                var columns = LevelData.Columns;
                var rows = LevelData.Rows;
                var hasUndertiles = LevelData.BlockData.UndertileLayer.Count > 0;
                var hasShifters = LevelData.BlockData.ShifterLayer.Count > 0;
                for (var r = rows; r >= 0; r--)
                {
                    AsciiSB.AppendLine();
                    for (var c = 0; c < columns + 1; c++)
                    {
                        // The header row has no row-number cell in the last column.
                        if (r == rows && c == columns)
                        {
                            continue;
                        }

                        if (r == rows)
                        {
                            AsciiSB.AppendFormat(" {0} ", c);
                            continue;
                        }

                        if (c == columns)
                        {
                            AsciiSB.AppendFormat(" {0}", r);
                            continue;
                        }

                        var blockData = GetBlockData(r, c);
                        if (blockData == null)
                        {
                            AsciiSB.Append("[ ]");
                            continue;
                        }

                        AsciiSB.Append(blockData.AsciiArt());
                    }

                    if (hasUndertiles)
                    {
                        AsciiSB.Append("    ");
                        for (var c = 0; c < columns; c++)
                        {
                            // Side grids repeat the column-number header on the top line but have
                            // no row-number column.
                            if (r == rows)
                            {
                                AsciiSB.AppendFormat(" {0} ", c);
                                continue;
                            }

                            var blockData = UndertilesData[r][c];
                            if (blockData == null)
                            {
                                AsciiSB.Append("[ ]");
                                continue;
                            }

                            AsciiSB.Append(blockData.AsciiArt());
                        }
                    }

                    if (hasShifters)
                    {
                        AsciiSB.Append("    ");
                        for (var c = 0; c < columns; c++)
                        {
                            if (r == rows)
                            {
                                AsciiSB.AppendFormat(" {0} ", c);
                                continue;
                            }

                            var blockData = ShifterData[r][c];
                            if (blockData == null)
                            {
                                AsciiSB.Append("[ ]");
                                continue;
                            }

                            AsciiSB.Append(blockData.AsciiArt());
                        }
                    }
                }

                AsciiSB.AppendLine();

                return AsciiSB.ToString();
            }
        }
    }
}
