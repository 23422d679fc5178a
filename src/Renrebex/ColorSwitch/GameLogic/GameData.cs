/*
 * Bundles a loaded level with where it sits in the worlds: world, stage and level indexes, the
 * number the player sees and the background, all fixed at construction.
 */
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.Hrle.Data;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// A level about to be played: its data, where it stands in the worlds, the number the player
    /// sees and its background.
    /// </summary>
    public class GameData
    {
        /// <summary>
        /// Places the level at world 0, stage 0, level 0, with display level 0 and background A.
        /// </summary>
        public GameData(CSLevelData levelData)
            : this(levelData, 0, 0, 0, 0, BackgroundTextureType.A)
        {
        }

        public GameData(CSLevelData levelData, int worldIndex, int stageIndex, int levelIndex, int displayLevel, BackgroundTextureType backgroundTextureType)
        {
            LevelData = levelData;
            WorldIndex = worldIndex;
            StageIndex = stageIndex;
            LevelIndex = levelIndex;
            DisplayLevel = displayLevel;
            BackgroundTextureType = backgroundTextureType;
        }

        public CSLevelData LevelData { get; private set; }

        public int WorldIndex { get; private set; }

        public int StageIndex { get; private set; }

        public int LevelIndex { get; private set; }

        public int DisplayLevel { get; private set; }

        public BackgroundTextureType BackgroundTextureType { get; private set; }

        /// <summary>
        /// Read through LevelData on each access, so an HRLE level set on the level data after
        /// construction shows here.
        /// </summary>
        public HrleLevel HrleLevel => LevelData.HrleLevel;

        public override string ToString()
        {
            // Display level 12 at world 1, stage 0, level 1 prints [GameData: Level=12 (1-0-1)].
            return $"[GameData: Level={DisplayLevel} ({WorldIndex}-{StageIndex}-{LevelIndex})]";
        }
    }
}
