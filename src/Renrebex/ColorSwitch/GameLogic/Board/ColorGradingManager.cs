/**
	High level functionality of Color Grading.

	Finding hints, checking best color position, checking the best color position etc...
	
*/

using System;
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.GameLevel;
using Renrebex.ColorSwitch.Model;
using Renrebex.ColorSwitch.Utils;
using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Board {

    /// <summary>
    /// Ranks the level's colors by how well placing each one would score on the current board. It
    /// answers color picks, hint positions and bomb or swirl targets from that ranking. Each public
    /// query that depends on the ranking rebuilds it from the live board first.
    /// </summary>
    public class ColorGradingManager {

        
        private const string Tag = "ColorGrading";


        /// <summary>
        /// Raised with the rich-text grading string each time GetGradingString runs, which includes
        /// every regrade.
        /// </summary>
        public Action<string> OnGradeChange;


        /// <summary>
        /// Order is left, right, up, down. x is the column and y is the row, so up moves to the
        /// next row index.
        /// </summary>
        private Vector2[] Directions = new [] { Vector2.left, Vector2.right, Vector2.up, Vector2.down };


        private ColorGrades ColorGrades;
        private ColorType[] ColorTypes;

        /// <summary>
        /// One evaluation per level color. After CalculateGradeList it is sorted by BestGrade,
        /// highest first, so index 0 is the best-scoring color.
        /// </summary>
        private List<ColorEvaluation> GradeList;

        private CSLevelData LevelData;

        /// <summary>
        /// Shared flag for the cell currently being scored. SetGrades resets it, and Group and
        /// FindStartingMatches set it once a run of three is seen.
        /// </summary>
        private bool MatchFound = false;
        
        private AbstractBoardLogic BoardLogic;

        /// <summary>
        /// Button blocks on the board, refreshed by FindButtons only while the level has a Buttons
        /// goal.
        /// </summary>
        private List<GameBlockData> Buttons;

        /// <summary>
        /// Line and star blocks reached by one Group flood. CheckLineBreakers fills these lists,
        /// and SolveLineBreakers scores and empties them before the next cell.
        /// </summary>
        private List<GameBlockData> HorizontalLineBreakers = new List<GameBlockData>(10);
        private List<GameBlockData> VerticalLineBreakers = new List<GameBlockData>(10);
        private List<GameBlockData> Stars = new List<GameBlockData>(10);



        public ColorGradingManager(CSLevelData levelData, AbstractBoardLogic boardLogic, ColorGrades colorGrades = null) {
            BoardLogic = boardLogic;
            LevelData = levelData;

            // The first LevelData.Colors values of the ColorType enum, in the order GetValues
            // returns them, become the level's colors.
            ColorTypes = UtilsEnum.GetValues<ColorType>();

            GradeList = new List<ColorEvaluation>(LevelData.Colors);

            Buttons = new List<GameBlockData>(20);

            // Without an explicit asset, the grading settings come from the global Main manager's
            // universe.
            ColorGrades = colorGrades ?? Manager<Main>.Instance.Universe.ColorGrades;

            for (int i = 0; i < LevelData.Colors; i++) {
                GradeList.Add(new ColorEvaluation(ColorTypes[i], LevelData.Rows, LevelData.Columns));
            }
        }


        /// <summary>
        /// Each property fetches the grid from the board logic on every access. Grids are indexed
        /// [row][column].
        /// </summary>
        private GameBlockData[][] BlockData { get { return BoardLogic.GetAllBlocksData; } }
        private GameBlockData[][] UndertileData { get { return BoardLogic.UndertilesData; } }
        private GameBlockData[][] ShifterData { get { return BoardLogic.ShifterData; } }
        private GameBlockData[][] GlassData { get { return BoardLogic.GlassData; } }



        /// <summary>
        /// Regrades the board, then draws a color from the tier's chance table. Good tiers favour
        /// the top of the ranking and bad tiers favour the bottom.
        /// </summary>
        public ColorType GetGradeColorType(Grading grading, ColorType prohibitedColor = ColorType.None) {
            GradeBoard();

            switch (grading) {
                case Grading.Best:  return GetGoodColor(ColorGrades.Best, prohibitedColor);
                case Grading.Better: return GetGoodColor(ColorGrades.Better, prohibitedColor);
                case Grading.Good:  return GetGoodColor(ColorGrades.Good, prohibitedColor);
                case Grading.Bad:   return GetBadColor(ColorGrades.Bad, prohibitedColor);
                case Grading.Worse:  return GetBadColor(ColorGrades.Worse, prohibitedColor);
                case Grading.Worst: return GetBadColor(ColorGrades.TheWorst, prohibitedColor);
                default:            return ColorType.None;
            }
        }
        
        /// <summary>
        /// Weighted pick over the highest-ranked colors. The prohibited color's weight is left out
        /// of the total and skipped in the draw. Example: Chance {60, 30, 10}, four colors,
        /// GradeList[1] prohibited gives max 70; a draw of 65 passes i=0 (running sum 60), skips
        /// i=1, and reaches 70 at i=2, returning GradeList[2].
        /// </summary>
        private ColorType GetGoodColor(GradingChance chance, ColorType prohibitedColor = ColorType.None) {
            float max = 0;

            int i;
            // Only as many weights as there are ranked colors are counted; extra chance entries
            // are ignored.
            for (i = 0; i < chance.Chance.Length; i++) {
                if (GradeList.Count <= i) {
                    break;
                }
                
                if (GradeList[i].Color != prohibitedColor) {
                    max += chance.Chance[i];
                }
            }

            float rnd = GamePlayRandom.NextFloat(max);

            float val = 0;
            for (i = 0; i < chance.Chance.Length; i++) {
                if (GradeList.Count <= i) {
                    break;
                }

                if (GradeList[i].Color == prohibitedColor) {
                    continue;
                }
                
                val += chance.Chance[i];

                if (rnd < val) {
                    return GradeList[i].Color;
                }
            }

            // Reached when the draw never falls below the running sum. Returns the entry at the
            // last index both arrays cover.
            return GradeList[Mathf.Min(GradeList.Count - 1, chance.Chance.Length - 1)].Color;
        }
        
        /// <summary>
        /// Mirror of GetGoodColor. Step i pairs the i-th lowest-ranked color with the i-th chance
        /// entry counted from the end. Example: Chance {10, 30, 60} and four colors pairs
        /// GradeList[3] with 60, GradeList[2] with 30, and GradeList[1] with 10.
        /// </summary>
        private ColorType GetBadColor(GradingChance chance, ColorType prohibitedColor = ColorType.None) {
            float max = 0;

            int lastColor = GradeList.Count - 1;
            int lastChance = chance.Chance.Length - 1;

            int i;
            for (i = 0; i < chance.Chance.Length; i++) {
                if (GradeList.Count <= i) {
                    break;
                }
                if (GradeList[lastColor - i].Color != prohibitedColor) {
                    max += chance.Chance[lastChance - i];
                }
            }

            float rnd = GamePlayRandom.NextFloat(max);

            float val = 0;
            for (i = 0; i < chance.Chance.Length; i++) {
                if (GradeList.Count <= i) {
                    break;
                }

                if (GradeList[lastColor - i].Color == prohibitedColor) {
                    continue;
                }

                val += chance.Chance[lastChance - i];

                if (rnd < val) {
                    return GradeList[lastColor - i].Color;
                }
            }

            // With the four-color, three-weight example this falls back to GradeList[1], the
            // highest color the table reaches.
            return GradeList[Mathf.Max(0, GradeList.Count - chance.Chance.Length)].Color;
        }


        /// <summary>
        /// Chooses among the color's ranked candidate positions: the first for Best, the middle for
        /// Normal, the last for Worst. Other hint types keep index 0.
        /// </summary>
        public PositionIndex GetHintColorPosition(ColorType color, HintType hintType) {
            GradeBoard();

            for (int i = 0; i < GradeList.Count; i++) {
                if (GradeList[i].Color == color) {
                    int candidate = 0;
                    switch (hintType) {
                        case HintType.ColorGradingBest:     candidate = 0;
                                                            break;
                        // The index is truncated, so seven candidates give (int)3.5 = 3.
                        case HintType.ColorGradingNormal:   candidate = (int)(GradeList[i].CandidatesCount * 0.5f);
                                                            break;
                        case HintType.ColorGradingWorst:    candidate = GradeList[i].CandidatesCount - 1;
                                                            break;
                    }
                    return GradeList[i].GetCandidate(candidate);
                }
            }

            // A color absent from the ranking falls back to the top candidate of the best-ranked
            // color.
            return GradeList[0].GetCandidate(0);
        }


        /// <summary>
        /// Returns every candidate of the color in ranked order. The list is empty when the color
        /// is not among the level's colors.
        /// </summary>
        public List<PositionIndex> GetHintColorPositions(ColorType color) {
            GradeBoard();

            List<PositionIndex> positions = new List<PositionIndex>();

            for (int i = 0; i < GradeList.Count; i++) {
                if (GradeList[i].Color == color) {
                    for (int j = 0; j < GradeList[i].CandidatesCount; j++) {
                        positions.Add(GradeList[i].GetCandidate(j));
                    }
                }
            }

            return positions;
        }


        /// <summary>
        /// Candidate selection by ability and deviation is left to the color's evaluation. An
        /// unknown color falls back to the best color's top candidate.
        /// </summary>
        public PositionIndex GetPlayerColorPosition(ColorType color, float ability, float deviation) {
            GradeBoard();

            for (int i = 0; i < GradeList.Count; i++) {
                if (GradeList[i].Color == color) {
                    return GradeList[i].GetCandidate(ability, deviation);
                }
            }

            return GradeList[0].GetCandidate(0);
        }

        /// <summary>
        /// Does not regrade. Counts the blocks of each of the first LevelData.Colors color values
        /// and returns the first cell holding the most common one. Cells are scanned column by
        /// column from row 0.
        /// </summary>
        public PositionIndex GetSwirlPosition() {
            ColorType color         = ColorType.Blue;
            int blockCount          = 0;
            // Colors are taken by casting the loop index to ColorType.
            for (int j = 0; j < LevelData.Colors; j++) {
                ColorType cType         = (ColorType) j;
                int count               = 0;
                for (int i = 0; i < LevelData.Columns; i++) {
                    for (int k = 0; k < LevelData.Rows; k++) {
                        if (BlockData[k][i]!= null && BlockData[k][i].ColorType == cType) {
                            count++;
                        }
                    }
                }
                // The strict comparison keeps the earlier color on a tie. Blue stays selected when
                // no block matches any counted color.
                if (count > blockCount) {
                    blockCount          = count;
                    color               = cType;
                }
            }
            for (int i = 0; i < LevelData.Columns; i++) {
                for (int k = 0; k < LevelData.Rows; k++) {
                    if (BlockData[k][i]!=null && BlockData[k][i].ColorType == color) {
                        return new PositionIndex(k, i);
                    }
                }
            }
            return new PositionIndex(0, 0);
        }

        /// <summary>
        /// Scores every cell by summing BlockValue over the (2 * radius + 1) square around it,
        /// clipped to the board. Radius 1 sums a 3x3 area. Returns the best centre as (row,
        /// column).
        /// </summary>
        public PositionIndex GetBombPosition(int bombRadius = 1) {
            int gemsCount = 0;
            PositionIndex pos = new PositionIndex(0, 0);
            for (int i = 0; i < LevelData.Columns; i++) {
                for (int j = 0; j < LevelData.Rows; j++) {

                    int gems = 0;
                    // k walks columns and l walks rows. Cells outside the board are skipped rather
                    // than wrapped.
                    for (int k = i - bombRadius; k <= i + bombRadius; k++) {
                        for (int l = j - bombRadius; l <= j + bombRadius; l++) {
                            if (k >= 0 && k < LevelData.Columns && l >= 0 && l < LevelData.Rows) {
                                gems += BlockValue(l, k);
                            }
                        }
                    }

                    // Strictly greater, so the first maximum in column-major order wins. (0, 0) is
                    // returned when no area sums above zero.
                    if (gems > gemsCount) {
                        gemsCount = gems;
                        pos = new PositionIndex(j, i);
                    }
                }
            }
            return pos;
        }
        
        /// <summary>
        /// Picks a random candidate index for the color. If the color is missing, the same index is
        /// used on the best-ranked color.
        /// </summary>
        public PositionIndex GetRandomGoodColorPosition(ColorType color, int n = 1) {
            GradeBoard();

            int rnd = GamePlayRandom.Next(0, n - 1);
            for (int i = 0; i < GradeList.Count; i++) {
                if (GradeList[i].Color == color) {
                    return GradeList[i].GetCandidate(rnd);
                }
            }

            return GradeList[0].GetCandidate(rnd);
        }



        /// <summary>
        /// Order matters: button positions must be current before grades are computed, because
        /// Group's button bonus reads them.
        /// </summary>
        private void GradeBoard() {
            FindButtons();
            CalculateGradeList();
            PrintColorGrading();
        }
        
        private void FindButtons() {
            // Without a Buttons goal the list is never filled, so IsUnderButton stays false.
            if (!LevelData.HasGoal(GoalType.Buttons)) {
                return;
            }
            Buttons.Clear();
            for (int i = 0; i < LevelData.Rows; i++) {
                for (int j = 0; j < LevelData.Columns; j++) {
                    if (BlockData[i][j] != null && BlockData[i][j].BlockType == BlockType.Button) {
                        Buttons.Add(BlockData[i][j]);
                    }
                }
            }
        }

        /// <summary>
        /// Each color is cleared, scored cell by cell, and turned into candidates before the list
        /// is re-sorted by BestGrade, highest first.
        /// </summary>
        private void CalculateGradeList() {
            for (int i = 0; i < GradeList.Count; i++) {
                GradeList[i].Clear();
                SetGrades(GradeList[i]);
                GradeList[i].SetCandidates();

                if (ColorGrades.Logging) {
                    GradeList[i].PrintGrades();
                }
            }
            GradeList.Sort((x, y) => y.BestGrade.CompareTo(x.BestGrade));
        }

        /// <summary>
        /// Scores every placeable cell for one color in two passes. First it scores the group the
        /// placed block would join and the line breakers in it, keeping only cells that complete a
        /// run of three. Only if no cell scored above zero does the second pass grade cells by
        /// their matching neighbours instead.
        /// </summary>
        private void SetGrades(ColorEvaluation gradeList) {
            bool matchFound = false;

            #region calc matchfinding
            
            // Grades are stored [row, column], so the loop's i is x (column) and j is y (row).
            for (int i = 0; i < LevelData.Columns; i++) {
                for (int j = 0; j < LevelData.Rows; j++) {
                    Vector2 pos = new Vector2(i, j);

                    if (!IsPlacable(pos, gradeList.Color)) {
                        continue;
                    }

                    MatchFound = false;

                    // The flood from the placed cell accumulates the whole connected group's score
                    // into this cell's grade and collects any line breakers it touches.
                    Group(gradeList.Grades, pos, gradeList.Color, Vector2.zero, true);
                    FindStartingMatches(pos, gradeList.Color);
                    // Line and star blocks reached by the group add the value of the rows or
                    // columns they would clear.
                    gradeList.Grades[j, i] += SolveLineBreakers(gradeList, pos);

                    // A placement that completes no run of three scores nothing in this pass,
                    // however large its group.
                    if (!MatchFound) {
                        gradeList.Grades[j, i] = 0;
                    }

                    if (!matchFound && gradeList.Grades[j, i] > 0) {
                        matchFound = true;
                    }

                    gradeList.ClearGrades(BlockData, true);
                }
            }
            
            #endregion

            // Any scoring match makes the fallback pass unnecessary for this color.
            if (matchFound) {
                return;
            }
            
            #region calc near

            // Fallback scoring: one Block per orthogonal neighbour of this color. With defaults, a
            // cell with two such neighbours gets 2.
            for (int i = 0; i < LevelData.Columns; i++) {
                for (int j = 0; j < LevelData.Rows; j++) {
                    Vector2 pos = new Vector2(i, j);

                    if (!IsPlacable(pos, gradeList.Color)) {
                        continue;
                    }

                    for (int k = 0; k < Directions.Length; k++) {
                        Vector2 nPos = pos + Directions[k];
                        if (!IsOnBoard(nPos)) {
                            continue;
                        }

                        if (BlockData[(int)nPos.y][(int)nPos.x] == null) {
                            continue;
                        }

                        if (BlockData[(int)nPos.y][(int)nPos.x].ColorType == gradeList.Color) {
                            gradeList.Grades[j, i] += ColorGrades.Block;
                        }
                    }
                }
            }
            
            #endregion
        }





        #region match finding

        /// <summary>
        /// A run of three through pos exists if, in some direction d, pos + d matches and either
        /// pos - d or pos + 2d also matches. Checking all four directions covers both centre and
        /// end positions of pos.
        /// </summary>
        private void FindStartingMatches(Vector2 pos, ColorType color) {
            for (int i = 0; i < Directions.Length; i++) {
                if (IsBlockMatchable(pos + Directions[i], color)) {
                    if (IsBlockMatchable(pos - Directions[i], color) || 
                        IsBlockMatchable(pos + Directions[i] + Directions[i], color)) {

                        MatchFound = true;
                        return;
                    }
                }
            }
        }
        
        /// <summary>
        /// A cell can join a match only if it is on the board, holds a non-empty block without
        /// power, glass or shifter, and is the given color or Rainbow.
        /// </summary>
        private bool IsBlockMatchable(Vector2 pos, ColorType color) {
            if (!IsOnBoard(pos)) {
                return false;
            }

            var data = BlockData[(int)pos.y][(int)pos.x];

            if (data == null) {
                return false;
            }

            if (data.BlockType == BlockType.Empty) {
                return false;
            }

            if (data.HasPower) {
                return false;
            }

            if (GlassData[(int)pos.y][(int)pos.x] != null) {
                return false;
            }

            if (ShifterData[(int)pos.y][(int)pos.x] != null) {
                return false;
            }

            if (data.ColorType != color && data.ColorType != ColorType.Rainbow) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recursive flood that scores the group a block of this color would join at pos. The grade
        /// grid doubles as the visited mark: a nonzero entry stops revisits, and -1 marks a scored
        /// goal object. Each call returns its cell's total including the cells beyond it, so the
        /// starting cell ends up with the whole group's score.
        /// </summary>
        private int Group(int[,] grades, Vector2 pos, ColorType color, Vector2 prevDir, bool first = false) {
            int X = (int)pos.x;
            int Y = (int)pos.y;

            GameBlockData data = BlockData[Y][X];

            // The starting cell is scored as the placed block. An empty cell gets Block, and an
            // occupied one gets 2 * Block - its value: a Color block gives 2 - 1 = 1 with
            // defaults, while a star gives 2 - 10 = -8.
            if (first) {
                if (data == null || data.BlockType == BlockType.Empty) {
                    grades[Y, X] += ColorGrades.Block;
                } else {
                    grades[Y, X] += 2 * ColorGrades.Block - ColorGrades.GetValue(data.BlockType);
                }
            } else {
                // Near valued blocks
                if (data != null && grades[Y, X] == 0) {
                    // Goal objects next to the group are scored once and stop the flood. Later
                    // checks override earlier ones, so a Constructor-goal score wins over a box
                    // score on the same cell.
                    int score = 0;

                    if (data.BlockType == BlockType.SingleRocket) {
                        score = ColorGrades.Rocket;
                    }
                    if (data.BlockType == BlockType.BoxOfRockets) {
                        score = ColorGrades.BoxOfRockets;
                    }
                    if (LevelData.HasGoal(GoalType.ClearBoxes) && data.HasPower) {
                        score = ColorGrades.Box * data.Power;
                    }
                    if (LevelData.HasGoal(GoalType.RemoveShifters) && ShifterData[Y][X] != null) {
                        score = ColorGrades.Shifter * ShifterData[Y][X].Power;
                    }
                    if (LevelData.HasGoal(GoalType.CleanInk) && data.BlockType == BlockType.Ink) {
                        score = ColorGrades.Ink;
                    }
                    if (LevelData.HasGoal(GoalType.CollectConstructors) && data.BlockType == BlockType.Constructor) {
                        score = ColorGrades.Constructor;
                    }

                    if (score != 0) {
                        // -1 marks the cell as counted, so a second path reaching it returns 0 at
                        // the nonzero check below.
                        grades[Y, X] = -1;
                        return score;
                    }
                }

                // If its not valid
                if (!IsBlockMatchable(pos, color)) {
                    // Unmatchable cells end this branch of the flood without adding anything.
                    return 0;
                }

                // if matched from other points
                if (grades[Y, X] != 0) {
                    // Already reached from another path, which prevents double counting and
                    // endless recursion.
                    return 0;
                }

                // Match block
                if (!CheckLineBreakers(data)) {
                    // Line breakers score only Block here; their line value is added later by
                    // SolveLineBreakers.
                    grades[Y, X] += ColorGrades.GetValue(data.BlockType);
                } else {
                    grades[Y, X] += ColorGrades.Block;
                }

                // If throughout this block a match is found
                if (!MatchFound) {
                    // This cell and the one before it in the same direction already match, so if
                    // the next cell also matches, the three form a straight run.
                    Vector2 nextBlockDir = pos + prevDir;

                    if (IsBlockMatchable(nextBlockDir, color)) {
                        MatchFound = true;
                    }

                }


            }


            #region Goals

            // Goal bonuses apply to every cell the flood scores, including the starting cell.
            if (LevelData.HasGoal(GoalType.Buttons)) {
                if (IsUnderButton(pos)) {
                    grades[Y, X] += ColorGrades.UnderButtonValue;
                }
                // Row 0 is the bottom, so this rewards cells within the lowest ButtonBottomLines
                // rows.
                if (pos.y < ColorGrades.ButtonBottomLines) {
                    grades[Y, X] += ColorGrades.ButtonBottomLinesValue;
                }
            }
            // Gem goal: undertiles under the cell add Undertile times their power.
            if (LevelData.HasGoal(GoalType.Gems) && UndertileData[Y][X] != null) {
                grades[Y, X] += ColorGrades.Undertile * UndertileData[Y][X].Power;
            }



            #endregion
            
            if (data != null &&  data.IsPinned) {
                grades[Y, X] += ColorGrades.Pin * data.Pin;
            }
            

            #region Recursion

            // Spreads in every direction except straight back, adding each neighbour's returned
            // total into this cell's grade.
            for (int i = 0; i < Directions.Length; i++) {
                if (prevDir == Directions[i] * -1) {
                    continue;
                }
                if (!IsOnBoard(pos + Directions[i])) {
                    continue;
                }
                grades[Y, X] += Group(grades, pos + Directions[i], color, Directions[i]);
            }

            #endregion

            // Negative totals, such as a star placed with little around it, are floored at 0
            // before they reach the caller.
            if (grades[Y, X] < 0) {
                grades[Y, X] = 0;
            }

            return grades[Y, X];
        }
        
        /// <summary>
        /// Records a line or star block for SolveLineBreakers. Returns true so Group scores it as a
        /// plain Block.
        /// </summary>
        private bool CheckLineBreakers(GameBlockData data) {
            if (data.BlockType == BlockType.LineHorizontal) {
                HorizontalLineBreakers.Add(data);
                return true;
            }
            if (data.BlockType == BlockType.LineVertical) {
                VerticalLineBreakers.Add(data);
                return true;
            }
            if (data.BlockType == BlockType.Star) {
                Stars.Add(data);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scores the lines cleared by the group's breakers, then empties the lists. Each star adds
        /// its row and its column, minus one Block. Example with defaults: a star whose row holds
        /// three other plain Color blocks and whose column holds two more gives 3 + 2 - 1 = 4.
        /// </summary>
        private int SolveLineBreakers(ColorEvaluation gradeList, Vector2 placedBlock) {
            int gradesToAdd = 0;

            for (int i = 0; i < HorizontalLineBreakers.Count; i++) {
                gradesToAdd += ApplyHorizontalValues(gradeList, HorizontalLineBreakers[i], placedBlock);
            }

            for (int i = 0; i < VerticalLineBreakers.Count; i++) {
                gradesToAdd += ApplyVerticalValues(gradeList, VerticalLineBreakers[i], placedBlock);
            }

            for (int i = 0; i < Stars.Count; i++) {
                gradesToAdd += ApplyHorizontalValues(gradeList, Stars[i], placedBlock);
                gradesToAdd += ApplyVerticalValues(gradeList, Stars[i], placedBlock);
                gradesToAdd = gradesToAdd - ColorGrades.Block;
            }

            HorizontalLineBreakers.Clear();
            VerticalLineBreakers.Clear();
            Stars.Clear();

            return gradesToAdd;
        }

        /// <summary>
        /// Sums the breaker's row, skipping its own cell and the cell being placed. The filter
        /// makes other horizontal lines in that row count as Block instead of their own value.
        /// </summary>
        private int ApplyHorizontalValues(ColorEvaluation gradeList, GameBlockData data, Vector2 placedBlock) {
            int gradesToAdd = 0;
            int row = data.Index.Row;
            int col = data.Index.Column;

            for (int i = 0; i < LevelData.Columns; i++) {
                if (i == (int)placedBlock.x && row == (int)placedBlock.y) {
                    continue;
                }

                if (col == i) {
                    continue;
                }
                
                gradesToAdd += BlockValue(row, i, gradeList, BlockType.LineHorizontal);
            }

            return gradesToAdd;
        }
        
        /// <summary>
        /// Column counterpart of ApplyHorizontalValues. It skips the breaker's own row and the
        /// placed cell, and filters vertical lines.
        /// </summary>
        private int ApplyVerticalValues(ColorEvaluation gradeList, GameBlockData data, Vector2 placedBlock) {
            int gradesToAdd = 0;
            int row = data.Index.Row;
            int col = data.Index.Column;

            for (int i = 0; i < LevelData.Rows; i++) {
                if (col == (int)placedBlock.x && i == (int)placedBlock.y) {
                    continue;
                }

                if (row == i) {
                    continue;
                }

                gradesToAdd += BlockValue(i, col, gradeList, BlockType.LineVertical);
            }
            
            return gradesToAdd;
        }

        /// <summary>
        /// Value a single cell adds when it is cleared. Pinned, powered and shifter cells return
        /// their own multiplied score with no undertile added. Other blocks add their type value
        /// plus any undertile: a Color block over an undertile of power 2 gives 1 + 10 * 2 = 21
        /// with defaults.
        /// </summary>
        private int BlockValue(int row, int col, ColorEvaluation gradeList = null, BlockType filter = BlockType.NONE) {
            int gradesToAdd = 0;

            GameBlockData data = BlockData[row][col];

            if (data == null) {
                return gradesToAdd;
            }
            
            // Cells of this color already graded in the current flood belong to the matched group
            // and were counted there.
            if (gradeList != null && gradeList.Grades[row, col] != 0 && BlockData[row][col].ColorType == gradeList.Color) {
                return gradesToAdd;
            }

            if (data.IsPinned) {
                return gradesToAdd + ColorGrades.Pin * data.Pin;
            }

            if (data.HasPower) {
                return gradesToAdd + ColorGrades.Box * data.Power;
            }

            if (ShifterData[row][col] != null) {
                return gradesToAdd + ColorGrades.Shifter * ShifterData[row][col].Power;
            }

            // A line of the same orientation as the one being cleared counts only as Block.
            if (data.BlockType == filter) {
                gradesToAdd += ColorGrades.Block;
            } else {
                gradesToAdd += ColorGrades.GetValue(data.BlockType);
            }

            if (UndertileData[row][col] != null) {
                gradesToAdd += ColorGrades.Undertile * UndertileData[row][col].Power;
            }

            return gradesToAdd;
        }

        private bool IsLineBreaker(BlockType type) {
            return type == BlockType.LineVertical 
                || type == BlockType.LineHorizontal 
                || type == BlockType.Star;
        }

        /// <summary>
        /// x is checked against columns and y against rows, with both bounds inclusive.
        /// </summary>
        private bool IsOnBoard(Vector2 pos) {
            if (pos.x < 0) {
                return false;
            }
            if (pos.y < 0) {
                return false;
            }
            if (pos.x > LevelData.Columns - 1) {
                return false;
            }
            if (pos.y > LevelData.Rows - 1) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when a button sits in the same column at a higher row, which is above the cell
        /// because row 0 is the bottom.
        /// </summary>
        private bool IsUnderButton(Vector2 pos) {
            for (int i = 0; i < Buttons.Count; i++) {
                if (Buttons[i].Index.Column == (int)pos.x) {
                    if (Buttons[i].Index.Row > pos.y) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A cell can take the new block only if it rests on something: above row 0, the cell below
        /// must be non-null and not Empty. The cell must not already hold this color, a blocked
        /// type, power, pins, glass or a shifter. A null cell with support is placeable.
        /// </summary>
        private bool IsPlacable(Vector2 pos, ColorType color) {
            var data = BlockData[(int)pos.y][(int)pos.x];

            if (pos.y > 0) {
                if (BlockData[(int)pos.y - 1][(int)pos.x] == null || 
                    BlockData[(int)pos.y - 1][(int)pos.x].BlockType == BlockType.Empty) {
                    return false;
                }
            }

            if (data != null) {

                if (data.ColorType == color) {
                    return false;
                }
                if (data.BlockType == BlockType.Board) {
                    return false;
                }
                if (data.BlockType == BlockType.BoxOfRockets) {
                    return false;
                }
                if (data.BlockType == BlockType.Button) {
                    return false;
                }
                if (data.BlockType == BlockType.Constructor) {
                    return false;
                }
                if (data.BlockType == BlockType.Ink) {
                    return false;
                }
                if (data.BlockType == BlockType.InkSpreader) {
                    return false;
                }
                if (data.BlockType == BlockType.NoBlock) {
                    return false;
                }
                if (data.BlockType == BlockType.Rock) {
                    return false;
                }
                if (data.BlockType == BlockType.SingleRocket) {
                    return false;
                }
                if (data.HasPower) {
                    return false;
                }
                if (data.IsPinned) {
                    return false;
                }
            }

            if (GlassData[(int)pos.y][(int)pos.x] != null) {
                return false;
            }

            if (ShifterData[(int)pos.y][(int)pos.x] != null) {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Building the string also raises OnGradeChange, so listeners are notified on every
        /// regrade whether or not Logging is on.
        /// </summary>
        private void PrintColorGrading() {
            string gradStr = GetGradingString();

            if (!ColorGrades.Logging) {
                return;
            }
        }

        /// <summary>
        /// Builds one Unity rich-text entry per color in ranked order: the first letter of the
        /// color name, tinted with its debug color, then its best grade.
        /// </summary>
        public string GetGradingString() {
            string gradStr = string.Empty;

            for (int i = 0; i < GradeList.Count; i++) {
                string letter = GradeList[i].Color.ToString().Substring(0, 1);
                string color = ToRGBHex(ColorGrades.GetDBGColor(GradeList[i].Color));

                gradStr += string.Concat("<color=", color, ">", letter, ":", GradeList[i].BestGrade, "</color> ");
            }
            if (OnGradeChange != null) {
                OnGradeChange.Invoke(gradStr);
            }

            return gradStr;
        }
        
        /// <summary>
        /// Alpha is dropped; only red, green and blue become two hex digits each.
        /// </summary>
        private string ToRGBHex(Color c) {
            return string.Format("#{0:X2}{1:X2}{2:X2}", ToByte(c.r), ToByte(c.g), ToByte(c.b));
        }
        
        /// <summary>
        /// Clamps to 0..1 and truncates, so 0.5 becomes 127, not 128.
        /// </summary>
        private byte ToByte(float f) {
            f = Mathf.Clamp01(f);
            return (byte) (f * 255);
        }

    }
}
