using Renrebex.ColorSwitch.GameLogic.Board;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// A world of the map: its levels, numbered on from the worlds before it, and its background.
    /// The last world holds no levels yet.
    /// </summary>
    public class CSWorldData
    {
        public CSWorldData(int worldIndex, int firstDisplayLevel, int levelCount, BackgroundTextureType background)
        {
            WorldIndex = worldIndex;
            FirstDisplayLevel = firstDisplayLevel;
            LevelCount = levelCount;
            Background = background;
        }

        public int WorldIndex { get; private set; }

        public int FirstDisplayLevel { get; private set; }

        public int LevelCount { get; private set; }

        public BackgroundTextureType Background { get; private set; }
    }
}
