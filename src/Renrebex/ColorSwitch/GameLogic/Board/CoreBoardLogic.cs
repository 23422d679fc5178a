namespace Renrebex.ColorSwitch.GameLogic.Board
{
    using System;
    using System.Collections.Generic;
    using Block.Data;
    using Events;
    using Utils;
    using UnityEngine;

    /// <summary>
    /// The rules of play on top of the board's layers. A resolve is a timed simulation: placed,
    /// fallen and created blocks are checked for matches once their effect ends; a match of three or
    /// more of a colour (rainbow goes with any) bursts; four in a line make a line piece and five, or
    /// two crossing lines, a star. Line pieces blast their row or column, stars both. A burst also
    /// hits its neighbours: boxes lose a layer, ink is cleared, rockets fly and boxes of rockets charge.
    /// A hit block loses a pin, then a layer of power, and only then goes, breaking the gem under it.
    /// Blocks fall into the empty cells below them, and buttons fall out at the bottom. After a
    /// move, ink spreads when none was cleared, shifters move on, trash drops and a full power bar
    /// gives a rainbow star; then the bucket is refilled.
    /// </summary>
    public class CoreBoardLogic : AbstractBoardLogic
    {
        private const int MaxResolveSteps = 10000;

        private HashSet<PositionIndex> Pending = new HashSet<PositionIndex>();
        private BoardEvents Events;
        private bool ChargePowerBar;
        private int InkClearedThisMove;
        private ColorGradingManager HintGrading;

        private BlockTimingConfigs Timings => Universe.BlockTimingConfigs;

        /// <summary>
        /// Puts the boosters equipped before the level on the board.
        /// </summary>
        public GameBoardBoosterManager BoardBoosterManager { get; } = new GameBoardBoosterManager();

        public override void Init(CSLevelData levelData, TrashManager trashManager, BucketManager bucketManager, CSUniverseData universe, Scoring.AbstractScoreManager scoreManager, PowerUpManager powerUpManager)
        {
            base.Init(levelData, trashManager, bucketManager, universe, scoreManager, powerUpManager);
            HintGrading = null;
            MaxRowIndexPerColumn = new int[levelData.Columns];
            BoardBoosterManager.Init(this, Renrebex.ColorSwitch.Utils.UtilsEnum.GetValues<ColorType>(), universe);
        }

        /// <summary>
        /// Puts the level's blocks and layers on the board.
        /// </summary>
        public BoardEvents LoadMainBlocks()
        {
            var boardEvents = new BoardEvents();
            foreach (var block in LevelData.BlockData.Blocks)
            {
                var data = new GameBlockData(block);
                AddBlock(data);
                data.ClearDirty();
                if (data.BlockType == BlockType.TrashDumper)
                {
                    TrashManager.AddTrashDumper(data.Index);
                }
                if (data.BlockType != BlockType.Board && data.BlockType != BlockType.Empty)
                {
                    boardEvents.Add(new CreateEventData(data, null, Timings.PopDuration, CreateType.Pop));
                }
            }
            ApplyUndertiles(boardEvents);
            ApplyShifters(boardEvents);
            ApplyGlass();
            ApplyGlue(boardEvents);
            for (var column = 0; column < LevelData.Columns; column++)
            {
                var row = LevelData.Rows - 1;
                while (row > 0 && IsBoardCell(row, column))
                {
                    row--;
                }
                MaxRowIndexPerColumn[column] = row;
            }
            return boardEvents;
        }

        private bool IsBoardCell(int row, int column)
        {
            var block = GetBlockData(row, column);
            return block != null && block.BlockType == BlockType.Board;
        }

        /// <summary>
        /// The player places the bucket piece, or uses a power-up, on a cell. A rejected placement
        /// gives only the reject event. A placement uses a move and is followed by the ink, shifters,
        /// trash and power bar of the move; a power-up is not.
        /// </summary>
        public BoardEvents PlaceBucketBlock(BucketData bucketData, PositionIndex index, PowerUpType powerUp = PowerUpType.None)
        {
            var boardEvents = new BoardEvents();
            var reject = CanPlaceBucketBlock(bucketData, index, new RejectEventData(), powerUp);
            if (!reject.IsPlacable)
            {
                boardEvents.Add(reject);
                return boardEvents;
            }

            ScoreManager.ResetIgnitionCounter();
            ResolveStep = 0;
            NonInkBursts = 0;
            InkClearedThisMove = 0;
            Events = boardEvents;
            var positionsToMatch = new HashSet<PositionIndex>();
            switch (powerUp)
            {
                case PowerUpType.BlockRemover:
                    HitCell(index, new ResolveData(NoTrigger(index)), BurstType.Burst);
                    break;
                case PowerUpType.ColorRemover:
                    var color = GetBlockData(index).ColorType;
                    var resolveData = new ResolveData(NoTrigger(index));
                    foreach (var block in GetAllColorBlocks())
                    {
                        if (block.ColorType == color && !block.HasPower && GlassBlockData(block.Index) == null && ShifterBlockData(block.Index) == null)
                        {
                            Hit(block, NewMatchInfo(block, BurstType.Burst), resolveData);
                        }
                    }
                    break;
                default:
                    boardEvents.Add(AddBucketBlock(new BucketData(new GameBlockData(bucketData.PrimaryBlockData)), index));
                    positionsToMatch.Add(index);
                    GoalManager.UseMove();
                    break;
            }

            var isMove = powerUp == PowerUpType.None;
            ResolveBoard(boardEvents, positionsToMatch, TrashManager.NextTrashReactivityMode(), isMove, isMove, powerUp,
                TrashManager.TrashCount, !isMove);
            return boardEvents;
        }

        /// <summary>
        /// The level is won: each move left turns into a line piece on the board, which bursts, as
        /// many at a time as the board has room for in different lines, until the moves are used up.
        /// </summary>
        public BoardEvents ResolveMovesLeft()
        {
            var boardEvents = new BoardEvents();
            var pieces = GetRandomResolveBalls(GoalManager.MovesLeft, true);
            while (pieces.Count > 0)
            {
                Events = boardEvents;
                var resolveData = new ResolveData(NoTrigger(pieces[0].Index));
                foreach (var piece in pieces)
                {
                    if (IsEmptyBlock(piece.Index))
                    {
                        AddBlock(piece);
                    }
                    else
                    {
                        ReplaceBlock(piece, true);
                    }
                    boardEvents.Add(new CreateEventData(piece, null, Timings.PopDuration, CreateType.ResolveMovesLeft));
                    Hit(piece, NewMatchInfo(piece, BurstType.Burst), resolveData);
                    GoalManager.UseMove();
                }
                ResolveBoard(boardEvents, new List<PositionIndex>(), TrashReactivityMode.Restrictive, false, false, PowerUpType.None, 0, true);
                pieces = GetRandomResolveBalls(GoalManager.MovesLeft, true);
            }
            return boardEvents;
        }

        /// <summary>
        /// Resolves the board from the given cells until nothing moves, adding the events.
        /// </summary>
        /// <param name="addTrash">Drop trashCount trash blocks at the end, picking their colours by
        /// trashReactivityMode.</param>
        /// <param name="isPlayerMove">Spread ink and move the shifters at the end.</param>
        /// <param name="powerUp">The power-up that started it; bursts charge the power bar only
        /// without one.</param>
        /// <param name="keepBucket">Leave the bucket piece as it is; else the next one comes.</param>
        public virtual void ResolveBoard(BoardEvents boardEvents, ICollection<PositionIndex> positionsToMatch,
            TrashReactivityMode trashReactivityMode, bool addTrash, bool isPlayerMove, PowerUpType powerUp,
            int trashCount, bool keepBucket)
        {
            Events = boardEvents;
            ChargePowerBar = powerUp == PowerUpType.None && PowerUpManager != null;
            foreach (var index in positionsToMatch)
            {
                Pending.Add(index);
            }
            Settle();

            if (isPlayerMove)
            {
                SpreadInk();
                MoveShifters();
                Settle();
            }

            if (addTrash)
            {
                AddTrash(trashReactivityMode, trashCount);
                Settle();
            }

            if (PowerUpManager != null && PowerUpManager.PowerBarSpawnReady)
            {
                SpawnPowerBarRainbow();
                Settle();
            }

            CheckIfDidReachedFireLine(boardEvents);

            if (!keepBucket)
            {
                BucketManager.NextBucket();
            }

            LogResolveData(boardEvents, Tag);
        }

        /// <summary>
        /// Runs the board's clock until every effect has ended and no match or fall is left.
        /// </summary>
        private void Settle()
        {
            for (var step = 0; step < MaxResolveSteps; step++)
            {
                ResolveStep++;
                MaxIterations = Math.Max(MaxIterations, ResolveStep);
                MatchPending();
                StartFalls();
                var deltaTime = GetMinBoardEffectTimeDuration;
                if (deltaTime <= 0f)
                {
                    if (Pending.Count == 0)
                    {
                        return;
                    }
                    continue;
                }
                Events.AddBoardResolveTime(deltaTime);
                foreach (var block in UpdateBoardTime(deltaTime))
                {
                    OnEffectEnd(block);
                }
            }
        }

        private static bool IsIdle(GameBlockData block)
        {
            return block.EffectTime <= 0f && block.Delay <= 0f && block.ResolveData == null;
        }

        private void MatchPending()
        {
            var positions = new List<PositionIndex>(Pending);
            Pending.Clear();
            positions.Sort((a, b) => a.Row != b.Row ? a.Row.CompareTo(b.Row) : a.Column.CompareTo(b.Column));
            foreach (var index in positions)
            {
                var block = GetBlockData(index);
                if (block == null || !IsIdle(block))
                {
                    continue;
                }
                var trigger = CanMatchTriggerBurst(index, false);
                if (IsMatch(trigger.MatchTriggerType))
                {
                    StartBurst(trigger);
                }
            }
        }

        private static bool IsMatch(MatchTriggerType matchTriggerType)
        {
            return matchTriggerType == MatchTriggerType.Burst || matchTriggerType == MatchTriggerType.Horizontal
                   || matchTriggerType == MatchTriggerType.Vertical;
        }

        public override MatchTriggerData CanMatchTriggerBurst(PositionIndex index, bool ignoreTime)
        {
            var block = GetBlockData(index);
            if (!IsMatchable(index, block, ignoreTime))
            {
                return NoTrigger(index);
            }
            return CanBlockTriggerBurst(index, new MatchInfo(block, ResolveStep), ignoreTime);
        }

        private static MatchTriggerData NoTrigger(PositionIndex index)
        {
            return new MatchTriggerData(MatchTriggerType.None, new List<PositionIndex> { index }, index, null, ColorType.None);
        }

        /// <summary>
        /// What the block would do in this cell: Horizontal or Vertical for a match that makes a
        /// piece (four in a line, five, or two crossing lines), Burst for a match of three,
        /// NextToMatch beside one block of its colour, else None. A rainbow block tries the colour of
        /// each neighbour and keeps the best.
        /// </summary>
        public override MatchTriggerData CanBlockTriggerBurst(PositionIndex index, MatchInfo matchInfo, bool ignoreTime)
        {
            var colors = new List<ColorType>();
            if (matchInfo.ColorType == ColorType.Rainbow)
            {
                foreach (var direction in MatchingDirections)
                {
                    var neighbour = GetBlockData(index.Row + direction.Row, index.Column + direction.Column);
                    if (neighbour != null && neighbour.IsColor && neighbour.ColorType != ColorType.Rainbow && !colors.Contains(neighbour.ColorType))
                    {
                        colors.Add(neighbour.ColorType);
                    }
                }
            }
            if (colors.Count == 0)
            {
                colors.Add(matchInfo.ColorType);
            }

            MatchTriggerData best = null;
            foreach (var color in colors)
            {
                var horizontal = Run(index, color, HorizontalMatchingDirections, ignoreTime);
                var vertical = Run(index, color, VerticalMatchingDirections, ignoreTime);
                var h = horizontal.Count + 1;
                var v = vertical.Count + 1;
                var matches = new List<PositionIndex> { index };
                if (h >= MinBlocksCountToTriggerMatch)
                {
                    matches.AddRange(horizontal);
                }
                if (v >= MinBlocksCountToTriggerMatch)
                {
                    matches.AddRange(vertical);
                }

                MatchTriggerType type;
                if (h > MinBlocksCountToTriggerMatch || v > MinBlocksCountToTriggerMatch || (h == v && h == MinBlocksCountToTriggerMatch))
                {
                    type = h >= v ? MatchTriggerType.Horizontal : MatchTriggerType.Vertical;
                }
                else if (h == MinBlocksCountToTriggerMatch || v == MinBlocksCountToTriggerMatch)
                {
                    type = MatchTriggerType.Burst;
                }
                else
                {
                    type = h == 2 || v == 2 ? MatchTriggerType.NextToMatch : MatchTriggerType.None;
                }

                var data = new MatchTriggerData(type, matches, index, matchInfo.BlockData, color);
                foreach (var match in matches)
                {
                    data.AddMatchingBlock(match.Equals(index) ? matchInfo.BlockData : GetBlockData(match));
                    data.IncreaseMatchLength();
                }
                if (best == null || Rank(type) > Rank(best.MatchTriggerType)
                    || (Rank(type) == Rank(best.MatchTriggerType) && data.MatchLength > best.MatchLength))
                {
                    best = data;
                }
            }
            return best;
        }

        private static int Rank(MatchTriggerType type)
        {
            switch (type)
            {
                case MatchTriggerType.Horizontal:
                case MatchTriggerType.Vertical:
                    return 3;
                case MatchTriggerType.Burst:
                    return 2;
                case MatchTriggerType.NextToMatch:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The cells next to the index, along the directions, that match the colour.
        /// </summary>
        private List<PositionIndex> Run(PositionIndex index, ColorType color, List<PositionIndex> directions, bool ignoreTime)
        {
            var run = new List<PositionIndex>();
            foreach (var direction in directions)
            {
                var cell = new PositionIndex(index.Row + direction.Row, index.Column + direction.Column);
                while (IsMatchable(cell, GetBlockData(cell), ignoreTime) && GetBlockData(cell).IsSameColor(color))
                {
                    run.Add(cell);
                    cell = new PositionIndex(cell.Row + direction.Row, cell.Column + direction.Column);
                }
            }
            return run;
        }

        /// <summary>
        /// A coloured block that can take part in a match: not boxed, not under glass or a shifter,
        /// not already bursting and, unless time is ignored, not moving.
        /// </summary>
        private bool IsMatchable(PositionIndex index, GameBlockData block, bool ignoreTime)
        {
            return block != null && block.IsColor && !block.HasPower && block.ResolveData == null
                   && GlassBlockData(index) == null && ShifterBlockData(index) == null
                   && (ignoreTime || (block.EffectTime <= 0f && block.Delay <= 0f));
        }

        private MatchInfo NewMatchInfo(GameBlockData block, BurstType burstType, MatchInfo parent = null)
        {
            var matchInfo = new MatchInfo(block, ResolveStep);
            matchInfo.AddBurstType(burstType);
            matchInfo.AddParentBlock(parent);
            return matchInfo;
        }

        private void StartBurst(MatchTriggerData trigger)
        {
            ScoreManager.IncreaseIgnitionCounter();
            var resolveData = new ResolveData(trigger);
            var epicenter = NewMatchInfo(GetBlockData(trigger.StartPosition), BurstType.Burst);
            var neighbours = new List<PositionIndex>();
            foreach (var index in trigger.TriggerMatches)
            {
                var block = GetBlockData(index);
                Hit(block, index.Equals(trigger.StartPosition) ? epicenter : NewMatchInfo(block, BurstType.Burst, epicenter), resolveData);
                foreach (var direction in MatchingDirections)
                {
                    var neighbour = new PositionIndex(index.Row + direction.Row, index.Column + direction.Column);
                    if (!trigger.TriggerMatches.Contains(neighbour) && !neighbours.Contains(neighbour))
                    {
                        neighbours.Add(neighbour);
                    }
                }
            }

            if (trigger.MatchTriggerType != MatchTriggerType.Burst)
            {
                var pieceType = trigger.TriggerMatches.Count > MinBlocksCountToTriggerMatch + 1 ? BlockType.Star
                    : trigger.MatchTriggerType == MatchTriggerType.Horizontal ? BlockType.LineHorizontal : BlockType.LineVertical;
                var piece = new GameBlockData(pieceType, trigger.StartPosition, 0, 0, trigger.ColorType);
                resolveData.SetBlockToCreate(piece, epicenter);
                epicenter.WillCreateBlock = true;
            }

            foreach (var neighbour in neighbours)
            {
                HitNeighbour(neighbour, epicenter, resolveData);
            }
        }

        /// <summary>
        /// The block starts to burst: it scores, charges the power bar and, when it is a free line or
        /// star piece, blasts its lines. It takes the hit when its burst ends.
        /// </summary>
        private void Hit(GameBlockData block, MatchInfo matchInfo, ResolveData resolveData)
        {
            if (block == null || block.ResolveData != null)
            {
                return;
            }
            matchInfo.Score = ScoreManager.AddMatchScore(matchInfo);
            if (ChargePowerBar && block.IsColor)
            {
                matchInfo.PowerBarPoints = 1;
                PowerUpManager.OnPowerBarProgressUpdateCallback(1);
            }
            resolveData.AddMatch(matchInfo);
            block.SetResolveData(resolveData);
            block.SetEffectTime(Timings.BurstDuration);
            Events.Add(new BurstEventData(matchInfo, Timings.BurstDuration));
            if (block.BlockType == BlockType.Ink)
            {
                InkClearedThisMove++;
            }
            else
            {
                NonInkBursts++;
            }

            if (IsLineBurstBlock(block) && !block.HasPower && !block.IsPinned)
            {
                if (block.BlockType != BlockType.LineVertical)
                {
                    Blast(block.Index, HorizontalMatchingDirections, BurstType.Horizontal, matchInfo, resolveData);
                }
                if (block.BlockType != BlockType.LineHorizontal)
                {
                    Blast(block.Index, VerticalMatchingDirections, BurstType.Vertical, matchInfo, resolveData);
                }
            }
        }

        private void Blast(PositionIndex origin, List<PositionIndex> directions, BurstType burstType, MatchInfo parent, ResolveData resolveData)
        {
            parent.AddBurstType(burstType);
            foreach (var direction in directions)
            {
                var cell = new PositionIndex(origin.Row + direction.Row, origin.Column + direction.Column);
                while (InBounds(cell))
                {
                    HitCell(cell, resolveData, burstType, parent);
                    cell = new PositionIndex(cell.Row + direction.Row, cell.Column + direction.Column);
                }
            }
        }

        /// <summary>
        /// A blast, rocket or block remover reaches a cell: a shifter takes the hit for its block,
        /// glass keeps it safe, a box of rockets charges, a rocket flies, and a gem in an empty cell
        /// breaks.
        /// </summary>
        private void HitCell(PositionIndex cell, ResolveData resolveData, BurstType burstType, MatchInfo parent = null)
        {
            if (HitShifter(cell, parent))
            {
                return;
            }
            if (GlassBlockData(cell) != null)
            {
                return;
            }
            var block = GetBlockData(cell);
            if (block == null || block.BlockType == BlockType.Empty)
            {
                var undertileBurst = BurstUndertile(cell);
                if (undertileBurst != null)
                {
                    Events.Add(undertileBurst);
                }
                return;
            }
            switch (block.BlockType)
            {
                case BlockType.Board:
                case BlockType.TrashDumper:
                case BlockType.InkSpreader:
                    return;
                case BlockType.BoxOfRockets:
                    ChargeBoxOfRockets(block, parent);
                    return;
                case BlockType.SingleRocket:
                    FlyRocket(block, parent);
                    return;
            }
            Hit(block, NewMatchInfo(block, burstType, parent), resolveData);
        }

        /// <summary>
        /// A match hits the cells around it: shifters and boxes lose a layer, ink is cleared, rockets
        /// fly and boxes of rockets charge.
        /// </summary>
        private void HitNeighbour(PositionIndex cell, MatchInfo parent, ResolveData resolveData)
        {
            if (HitShifter(cell, parent))
            {
                return;
            }
            var block = GetBlockData(cell);
            if (block == null || !IsIdle(block) || GlassBlockData(cell) != null)
            {
                return;
            }
            if (block.BlockType == BlockType.BoxOfRockets)
            {
                ChargeBoxOfRockets(block, parent);
            }
            else if (block.BlockType == BlockType.SingleRocket)
            {
                FlyRocket(block, parent);
            }
            else if (block.HasPower)
            {
                var matchInfo = NewMatchInfo(block, BurstType.Adjecant, parent);
                Events.Add(new BurstEventData(matchInfo, Timings.BurstDuration));
                RemoveBlock(cell);
                block.SetEffectTime(Timings.BurstDuration);
            }
            else if (block.BlockType == BlockType.Ink)
            {
                Hit(block, NewMatchInfo(block, BurstType.Adjecant, parent), resolveData);
            }
        }

        private bool HitShifter(PositionIndex cell, MatchInfo parent)
        {
            var shifter = ShifterBlockData(cell);
            if (shifter == null)
            {
                return false;
            }
            var matchInfo = NewMatchInfo(shifter, BurstType.Adjecant, parent);
            Events.Add(new BurstEventData(matchInfo, Timings.BurstDuration));
            if (RemoveShifterBlock(cell))
            {
                Pending.Add(cell);
            }
            return true;
        }

        private void ChargeBoxOfRockets(GameBlockData box, MatchInfo parent)
        {
            if (!PowerUpBoxOfRockets(box.Index.Row, box.Index.Column))
            {
                return;
            }
            Events.Add(new BurstEventData(NewMatchInfo(box, BurstType.Adjecant, parent), Timings.BoxOfRocketsActivationDuration));
            if (box.Power == 0)
            {
                LaunchRockets(box, 3);
            }
        }

        private void FlyRocket(GameBlockData rocket, MatchInfo parent)
        {
            if (!IsIdle(rocket))
            {
                return;
            }
            RemoveBlock(rocket.Index, true);
            LaunchRockets(rocket, 1);
        }

        /// <summary>
        /// Rockets fly to blocks that count for a goal (boxes, ink, gems), else to coloured blocks.
        /// </summary>
        private void LaunchRockets(GameBlockData source, int count)
        {
            var goalTargets = new List<GameBlockData>();
            var otherTargets = new List<GameBlockData>();
            for (var row = 0; row < LevelData.Rows; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    var block = GetBlockData(row, column);
                    if (block == null || block == source || !IsIdle(block) || GlassBlockData(row, column) != null)
                    {
                        continue;
                    }
                    if (block.HasPower && block.BlockType != BlockType.BoxOfRockets || block.BlockType == BlockType.Ink
                        || UndertileData(row, column) != null || ShifterBlockData(row, column) != null)
                    {
                        goalTargets.Add(block);
                    }
                    else if (block.IsColor)
                    {
                        otherTargets.Add(block);
                    }
                }
            }
            goalTargets.Shuffle();
            otherTargets.Shuffle();
            goalTargets.AddRange(otherTargets);

            var resolveData = new ResolveData(NoTrigger(source.Index));
            var targets = new List<MatchInfo>();
            for (var i = 0; i < count && i < goalTargets.Count; i++)
            {
                var matchInfo = NewMatchInfo(goalTargets[i], BurstType.Burst);
                matchInfo.SetFlyOutType(FlyOutType.FlyToGoals);
                targets.Add(matchInfo);
            }
            Events.Add(new RocketFlyOutEventData(source.Index, targets, Timings.RocketFlyDuration));
            foreach (var target in targets)
            {
                HitCell(target.Index, resolveData, BurstType.Burst);
            }
        }

        /// <summary>
        /// A block's effect has ended: a bursting block takes its hit, and any other block is checked
        /// for matches where it stands.
        /// </summary>
        private void OnEffectEnd(GameBlockData block)
        {
            var index = block.Index;
            if (GetBlockData(index) != block)
            {
                return;
            }
            var resolveData = block.ResolveData;
            if (resolveData == null)
            {
                Pending.Add(index);
                return;
            }
            block.RemoveResolveData();
            if (!RemoveBlock(index))
            {
                Pending.Add(index);
                return;
            }
            if (block.BlockType == BlockType.Constructor)
            {
                GoalManager.CollectConstructor();
            }
            var undertileBurst = BurstUndertile(index);
            if (undertileBurst != null)
            {
                Events.Add(undertileBurst);
            }
            var piece = resolveData.BlockToCreate;
            if (piece != null && piece.Index.Equals(index) && IsEmptyBlock(index))
            {
                piece.SetEffectTime(Timings.PopDuration);
                AddBlock(piece);
                Events.Add(new CreateEventData(piece, resolveData.Matches.Find(m => m.WillCreateBlock), Timings.PopDuration, resolveData.CreateType));
            }
        }

        /// <summary>
        /// Idle blocks fall to the lowest free cell below them; a button at the bottom falls out.
        /// Pinned blocks, blocks under glass or a shifter, and fixed blocks stay.
        /// </summary>
        private void StartFalls()
        {
            for (var column = 0; column < LevelData.Columns; column++)
            {
                for (var row = 0; row < LevelData.Rows; row++)
                {
                    var block = GetBlockData(row, column);
                    if (!CanFall(block))
                    {
                        continue;
                    }
                    if (block.BlockType == BlockType.Button && (row == 0 || IsBoardCell(row - 1, column)))
                    {
                        if (RemoveBlock(row, column))
                        {
                            Events.Add(new ClearEventData(block, Timings.ClearDuration));
                        }
                        continue;
                    }
                    var destination = row;
                    while (destination > 0 && IsFreeCell(destination - 1, column))
                    {
                        destination--;
                    }
                    if (destination == row)
                    {
                        continue;
                    }
                    var source = block.Index;
                    var duration = MoveDuration(row, destination);
                    MoveBlock(block, new PositionIndex(destination, column));
                    block.SetEffectTime(duration);
                    Events.Add(new MoveEventData(block, source, block.Index, duration));
                }
            }
        }

        private bool CanFall(GameBlockData block)
        {
            if (block == null || !IsIdle(block) || block.IsPinned)
            {
                return false;
            }
            switch (block.BlockType)
            {
                case BlockType.Board:
                case BlockType.Empty:
                case BlockType.TrashDumper:
                case BlockType.InkSpreader:
                case BlockType.BoxOfRockets:
                    return false;
            }
            return GlassBlockData(block.Index) == null && ShifterBlockData(block.Index) == null;
        }

        private bool IsFreeCell(int row, int column)
        {
            return InBounds(row, column) && IsEmptyBlock(row, column) && GlassBlockData(row, column) == null;
        }

        /// <summary>
        /// When no ink was cleared in the move, ink spreads onto one neighbouring block.
        /// </summary>
        private void SpreadInk()
        {
            var inkBlocks = GetInkBlocks();
            if (InkClearedThisMove > 0 || inkBlocks.Count == 0)
            {
                return;
            }
            var candidate = GetInkCandidate(inkBlocks);
            if (candidate == null)
            {
                return;
            }
            var old = candidate.BlockData;
            var ink = new GameBlockData(BlockType.Ink, old.Index, old.Pin, old.Power, old.ColorType);
            ink.SetBlockInkSpread();
            ink.SetEffectTime(Timings.InkSpreadAnimTime);
            SetBlockData(ink, ink.Index);
            if (ink.Power == 0)
            {
                GoalManager.AddInk();
            }
            Events.Add(new InkEventData(candidate, Timings.InkSpreadAnimTime));
        }

        /// <summary>
        /// Each shifter moves over to another block it can stand on.
        /// </summary>
        private void MoveShifters()
        {
            foreach (var shifter in new List<GameBlockData>(Shifters))
            {
                var source = shifter.Index;
                if (GetBlockData(source) == null)
                {
                    continue;
                }
                var candidates = GetShifterPlacableBlocks();
                if (candidates.Count == 0)
                {
                    return;
                }
                var destination = candidates[GamePlayRandom.Next(candidates.Count - 1)].Index;
                MoveShifter(source, destination, Timings.ShiftDuration);
                Events.Add(new ShiftEventData(source, destination, Timings.ShiftDuration));
            }
        }

        /// <summary>
        /// Drops trash into the lowest free cells, falling from the top or from a dumper above:
        /// restrictive trash takes colours that make no match, random trash any colours, epic trash
        /// the colour of the block below and super epic trash colours that complete lines.
        /// </summary>
        private void AddTrash(TrashReactivityMode trashReactivityMode, int trashCount)
        {
            var positions = GetSequentialEmptyBlocks(trashCount);
            if (positions.Count == 0)
            {
                return;
            }
            List<GameBlockData> trash;
            switch (trashReactivityMode)
            {
                case TrashReactivityMode.Epic:
                    trash = AddEpicBlocks(positions);
                    break;
                case TrashReactivityMode.SuperEpic:
                    trash = AddSuperEpicBlocks(positions);
                    break;
                default:
                    trash = new List<GameBlockData>();
                    break;
            }
            var minRow = CalculateMinRow(positions);
            foreach (var index in positions)
            {
                if (!IsEmptyBlock(index))
                {
                    continue;
                }
                var color = trashReactivityMode == TrashReactivityMode.Restrictive ? RestrictiveColor(index) : BucketManager.NextRandomColorType();
                var block = new GameBlockData(BlockType.Color, index, 0, 0, color);
                SetTrashRow(block, index, minRow);
                AddBlock(block);
                trash.Add(block);
            }
            foreach (var block in trash)
            {
                var duration = MoveDuration(block.CreatedAtRow, block.Index.Row);
                block.SetEffectTime(duration);
                var createType = TrashManager.GetTrashDumpsterAbove(block.Index) != null ? CreateType.TrashDumper : CreateType.Trash;
                Events.Add(new CreateEventData(block, null, duration, createType));
            }
            AddedTrashCount += trash.Count;
        }

        private ColorType RestrictiveColor(PositionIndex index)
        {
            var colors = new List<ColorType>();
            for (var i = 0; i < LevelData.Colors; i++)
            {
                colors.Add((ColorType)(i + 1));
            }
            colors.Shuffle();
            foreach (var color in colors)
            {
                var block = new GameBlockData(BlockType.Color, index, 0, 0, color);
                if (Rank(CanBlockTriggerBurst(index, new MatchInfo(block, ResolveStep), true).MatchTriggerType) < Rank(MatchTriggerType.Burst))
                {
                    return color;
                }
            }
            return colors[0];
        }

        /// <summary>
        /// The full power bar turns a block where it will burst into a rainbow star.
        /// </summary>
        private void SpawnPowerBarRainbow()
        {
            var index = PowerUpManager.OverriddenRainbowPowerPosition;
            PowerUpManager.OverriddenRainbowPowerPosition = null;
            if (index == null)
            {
                var candidates = GetRainbowBlockDataPositionCandidates();
                if (candidates.Count == 0)
                {
                    return;
                }
                index = candidates[0];
            }
            var old = GetBlockData(index);
            var rainbow = new GameBlockData(BlockType.Star, index, old == null ? 0 : old.Pin, 0, ColorType.Rainbow);
            if (IsEmptyBlock(index))
            {
                AddBlock(rainbow);
            }
            else
            {
                ReplaceBlock(rainbow, true);
            }
            rainbow.SetEffectTime(Timings.PopDuration);
            Events.Add(new CreateEventData(rainbow, null, Timings.PopDuration, CreateType.PowerBar));
            PowerUpManager.OnRainbowSpawn();
        }

        /// <summary>
        /// Where to hint the bucket piece: by colour grading for the grading hint types, else the
        /// free cell where it makes the best match, lowest first. Null when it fits nowhere.
        /// </summary>
        public PositionIndex GetSuggestedPosition(BucketData bucketData, bool ignoreTime, HintType hintType)
        {
            var reject = new RejectEventData();
            if (hintType != HintType.Default)
            {
                if (HintGrading == null)
                {
                    HintGrading = new ColorGradingManager(LevelData, this, Universe.ColorGrades);
                }
                var graded = HintGrading.GetHintColorPosition(bucketData.PrimaryBlockData.ColorType, hintType);
                if (graded != null && CanPlaceBucketBlock(bucketData, graded, reject, PowerUpType.None).IsPlacable)
                {
                    return graded;
                }
            }

            PositionIndex best = null;
            var bestRank = -1;
            for (var row = 0; row < LevelData.Rows; row++)
            {
                for (var column = 0; column < LevelData.Columns; column++)
                {
                    var index = new PositionIndex(row, column);
                    var supported = row == 0 || !IsEmptyBlock(row - 1, column);
                    if (!supported || !CanPlaceBucketBlock(bucketData, index, reject, PowerUpType.None).IsPlacable)
                    {
                        continue;
                    }
                    var rank = Rank(CanBlockTriggerBurst(index, new MatchInfo(bucketData.PrimaryBlockData, 0), ignoreTime).MatchTriggerType);
                    if (rank > bestRank)
                    {
                        best = index;
                        bestRank = rank;
                    }
                }
            }
            return best;
        }
    }
}
