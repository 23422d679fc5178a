/*
 * Holds what one world's page of the level map needs: the map controller, the zero-based world
 * index and the player's current level. When its controller is created, it builds an empty
 * GameObject carrying a LevelTreeCellController under the given parent.
 */
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.States.Scene;
using UnityEngine;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
    /// <summary>
    /// A world's page of the map, with the map it belongs to and the player's current level.
    /// </summary>
    public class LevelTreeCellData : AbstractCellData
    {
        public LevelTreeCellData(LevelTreeSceneStateUiController levelTree, int worldIndex, GameData currentLevel)
        {
            LevelTree = levelTree;
            WorldIndex = worldIndex;
            CurrentLevel = currentLevel;
        }

        public LevelTreeSceneStateUiController LevelTree { get; private set; }

        public int WorldIndex { get; private set; }

        public GameData CurrentLevel { get; private set; }

        protected override MonoBehaviour CreateCellController(Transform parent)
        {
            // The name uses the one-based world number, so WorldIndex 0 gives "World1".
            var cell = new GameObject("World" + (WorldIndex + 1));
            // Passing false keeps the local transform values rather than the world ones, so the
            // cell lays out inside the parent.
            cell.transform.SetParent(parent, false);
            return cell.AddComponent<LevelTreeCellController>();
        }
    }
}
