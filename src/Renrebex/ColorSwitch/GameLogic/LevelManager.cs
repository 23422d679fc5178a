/*
 * Reads the world list from the Worlds text asset and numbers levels across worlds, so each
 * world's display levels run on from the world before. It then restores the current level and the
 * per-level stats from UserPrefs. Display levels are the common key: they map to a world and level
 * index for loading the asset and its HRLE difficulty, they key the stats dictionary, and they are
 * what CompleteLevel advances and Save writes back. Init must run first, since every lookup reads
 * Worlds.
 */
using System;
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.Hrle;
using Renrebex.Util;
using SimpleJSON;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// The worlds and their levels as they ship, and the player's way through them: the current
    /// level is the first one not won yet, and each level's stats are kept. Levels load from
    /// Resources/Levels/World{n}/Level{display level}, with their difficulty from HRLE.
    /// </summary>
    public class LevelManager
    {
        private const string CurrentLevelPref = "LevelManager.CurrentLevel";
        private const string PreviousLevelPref = "LevelManager.PreviousLevel";
        private const string StatsPref = "LevelManager.Stats";

        /// <summary>
        /// Keyed by display level, with one entry per level; a later entry for the same level
        /// replaces an earlier one.
        /// </summary>
        private readonly Dictionary<int, LevelStatsData> Stats = new Dictionary<int, LevelStatsData>();
        /// <summary>
        /// Result of the last CompleteLevel, which GetPreviousLevel hands out once.
        /// </summary>
        private CompleteLevelInfo LastCompleteLevelInfo = new CompleteLevelInfo();

        public List<CSWorldData> Worlds { get; private set; } = new List<CSWorldData>();

        public HrleEngine HrleEngine { get; set; }

        /// <summary>
        /// The world the map was last scrolled to; -1 for the current level's world.
        /// </summary>
        public int CurrentScrollWorldIndex { get; set; } = -1;

        /// <summary>
        /// The display level to play next, from 1; one past the last level once all are won (the last world).
        /// </summary>
        public int CurrentDisplayLevel { get; private set; }

        /// <summary>
        /// Summed over the worlds on every read; worlds of 10 and 15 levels give 25.
        /// </summary>
        public int LevelCount
        {
            get
            {
                var count = 0;
                foreach (var world in Worlds)
                {
                    count += world.LevelCount;
                }
                return count;
            }
        }

        public void Init()
        {
            Worlds.Clear();
            // Each entry gives a level count and a BackgroundTextureType name; with counts 10 and
            // 15, the worlds start at display levels 1 and 11.
            var worldsJ = JSON.Parse(Resources.Load<TextAsset>("Worlds").text);
            var firstLevel = 1;
            for (var i = 0; i < worldsJ.Count; i++)
            {
                var levels = worldsJ[i]["Levels"].AsInt;
                // A name that is not a BackgroundTextureType member makes Enum.Parse throw,
                // stopping Init.
                var background = (BackgroundTextureType)Enum.Parse(typeof(BackgroundTextureType), worldsJ[i]["Background"].Value);
                Worlds.Add(new CSWorldData(i, firstLevel, levels, background));
                firstLevel += levels;
            }

            // The saved level defaults to 1 and is capped at one past the last level, so a saved
            // 40 with 25 levels becomes 26.
            CurrentDisplayLevel = Math.Min(UserPrefs.GetInt(CurrentLevelPref, 1), LevelCount + 1);
            Stats.Clear();
            var statsJ = UserPrefs.GetJson(StatsPref);
            for (var i = 0; statsJ != null && i < statsJ.Count; i++)
            {
                var stats = new LevelStatsData(statsJ[i]);
                // Stats are stored by world and level index and keyed again by display level, so
                // the worlds must be built before this loop.
                Stats[DisplayLevel(stats.World, stats.Level)] = stats;
            }
        }

        public int NrWorlds()
        {
            return Worlds.Count;
        }

        public int GetDisplayCurrentLevel()
        {
            return CurrentDisplayLevel;
        }

        public BackgroundTextureType GetLevelBackground(int worldIndex)
        {
            return Worlds[worldIndex].Background;
        }

        /// <summary>
        /// Levels have one variant; the default is the only one.
        /// </summary>
        public void SetDefaultTestVariant()
        {
        }

        public int DisplayLevel(int worldIndex, int levelIndex)
        {
            // In a world starting at 11, level index 1 gives 12; a world index out of range throws
            // from the list.
            return Worlds[worldIndex].FirstDisplayLevel + levelIndex;
        }

        public CSWorldData WorldOfDisplayLevel(int displayLevel)
        {
            foreach (var world in Worlds)
            {
                // Picks the first world whose range reaches past the level; with worlds starting
                // at 1 (10 levels) and 11 (15 levels), 12 falls in the second.
                if (displayLevel < world.FirstDisplayLevel + world.LevelCount)
                {
                    return world;
                }
            }
            // Levels past every range, such as the one past the last level, land in the last
            // world.
            return Worlds[Worlds.Count - 1];
        }

        public CSLevelData Level(int worldIndex, int stageIndex, int levelIndex)
        {
            var displayLevel = DisplayLevel(worldIndex, levelIndex);
            // World index 0 and display level 3 load Levels/World1/Level3; a missing asset returns
            // null and gets no HRLE level.
            var level = Resources.Load<CSLevelData>("Levels/World" + (worldIndex + 1) + "/Level" + displayLevel);
            if (HrleEngine != null && level != null)
            {
                // The HRLE level is set on the loaded asset itself, and GameData reads it through
                // LevelData.
                level.HrleLevel = HrleEngine.FindLevelWithPossibleRandomizedDifficulty(worldIndex, stageIndex, levelIndex);
            }
            return level;
        }

        public GameData GameDataOfDisplayLevel(int displayLevel)
        {
            var world = WorldOfDisplayLevel(displayLevel);
            var levelIndex = displayLevel - world.FirstDisplayLevel;
            // The stage index is always 0 here.
            return new GameData(Level(world.WorldIndex, 0, levelIndex), world.WorldIndex, 0, levelIndex, displayLevel, world.Background);
        }

        public GameData CurrentLevel => GameDataOfDisplayLevel(CurrentDisplayLevel);

        /// <summary>
        /// The level played last, and what finishing it changed on the map (given once).
        /// </summary>
        public GameData GetPreviousLevel(out CompleteLevelInfo completeLevelInfo)
        {
            completeLevelInfo = LastCompleteLevelInfo;
            // The stored info is swapped for an empty one, so a second call reports no level-up
            // and no world-up.
            LastCompleteLevelInfo = new CompleteLevelInfo();
            // Falls back to the current level when nothing was saved, and never goes below 1.
            return GameDataOfDisplayLevel(Math.Max(1, UserPrefs.GetInt(PreviousLevelPref, CurrentDisplayLevel)));
        }

        public LevelStatsData GetLevelStats(int displayLevel)
        {
            LevelStatsData stats;
            return Stats.TryGetValue(displayLevel, out stats) ? stats : null;
        }

        /// <summary>
        /// Keeps the level's result; winning the current level unlocks the next one.
        /// </summary>
        public CompleteLevelInfo CompleteLevel(GameData gameData, int score, int stars, bool won)
        {
            var stats = GetLevelStats(gameData.DisplayLevel);
            if (stats == null)
            {
                // A level's first result starts from zeroed stats before the result is applied.
                stats = new LevelStatsData(gameData.WorldIndex, gameData.StageIndex, gameData.LevelIndex, 0, 0, 0, gameData.HrleLevel);
                Stats[gameData.DisplayLevel] = stats;
            }
            stats.HrleLevel = gameData.HrleLevel;
            stats.ChangeLevelSuccess(score, stars, won);

            var info = new CompleteLevelInfo();
            // Only a win on the current level advances play, and not once every level is won;
            // replaying an earlier level updates its stats but unlocks nothing.
            if (won && gameData.DisplayLevel == CurrentDisplayLevel && CurrentDisplayLevel <= LevelCount)
            {
                CurrentDisplayLevel++;
                info.LevelUp = true;
                // Winning display level 10, the last of a 10-level first world, moves play to 11
                // in the next world and sets WorldUp.
                info.WorldUp = WorldOfDisplayLevel(CurrentDisplayLevel).WorldIndex != gameData.WorldIndex;
            }
            LastCompleteLevelInfo = info;
            // Saves on every completion, won or lost, with this level as the previous one.
            Save(gameData.DisplayLevel);
            return info;
        }

        private void Save(int previousDisplayLevel)
        {
            UserPrefs.SetInt(CurrentLevelPref, CurrentDisplayLevel);
            UserPrefs.SetInt(PreviousLevelPref, previousDisplayLevel);
            var statsJ = new JSONArray();
            // All the stats are rewritten as one JSON array each time.
            foreach (var stats in Stats.Values)
            {
                statsJ.Add(stats.ToJson());
            }
            UserPrefs.SetJson(StatsPref, statsJ);
            UserPrefs.SaveDelayed();
        }
    }
}
