/*
 * SetData must come first, because the current level, the friends and any reload read the stored
 * cell data, not the argument Load receives. Load instantiates the world's prefab under the
 * dumpster, which it switches off. It then lays a level button on each equidistant curve point,
 * draws the path up to the level to play and hooks friend updates. Show moves the area into its
 * page, loading it again if it was destroyed, and Hide moves it back. DestroyInstance removes the
 * area and the friend hook, and CleanupUpdate reports clean once Unity has really removed it.
 */
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.Social;
using Renrebex.ColorSwitch.UI.TouchButton;
using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
    /// <summary>
    /// A world's area of the map, loaded from its prefab: the path with a button for each level (the
    /// map's current and previous level buttons among them), the friends at their levels, and the
    /// world's character with its rating. It waits in the dumpster until shown in
    /// its page, is cleaned up once destroyed, and loads again when shown after that.
    /// </summary>
    public class LevelAreaInstance
    {
        private LevelTreeCellData CellData;
        private LevelAreaController Area;
        private Transform Dumpster;
        private readonly List<LevelButtonController> Buttons = new List<LevelButtonController>();

        public bool IsShown { get; private set; }

        public bool IsLoading { get; private set; }

        public bool IsClean { get; private set; }

        public void SetData(LevelTreeCellData cellData)
        {
            CellData = cellData;
        }

        public void Load(LevelTreeCellData cellData, Transform dumpster, bool initialLoad)
        {
            IsLoading = true;
            Dumpster = dumpster;
            // Areas parked under the dumpster stay inactive and out of view until Show moves them
            // into a page.
            Dumpster.gameObject.SetActive(false);
            Area = cellData.LevelTree.WorldPrefabReferences[cellData.WorldIndex].Instantiate<LevelAreaController>(dumpster);
            Area.LoadCurveControlPoints(cellData.WorldIndex);

            LevelManager levelManager = Manager<Main>.Instance.LevelManager;
            CSWorldData world = levelManager.Worlds[cellData.WorldIndex];
            List<EmbeddedButtonPosition> positions = Area.GetEquiDistantPointsOnCurve(world.LevelCount);
            for (int i = 0; i < positions.Count; i++)
            {
                int displayLevel = levelManager.DisplayLevel(cellData.WorldIndex, i);
                var buttonObject = new GameObject("Level" + displayLevel, typeof(RectTransform));
                buttonObject.transform.SetParent(Area.LevelButtonsPlaceholder.transform, false);
                var button = buttonObject.AddComponent<LevelButtonController>();
                button.SetData(new LevelButtonData
                {
                    WorldIndex = cellData.WorldIndex,
                    LevelIndex = i,
                    DisplayLevel = displayLevel,
                    EmbeddedButtonPosition = positions[i]
                }, CurrentLevel.DisplayLevel);
                Buttons.Add(button);
                // The tree keeps one current button and one previous button. Whichever area holds
                // that level sets it, and a later load of the same area sets it again.
                if (displayLevel == CurrentLevel.DisplayLevel)
                {
                    cellData.LevelTree.CurrentLevelButton = button;
                }
                if (displayLevel == cellData.LevelTree.PreviousLevelGameData.DisplayLevel)
                {
                    cellData.LevelTree.PreviousLevelButton = button;
                }
            }
            ResetCharacterPieces();
            Area.EmojiUiController.WorldIndex = cellData.WorldIndex;
            Area.EmojiUiController.SetImage();
            // This runs after the buttons exist, since the time comes from the current level's
            // button.
            UpdateCompletedCurveTime(CompletedCurveTime());
            // Paired with the removal in DestroyInstance; a reload after that subscribes again.
            cellData.LevelTree.SocialUsersUpdated += ShowFriends;
            ShowFriends();
            IsLoading = false;
        }

        /// <summary>
        /// The level to play, as the map shows it now.
        /// </summary>
        private GameData CurrentLevel
        {
            get { return CellData.LevelTree.CurrentLevelGameData; }
        }

        private void ShowFriends()
        {
            foreach (LevelButtonController button in Buttons)
            {
                List<CsSocialUser> friends;
                // Levels with no friends leave the list null, and each button is reset before it
                // gets its data.
                CellData.LevelTree.LevelFriends.TryGetValue(button.Data.DisplayLevel, out friends);
                button.FriendUiController.Reset();
                button.FriendUiController.SetData(false, friends, button.Data.DisplayLevel);
            }
        }

        /// <summary>
        /// The path's time at the level to play: all of it once the world is finished.
        /// </summary>
        private float CompletedCurveTime()
        {
            LevelButtonController current = ButtonOf(CurrentLevel.DisplayLevel);
            if (current != null)
            {
                return current.Data.EmbeddedButtonPosition.Time;
            }
            // This means the current level is in another world: an earlier world shows its whole
            // path, a later one none. Example: world 0, while the level to play is in world 2,
            // gives 1.
            return CellData.WorldIndex < CurrentLevel.WorldIndex ? 1f : 0f;
        }

        public void Show(Transform parent)
        {
            if (Area == null)
            {
                // A destroyed area reads as null, so the world loads again into the same dumpster.
                // Dumpster is set only by Load, so the first Show needs an earlier Load.
                Load(CellData, Dumpster, false);
            }
            Area.transform.SetParent(parent, false);
            IsShown = true;
        }

        public void Hide()
        {
            if (Area != null)
            {
                Area.transform.SetParent(Dumpster, false);
            }
            IsShown = false;
        }

        public void Update()
        {
            Area.UpdateSpline();
        }

        public void CleanupUpdate()
        {
            // Object.Destroy takes effect at the end of the frame, so after a deferred destroy
            // this stays false until the area is really gone.
            IsClean = Area == null;
        }

        public void DestroyInstance(bool immediate)
        {
            Object.Destroy(Area.gameObject);
            CellData.LevelTree.SocialUsersUpdated -= ShowFriends;
            Buttons.Clear();
            IsShown = false;
            // With immediate, the instance is reported clean at once, without waiting for
            // CleanupUpdate.
            IsClean = immediate;
        }

        public void UpdateCompletedCurveTime(float time)
        {
            Area.CurrentTime = time;
            Area.DrawCurveMesh();
        }

        public Transform GetLevelTransform(int displayLevel)
        {
            LevelButtonController button = ButtonOf(displayLevel);
            // Returns null when the level is not in this world or the area has been destroyed.
            return button == null ? null : button.transform;
        }

        private LevelButtonController ButtonOf(int displayLevel)
        {
            return Buttons.Find(button => button.Data.DisplayLevel == displayLevel);
        }

        public CharacterUiController GetCharacterUiController()
        {
            return Area.CharacterUiController;
        }

        public Vector3 GetEmojiPosition()
        {
            return Area.EmojiUiController.transform.position;
        }

        /// <summary>
        /// Shows one piece of the character for each level finished in the world.
        /// </summary>
        public void ResetCharacterPieces()
        {
            // Counts the world's levels below the level to play. Example: a world of levels 13 to
            // 24 with level 16 to play shows three pieces; a finished world shows one piece per
            // level.
            int finished = 0;
            foreach (LevelButtonController button in Buttons)
            {
                if (button.Data.DisplayLevel < CurrentLevel.DisplayLevel)
                {
                    finished++;
                }
            }
            Area.CharacterUiController.ShowPieces(finished);
        }

        /// <summary>
        /// The level to play has been unlocked: its piece of the character shows.
        /// </summary>
        public void UnlockStage()
        {
            // Recounts against the level to play, so the new piece shows only once the tree's
            // current level has moved on.
            ResetCharacterPieces();
        }
    }
}
