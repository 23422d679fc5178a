/*
 * Turns randomly chosen board cells into special pieces for each booster queued before a level,
 * then hands the changed cells to the board to resolve. Init must run first to bind the board
 * logic, the colour palette and the timing data. AddEnabledGameBooster queues boosters, and
 * ResolveBoosters consumes and then clears that queue. For each booster, the board supplies
 * candidate positions and a helper writes new blocks into the board by add or replace. The helper
 * also collects create events and records each changed cell in a shared set, which ResolveBoard
 * later receives as the cells to match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.ColorSwitch.GameLogic.Level.Data;
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.Logic;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    ///     This class is used internally by CoreBoardLogic.
    ///     PLEASE DO NOT USE ALL THE PUBLIC VARIABLES IN THIS CLASS!
    /// </summary>
    public class GameBoardBoosterManager
    {
        /// <summary>
        /// When set, the next rainbow booster goes to this cell instead of a random candidate. It
        /// is reset to null after one use, so later rainbow boosters fall back to random choice.
        /// </summary>
        public PositionIndex OverrideRainbowBoosterPosition;
        /// <summary>
        /// Passed unchanged to every candidate query. Nothing in this class assigns it, so it stays
        /// null unless it is set from outside.
        /// </summary>
        public List<PositionIndex> PresetAvoidablePositions;

        /// <summary>
        /// Boosters queued for the next ResolveBoosters call, kept in the order they were added.
        /// Duplicates are kept, so a booster queued twice is applied twice.
        /// </summary>
        private List<BoosterType> EnabledGameBoosters = new List<BoosterType>();

        private CSUniverseData UniverseData;

        private CoreBoardLogic CoreBoardLogic;
        /// <summary>
        /// Palette used when a chosen block has ColorType.None. It is indexed by a random value
        /// bounded by LevelData.Colors, so it must hold at least that many entries.
        /// </summary>
        private ColorType[] ColorTypes;

        public string Tag => GetType().Name;

        public bool HasEnabledGameBoosters => EnabledGameBoosters != null && EnabledGameBoosters.Count > 0;

        public GameBoardBoosterManager()
        {
        }

        /// <summary>
        /// Replaces the booster queue, so any booster added before Init is dropped. When no
        /// universe data is given, the shared instance from Manager&lt;Main&gt; is read, and that
        /// instance must already exist.
        /// </summary>
        public void Init(CoreBoardLogic coreBoardLogic, ColorType[] colorTypes, CSUniverseData universeData = null)
        {
            CoreBoardLogic = coreBoardLogic;
            EnabledGameBoosters = new List<BoosterType>();
            ColorTypes = colorTypes;
            if (universeData == null)
            {
                UniverseData = Manager<Main>.Instance.Universe;
            }
            else
            {
                UniverseData = universeData;
            }
        }

        public void AddEnabledGameBooster(BoosterType gameBooster)
        {
            EnabledGameBoosters.Add(gameBooster);
        }

        /// <summary>
        /// Returns null when nothing is queued, so callers must handle null. Otherwise the returned
        /// events hold the creation of every booster piece, followed by whatever ResolveBoard adds.
        /// </summary>
        public BoardEvents ResolveBoosters()
        {
            if (!HasEnabledGameBoosters)
            {
                return null;
            }

            // tryToAvoidPositions collects each randomly chosen cell. positionsToMatch is a set,
            // so a cell picked by two boosters is resolved only once.
            var tryToAvoidPositions = new List<PositionIndex>();
            var boardEvents = new BoardEvents();
            var positionsToMatch = new HashSet<PositionIndex>();

            for (var i = 0; i < EnabledGameBoosters.Count; i++)
            {
                var gameBooster = EnabledGameBoosters[i];
                switch (gameBooster)
                {
                    case BoosterType.TwoDirectionalRemover:
                        {
                            var colorBlockDataPositionCandidates =
                                CoreBoardLogic.GetColorBlockDataPositionCandidates(gameBooster, 2, PresetAvoidablePositions);
                            // A booster with no candidate cell is skipped without being counted as
                            // used, and the continue moves on to the next queued booster.
                            if (colorBlockDataPositionCandidates.Count == 0) continue;

                            // Usage is counted once per booster, not once per piece, even though
                            // up to two pieces are created.
                            if (GameManager.Instance != null)
                            {
                                GameManager.Instance.AddBoosterDirectionalUsed(1);
                            }

                            // Asks for two pieces. Only one is created when the board offered a
                            // single candidate.
                            var events = UseMultiRemoversBooster(gameBooster, 2,
                                colorBlockDataPositionCandidates, tryToAvoidPositions, positionsToMatch, CoreBoardLogic);
                            for (var j = 0; j < events.Count; j++)
                            {
                                boardEvents.Add(events[j]);
                            }

                            break;
                        }
                    case BoosterType.CrossRemover:
                        {
                            var colorBlockDataPositionCandidates =
                                CoreBoardLogic.GetColorBlockDataPositionCandidates(gameBooster, 2, PresetAvoidablePositions);
                            if (colorBlockDataPositionCandidates.Count == 0) continue;

                            if (GameManager.Instance != null)
                            {
                                // Cross removers are counted through the star counter, which
                                // matches the Star block type they create.
                                GameManager.Instance.AddBoosterStarUsed(1);
                            }

                            var events = UseMultiRemoversBooster(gameBooster, 2,
                                colorBlockDataPositionCandidates, tryToAvoidPositions, positionsToMatch, CoreBoardLogic);
                            for (var j = 0; j < events.Count; j++)
                            {
                                boardEvents.Add(events[j]);
                            }

                            break;
                        }
                    case BoosterType.RainbowBlock:
                        {
                            var colorBlockDataPositionCandidates =
                                CoreBoardLogic.GetRainbowBlockDataPositionCandidates(99, PresetAvoidablePositions);
                            if (colorBlockDataPositionCandidates.Count == 0) continue;

                            if (GameManager.Instance != null)
                            {
                                GameManager.Instance.AddBoosterRainbowUsed(1);
                            }

                            var events = UseRainbowBallBooster(colorBlockDataPositionCandidates, tryToAvoidPositions,
                                positionsToMatch, CoreBoardLogic);
                            for (var j = 0; j < events.Count; j++)
                            {
                                boardEvents.Add(events[j]);
                            }

                            break;
                        }
                    default:
                        // An unknown booster aborts the whole call. By then, earlier boosters have
                        // already changed the board and the counters, and the queue is left
                        // uncleared.
                        throw new Exception("Booster not supported");
                }
            }

            // Adds the booster pop animation time to the events before ResolveBoard adds its own,
            // so the created pieces appear before matches play out.
            boardEvents.AddBoardResolveTime(UniverseData.BlockTimingConfigs.BoosterPopAnimTime);
            // Matching starts from the booster cells, with restrictive trash reactivity. The fifth
            // argument is the inverse of LevelData.LimitTrash, and the remaining flags and values
            // are passed as given.
            CoreBoardLogic.ResolveBoard(boardEvents, positionsToMatch, TrashReactivityMode.Restrictive,
                !CoreBoardLogic.LevelData.LimitTrash, false, PowerUpType.None, 0, true);
            // Because the queue is cleared only after a full run, each queued booster fires once.
            // A second call returns null until new boosters are added.
            EnabledGameBoosters.Clear();
            return boardEvents;
        }

        /// <summary>
        /// Places one rainbow Star piece and returns a single BoosterPop create event. The piece
        /// keeps the pin value of any block already in the cell, or 0 when the cell is empty.
        /// </summary>
        private List<CreateEventData> UseRainbowBallBooster(List<PositionIndex> positionCandidates,
            List<PositionIndex> tryToAvoidPositions, HashSet<PositionIndex> positionsToMatch, CoreBoardLogic boardLogic)
        {
            var createEventDatas = new List<CreateEventData>();

            if (positionCandidates.Count == 0)
            {
                return createEventDatas;
            }

            PositionIndex colorBlockData;
            // The override is used as is, without checking that it is among the candidates, and it
            // is not added to tryToAvoidPositions.
            if (OverrideRainbowBoosterPosition != null)
            {
                colorBlockData = OverrideRainbowBoosterPosition;
                OverrideRainbowBoosterPosition = null;
            }
            else
            {
                var positionCandidate = positionCandidates[GamePlayRandom.Next(positionCandidates.Count - 1)];
                tryToAvoidPositions.Add(positionCandidate);
                colorBlockData = positionCandidate;
            }

            var blockData = boardLogic.GetBlockData(colorBlockData);
            GameBlockData rainboundData = new GameBlockData(BlockType.Star, colorBlockData, blockData == null ? 0 : blockData.Pin, 0, ColorType.Rainbow);
            // Empty cells need AddBlock and occupied ones need ReplaceBlock, so the branch follows
            // the cell's current state.
            if (CoreBoardLogic.IsEmptyBlock(rainboundData.Index))
            {
                CoreBoardLogic.AddBlock(rainboundData);
            }
            else
            {
                CoreBoardLogic.ReplaceBlock(rainboundData, true);
            }
            createEventDatas.Add(new CreateEventData(rainboundData, null, 0, CreateType.BoosterPop));
            positionsToMatch.Add(rainboundData.Index);

            return createEventDatas;
        }

        /// <summary>
        /// Turns up to numOfItems distinct candidates into line or star pieces that keep the colour
        /// and pin of the block they replace. For example, with numOfItems 2 and three candidates,
        /// two pieces are made. With one candidate, numOfItems drops to 1 and one piece is made.
        /// </summary>
        private List<CreateEventData> UseMultiRemoversBooster(BoosterType boosterType, int numOfItems,
            List<PositionIndex> colorBlockDatas, List<PositionIndex> tryToAvoidPositions,
            HashSet<PositionIndex> positionsToMatch, CoreBoardLogic boardLogic)
        {
            var createEventDatas = new List<CreateEventData>();
            numOfItems = Math.Min(numOfItems, colorBlockDatas.Count);
            if (numOfItems == 0)
            {
                return createEventDatas;
            }

            for (var i = 0; i < numOfItems; i++)
            {
                if (colorBlockDatas.Count < i)
                {
                    continue;
                }

                // Pick random block
                var candidate = colorBlockDatas[GamePlayRandom.Next(colorBlockDatas.Count - 1)];
                tryToAvoidPositions.Add(candidate);
                var blockData = boardLogic.GetBlockData(candidate) ?? new GameBlockData(BlockType.Empty, candidate, 0, 0, ColorType.None);
                // A colourless block takes a random colour from the first LevelData.Colors entries
                // of the palette.
                var colorType = blockData.ColorType;
                if (colorType == ColorType.None)
                {
                    colorType = ColorTypes[GamePlayRandom.Next(CoreBoardLogic.LevelData.Colors)];
                }

                // Removing the pick from the caller's list keeps the pieces on different cells.
                // Note that this changes the list that was passed in.
                colorBlockDatas.Remove(candidate);

                GameBlockData newBlock = null;
                switch (boosterType)
                {
                    // With i equal to 0 the piece is horizontal and with i equal to 1 it is
                    // vertical, so a two-piece run always yields one of each. Indices from 2
                    // upward pick a direction at random.
                    case BoosterType.TwoDirectionalRemover:
                        // This is not a mistake, first ball is rotated 90 degrees
                        if (i == 0)
                        {
                            newBlock = new GameBlockData(BlockType.LineHorizontal, candidate, blockData.Pin, 0, colorType);
                        }
                        else if (i == 1)
                        {
                            newBlock = new GameBlockData(BlockType.LineVertical, candidate, blockData.Pin, 0, colorType);
                        }
                        else if (GamePlayRandom.NextBool())
                        {
                            newBlock = new GameBlockData(BlockType.LineHorizontal, candidate, blockData.Pin, 0, colorType);
                        }
                        else
                        {
                            newBlock = new GameBlockData(BlockType.LineVertical, candidate, blockData.Pin, 0, colorType);
                        }
                        break;
                    case BoosterType.CrossRemover:
                        newBlock = new GameBlockData(BlockType.Star, candidate, blockData.Pin, 0, colorType);
                        break;
                }
                Assert.IsTrue(newBlock != null, "GameBlockData should not be null!");
                // The cell is recorded before the board changes. This set is what ResolveBoard
                // later matches from.
                positionsToMatch.Add(newBlock.Index);

                if (CoreBoardLogic.IsEmptyBlock(candidate))
                {
                    CoreBoardLogic.AddBlock(newBlock);
                }
                else
                {   
                    CoreBoardLogic.ReplaceBlock(newBlock, true);
                }

                createEventDatas.Add(new CreateEventData(newBlock, null, 0, CreateType.BoosterPop));
            }
            return createEventDatas;
        }

        /// <summary>
        /// Prefers blocks that are not on the avoid list and whose burst check reports NextToMatch.
        /// With a null board the burst check is skipped, and only the avoid list filters. When
        /// nothing passes, it falls back to the whole list, which must then be non-empty.
        /// </summary>
        private GameBlockData GetRandomPositionIndex(List<GameBlockData> colorBlockDatas,
            List<PositionIndex> tryToAvoidPositions, CoreBoardLogic boardLogic)
        {
            var filteredList = new List<GameBlockData>();
            for (var i = 0; i < colorBlockDatas.Count; i++)
            {
                var colorBlockData = colorBlockDatas[i];
                if (tryToAvoidPositions.Contains(colorBlockData.Index))
                {
                    continue;
                }

                if (boardLogic != null)
                {
                    var matchInfo = new MatchInfo(colorBlockData, 0);
                    var matchTriggerData = boardLogic.CanBlockTriggerBurst(colorBlockData.Index, matchInfo, true);
                    if (matchTriggerData.MatchTriggerType != MatchTriggerType.NextToMatch)
                    {
                        continue;
                    }
                }

                filteredList.Add(colorBlockData);
            }

            if (filteredList.Count > 0)
            {
                return filteredList[GamePlayRandom.Next(filteredList.Count - 1)];
            }

            return colorBlockDatas[GamePlayRandom.Next(colorBlockDatas.Count - 1)];
        }

        /// <summary>
        /// Keeps only plain coloured blocks. It drops non-colour blocks, line and star pieces,
        /// blocks with a power, pinned blocks, and Special or Rainbow colours. An empty input
        /// returns an empty list.
        /// </summary>
        private List<GameBlockData> FilterColorBlocks(List<GameBlockData> colorBlocksData)
        {
            var filteredList = new List<GameBlockData>();
            for (var j = 0; j < colorBlocksData.Count; j++)
            {
                var blockData = colorBlocksData[j];
                if (!blockData.IsColor)
                {
                    continue;
                }

                if (blockData.BlockType == BlockType.LineVertical)
                {
                    continue;
                }

                if (blockData.BlockType == BlockType.LineHorizontal)
                {
                    continue;
                }

                if (blockData.BlockType == BlockType.Star)
                {
                    continue;
                }

                if (blockData.HasPower)
                {
                    continue;
                }

                if (blockData.IsPinned)
                {
                    continue;
                }

                if (blockData.ColorType == ColorType.Special)
                {
                    continue;
                }

                if (blockData.ColorType == ColorType.Rainbow)
                {
                    continue;
                }

                filteredList.Add(blockData);
            }
            return filteredList;
        }

    }
}
