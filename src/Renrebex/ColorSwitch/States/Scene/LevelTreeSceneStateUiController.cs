/*
 * Drives the level tree scene's UI: a snapping scroll view with one cell per world, whose world
 * areas are loaded, shown, hidden and destroyed as cells spawn and despawn. On state enter it
 * reads the current and previous level from the level manager, builds the cells and centers on a
 * chosen world. When that world's area first spawns, it centers on the active level and plays
 * either the world-complete or the level-unlock sequence, whose end callbacks lead on to stage
 * unlocking, voting and dialogs. Each pre-update keeps the title and arrows in step with the
 * target cell, refreshes the roulette and game wall buttons and dialog state, and advances area
 * loading and cleanup. ShowCell only centers when a caller has first added to ReCentersPending,
 * and OnStateExit removes the listeners that OnStateEnter adds.
 */
namespace Renrebex.ColorSwitch.States.Scene
{
    using System;
    using System.Collections.Generic;
    using Logic;
    using GameLogic;
    using GameLogic.Utils;
    using UI;
    using Renrebex.UI;
    using UI.LevelTree;
    using UI.TouchButton;
    using UI.UserProfile;
    using UnityEngine;
    using Util;
    using Rewards.Video;
    using UnityEngine.UI;
    using Event;
    using Social;
    using Utils;
    using HyperCuro;
    using Bradalia.Raven;
    using Promo.News.UI;
    using Renrebex.ColorSwitch.Rewards;

    public class LevelTreeSceneStateUiController : StateControllerUiBehaviour
    {
        /// <summary>
        /// These three thresholds are compared with DisplayLevel using &gt;=, so the news, messages
        /// and game wall buttons can appear from display level 4 upward.
        /// </summary>
        private const int ShowManualNewsAtLevel = 4;
        private const int ShowMessagesAtLevel = 4;
        private const int ShowGameWallAtLevel = 4;
        /// <summary>
        /// The prefix is joined with a 1-based world number in UpdateWorldTitle; centered index 0
        /// gives the key "worldname.1".
        /// </summary>
        private const string WorldNameLocKeyPrefix = "worldname.";
        /// <summary>
        /// Event id under which CheckVideoState listens on the event bus. It is added in
        /// OnStateEnter and removed in OnStateExit.
        /// </summary>
        private const int GamePauseTriggeredEvent = -160;

        public string Tag
        {
            get
            {
                // Uses the runtime type, so a subclass reports its own name.
                return GetType().Name;
            }
        }

        public LevelButtonController CurrentLevelButton
        {
            get { return _CurrentLevelButton; }
            // Setting the button also binds its containers, label, wobble, curve time and player
            // indicator to the unlock sequence's "Target" side. A null value or a missing sequence
            // only stores the field. This must be set before PlayLevelUnlocked runs for the
            // sequence to aim at this button.
            set
            {
                _CurrentLevelButton = value;
                if (value == null || LevelUnlockSequence == null)
                {
                    return;
                }

                LevelUnlockSequence.SetObjectParameter("Target", value.transform);
                LevelUnlockSequence.SetActorParameter("CurrentBtnCurrent", value.ContainerCurrent);
                LevelUnlockSequence.SetActorParameter("CurrentBtnLocked", value.ContainerLocked);
                LevelUnlockSequence.SetActorParameter("CurrentBtnText", value.LabelText.gameObject);
                LevelUnlockSequence.SetActorParameter("CurrentWobbleSequence", value.WobbleSequence.gameObject);
                LevelUnlockSequence.SetFloatParameter("CurrentBtnCurveTime", value.Data.EmbeddedButtonPosition.Time);
                LevelUnlockSequence.SetActorParameter("CurrentBtnPlayerIndicatorSeq", value.PlayerUiController.Sequence.gameObject);
            }
        }

        public LevelButtonController PreviousLevelButton
        {
            get { return _PreviousLevelButton; }
            // Mirrors CurrentLevelButton for the "Start" side of the unlock sequence, and also
            // binds the unlocked container and the draw marker as the splash actor.
            set
            {
                _PreviousLevelButton = value;
                if (value == null || LevelUnlockSequence == null)
                {
                    return;
                }

                LevelUnlockSequence.SetObjectParameter("Start", value.transform);
                LevelUnlockSequence.SetActorParameter("PreviousBtnCurrent", value.ContainerCurrent);
                LevelUnlockSequence.SetActorParameter("PreviousBtnUnlocked", value.ContainerUnlocked);
                LevelUnlockSequence.SetActorParameter("PreviousBtnText", value.LabelText.gameObject);
                LevelUnlockSequence.SetActorParameter("PreviousButtonSplash", value.DrawMarker.gameObject);
                LevelUnlockSequence.SetActorParameter("PreviousWobbleSequence", value.WobbleSequence.gameObject);
                LevelUnlockSequence.SetFloatParameter("PreviousBtnCurveTime", value.Data.EmbeddedButtonPosition.Time);
                LevelUnlockSequence.SetActorParameter("PreviousBtnPlayerIndicatorSeq", value.PlayerUiController.Sequence.gameObject);
            }
        }

        #region stage control

        /// <summary>
        /// Reads and writes the drag flag on the scroll rect, which must be a DraggableScrollRect.
        /// Next and Previous read it and refuse to move while it is false.
        /// </summary>
        public bool DragEnabled
        {
            get
            {
                DraggableScrollRect scroll = ScrollViewController.GetScrollRect() as DraggableScrollRect;
                return scroll.IsDragEnabled();
            }
            set
            {
                // While DragToggleEnabled is false, writes are ignored, so the current drag state
                // is frozen whichever way it was.
                if (!DragToggleEnabled)
                {
                    return;
                }
                DraggableScrollRect scroll = ScrollViewController.GetScrollRect() as DraggableScrollRect;
                scroll.SetDragEnabled(value);
            }
        }

        public bool IsWorldUp
        {
            // OnWorldSequenceCompleted clears this flag, so it stays true only until the
            // world-complete sequence ends.
            get { return Data.CompleteLevelInfo.WorldUp; }
        }

        public bool IsLevelUpAnimated
        {
            // Both flags are copied from LevelUp in InitScrollView. OnSocialUsersReload skips
            // reloading while this is true.
            get { return AnimatePreviousButton || AnimateCurrentButton; }
        }

        public bool IsLastWorld(int worldIndex)
        {
            // True only for the last index; with 5 worlds, only index 4 qualifies.
            if (worldIndex != LevelManager.NrWorlds() - 1)
            {
                return false;
            }
            return true;
        }

        public float ActiveWorldCompletedCurveTime
        {
            get
            {
                return _ActiveWorldCompletedCurveTime;
            }
            // The previous level's world is always drawn fully complete. The current world takes
            // the given value, unless it is the last world, where it is pinned to 1. Both worlds
            // must have entries in Areas, or the indexer throws.
            set
            {
                _ActiveWorldCompletedCurveTime = value;

                Areas[PreviousLevelGameData.WorldIndex].UpdateCompletedCurveTime(1.0f);

                bool isLastWorld = CurrentLevelGameData.WorldIndex == Manager<Main>.Instance.LevelManager.NrWorlds() - 1;
                Areas[CurrentLevelGameData.WorldIndex].UpdateCompletedCurveTime(isLastWorld ? 1.0f : _ActiveWorldCompletedCurveTime);
            }
        }

       
        #endregion
        /// <summary>
        /// When false, the DragEnabled setter does nothing.
        /// </summary>
        public bool DragToggleEnabled = true;

        /// <summary>
        /// When false, OnSocialUsersReload returns without touching LevelFriends.
        /// </summary>
        public bool IsSocialEnabled = true;

        [HeaderAttribute("Scroll View")]
        [SerializeField]
        private ScrollViewController ScrollViewController;

        [HeaderAttribute("UI reference")]
        [SerializeField]
        private Localizer WorldTitle;

        [SerializeField]
        private GameObject ButtonPrevious;

        [SerializeField]
        private GameObject ButtonNext;

        [SerializeField]
        private GameObject RouletteButton;

        [SerializeField]
        private GameObject RouletteCountdownLabel;

        [SerializeField]
        private GameObject RouletteShade;

        [SerializeField]
        private GameObject RouletteFlare;

        [SerializeField]
        private RavenSequence RouletteAnimSequence;

        [SerializeField]
        private Text RouletteCountdownText;

        [SerializeField]
        private VotingUiController VotingUiController;

        [SerializeField]
        private RavenSequence LevelUnlockSequence;

        [SerializeField]
        private Transform WorldDumpster;

        [SerializeField]
        private ManualNewsButtonController NewsButton;

        [SerializeField]
        private GameObject MessagesButton;

        [SerializeField]
        private GameObject GamewallButton;

        [SerializeField]
        private Text MessagesCountText;

        [SerializeField]
        private GameObject MessagesCountBadge;

        [SerializeField]
        private RavenSequence MessageButtonWobble;

        public AssetReference[] WorldPrefabReferences = new AssetReference[4];

        [SerializeField]
        [HeaderAttribute("Audio")]
        private Audio.AudioEventObject PageSwipeAudioEvent;

        /// <summary>
        /// Invoked by Next and Previous before they move.
        /// </summary>
        public Action ResetTransition;
        /// <summary>
        /// Invoked from OnVoteChanged with the emoji index first and the scroll target index
        /// second.
        /// </summary>
        public Action<int, int> VoteChanged;
        /// <summary>
        /// Receives every scroll position change forwarded from the scroll rect.
        /// </summary>
        public Action<Vector2> OnScroll;
        /// <summary>
        /// Invoked after OnSocialUsersReload has replaced LevelFriends.
        /// </summary>
        public Action SocialUsersUpdated;

        public UI.LevelTree.CharacterCameraController CharacterCameraController;
        public GameObject WorldCompleteEvent;
        public RavenSequence WorldCompleteSequence;
        public LevelTreeSceneStateControllerData Data;

        private LevelButtonController _CurrentLevelButton;
        private LevelButtonController _PreviousLevelButton;

        /// <summary>
        /// Set by ToggleVoting and cleared by OnVoteChanged.
        /// </summary>
        public bool IsVoting = false;
        public bool VotingAnimationPlaying = false;
        /// <summary>
        /// NonSerialized, so Unity never stores these flags and each instance starts from the
        /// initializer. UnlockCurrentStage sets UnlockStage back to true.
        /// </summary>
        [NonSerialized]
        public bool UnlockStage = true;
        [NonSerialized]
        public bool AutoPlayAnimation = true;
        [NonSerialized]
        public bool SetPreviousLevel = false;
        [NonSerialized]
        public bool ShowLevelStars = true;

        LevelManager LevelManager;
        /// <summary>
        /// Both are filled by UpdateLevelData. Most of the scene code reads them without null
        /// checks after state enter.
        /// </summary>
        public GameData CurrentLevelGameData;
        public GameData PreviousLevelGameData;
        [HideInInspector]
        public int CurrentDisplayLevel;
        [HideInInspector]
        public int PreviousDisplayLevel;

        /// <summary>
        /// Stays -1 until the first ShowCell or pre-update sync. It drives the world title and the
        /// arrow buttons.
        /// </summary>
        int CurrentCenterIndex = -1;
        /// <summary>
        /// The dialog state seen on the last pre-update. Only a change from open to closed triggers
        /// a view refresh.
        /// </summary>
        bool IsAnyDialogActive;

        /// <summary>
        /// Counts granted centerings. ShowCell consumes one per call and does nothing when the
        /// count is zero.
        /// </summary>
        int ReCentersPending = 0;

        /// <summary>
        /// False until the first OnPreUpdate, which only sets it, so the first frame after creation
        /// does no UI work.
        /// </summary>
        private bool ShouldUpdateUi;

        /// <summary>
        /// Set by state enter or by a non-null pause event payload. The next pre-update runs the
        /// roulette check and clears it.
        /// </summary>
        bool ShouldCheckVideoState;

        /// <summary>
        /// The roulette seconds left as seen on the last timer tick. It is used to skip unchanged
        /// frames and to detect the moment the timer finishes.
        /// </summary>
        double RouletteSecondsLeftPrevious = 0;

        VideoRewardManager VideoRewardManager;

        private float _ActiveWorldCompletedCurveTime;

        public bool AnimatePreviousButton;
        public bool AnimateCurrentButton;

        public bool CanShowGamewallButton;

        /// <summary>
        /// Rebuilt from the social user manager in InitScrollView and OnSocialUsersReload.
        /// </summary>
        public Dictionary<int, List<CsSocialUser>> LevelFriends;
        /// <summary>
        /// Caches loaded world areas by world index. OnScrollViewSpawn prunes it to within two
        /// worlds of the last spawned cell.
        /// </summary>
        private Dictionary<int, Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance> Areas = new Dictionary<int, Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance>();
        /// <summary>
        /// Areas whose Update runs each pre-update; hidden areas are removed by DespawnArea.
        /// </summary>
        private List<Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance> ActiveAreas = new List<Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance>();
        /// <summary>
        /// Areas being torn down. They are polled with CleanupUpdate until IsClean, then dropped.
        /// </summary>
        private List<Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance> CleanupAreas = new List<Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance>();

        /// <summary>
        /// Passed to each area's Load. It stays true until the first deferred neighbourhood pass
        /// after a spawn.
        /// </summary>
        private bool InitialAreasLoad = true;
        /// <summary>
        /// Recomputed each pre-update; true when some active area still reports IsLoading.
        /// </summary>
        public bool IsLoadingAreas = false;
        /// <summary>
        /// The display level to center on once the first world area spawns.
        /// </summary>
        private int ActiveLevelIndex;
        public LevelTreeSceneStateUiController()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            // As the scene had it: the count stands on its badge.
            MessagesCountText.transform.SetParent(MessagesCountBadge.transform, false);
        }

        public override void OnStateEnter(Type previousStateType, object userData)
        {
            // Order matters here: LevelManager must be fetched before UpdateLevelData reads it,
            // and the level data must exist before InitScrollView reads CurrentLevelGameData and
            // Data.CompleteLevelInfo.
            base.OnStateEnter(previousStateType, userData);
            Input.multiTouchEnabled = false;
            LevelManager = Manager<Main>.Instance.LevelManager;
            VideoRewardManager = Manager<Main>.Instance.VideoRewardManager;

            UpdateLevelData();
            InitScrollView();

            Manager<Main>.Instance.EventBus.AddListener(GamePauseTriggeredEvent, CheckVideoState);
            // The roulette button starts hidden. Setting ShouldCheckVideoState lets the first
            // pre-update decide whether to show it.
            RouletteButton.SetActive(false);

            ShouldCheckVideoState = true;

            ScrollViewController.GetScrollRect().onValueChanged.AddListener(OnScrollValueChanged);
            ScrollViewController.OnSnappingEnded += OnSnappingEnded;
            VotingUiController.OnShowNextWorld += OnVoteCompleteAndShowNextWorld;

            // The news button is only initialized from display level 4 up.
            if (NewsButton != null && CurrentLevelGameData.DisplayLevel >= ShowManualNewsAtLevel)
            {
                NewsButton.Initialize(Manager<Main>.Instance.ManualNewsInteraction, Manager<Main>.Instance.AppSession);
            }

            CheckAndShowGamewallButton();

            SetMessagesVisibility(Manager<Main>.Instance.SocialNetwork.SocialHelper.Available);
        }

        public override void OnStateExit(Type nextStateType)
        {
            base.OnStateExit(nextStateType);
            // The scroll world is remembered for the next entry, except when moving to the restore
            // proxy state.
            if (nextStateType != typeof(RestoreProxySceneStateController))
            {
                LevelManager.CurrentScrollWorldIndex = ScrollViewController.TargetIndex;
            }

            Manager<Main>.Instance.EventBus.RemoveListener(GamePauseTriggeredEvent, CheckVideoState);
            ScrollViewController.GetScrollRect().onValueChanged.RemoveListener(OnScrollValueChanged);
            ScrollViewController.OnSnappingEnded -= OnSnappingEnded;
            VotingUiController.OnShowNextWorld -= OnVoteCompleteAndShowNextWorld;

            // Every cached area is destroyed with the true argument when the scene state is left.
            foreach (KeyValuePair<int, Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance> area in Areas)
            {
                area.Value.DestroyInstance(true);
            }
        }

        /// <summary>
        /// Updates the current level data.
        /// </summary>
        public void UpdateLevelData()
        {
            CurrentLevelGameData = LevelManager.CurrentLevel;

            CompleteLevelInfo completedLevelInfo;
            // The previous level comes with its completion info, which is stored in Data for the
            // level-up and world-up logic.
            PreviousLevelGameData = LevelManager.GetPreviousLevel(out completedLevelInfo);
            Data.CompleteLevelInfo = completedLevelInfo;

            CurrentDisplayLevel = CurrentLevelGameData.DisplayLevel;
            PreviousDisplayLevel = PreviousLevelGameData.DisplayLevel;
        }

        private void OnScrollValueChanged(Vector2 val)
        {
            if (OnScroll != null)
            {
                OnScroll(val);
            }
        }

        /// <summary>
        /// Scrolls the scroll view to center on a given level transform.
        /// </summary>
        /// <param name='transform'>
        /// Transform.
        /// </param>
        public void CenterOnLevel(Transform transform)
        {
            // The transform must be a RectTransform; any other type reaches the scroll view as
            // null.
            ScrollViewController.CenterOnNonCellRectTransform(transform as RectTransform);
        }

        private void OnSnappingEnded()
        {
            PageSwipeAudioEvent.Play();
        }

        /// <summary>
        /// Reruns the full init: the cells are rebuilt, friends reloaded, animation flags reset
        /// from LevelUp, and one more centering is granted.
        /// </summary>
        public void RefreshScrollView()
        {
            InitScrollView();
        }

        public void OnSocialUsersReload()
        {
            if (!IsSocialEnabled)
            {
                return;
            }

            // Returns without reloading while a world-complete or level-up animation is still
            // pending.
            if (IsWorldUp || IsLevelUpAnimated)
            {
                return;
            }

            LevelFriends = Manager<Main>.Instance.SocialUserManager.PrepareLevelFriends();

            if (SocialUsersUpdated != null)
            {
                SocialUsersUpdated();
            }
        }

        public void SetMessagesCount(int count)
        {
            // Counts above 99 show "99+"; for example, 150 gives "99+" and 5 gives "5". Zero or
            // negative counts hide the badge and leave the text as it was.
            if (count > 0)
            {
                if (count > 99)
                {
                    MessagesCountText.text = "99+";
                }
                else
                {
                    MessagesCountText.text = count.ToString();
                }
            }

            MessagesCountBadge.SetActive(count > 0);
        }

        protected void InitScrollView()
        {
            LevelFriends = Manager<Main>.Instance.SocialUserManager.PrepareLevelFriends();
            AnimatePreviousButton = Data.CompleteLevelInfo.LevelUp;
            AnimateCurrentButton = Data.CompleteLevelInfo.LevelUp;
            SetScrollData();

            // Grants the centering that the ShowCell call at the end of this method consumes.
            ReCentersPending++;
            // The focused world is the saved scroll world, or the current level's world when none
            // is saved (-1). It is overridden by the previous game's world when the current level
            // has not been played.
            int focusedWorldIndex = (LevelManager.CurrentScrollWorldIndex == -1) ? CurrentLevelGameData.WorldIndex : LevelManager.CurrentScrollWorldIndex;

            if (Data.PreviousGameData != null && !Data.CurrentLevelPlayed)
            {
                focusedWorldIndex = Data.PreviousGameData.WorldIndex;
            }
            int index = focusedWorldIndex;

            // On world up, the previous level's world is used instead, so the world just finished
            // stays on screen for its sequence. For example, finishing the last level of world 1
            // puts the current level in world 2, but index stays 1.
            if (Data.CompleteLevelInfo.WorldUp)
            {
                CompleteLevelInfo completedLevelInfo;
                GameData PreWorldData = LevelManager.GetPreviousLevel(out completedLevelInfo);
                index = PreWorldData.WorldIndex;
            }

            ActiveLevelIndex = CurrentLevelGameData.DisplayLevel;
            // A one-shot hook on the focused cell. When its area spawns, OnFirstScrollViewSpawn
            // centers on ActiveLevelIndex and plays the level-up sequences.
            ScrollViewController[index].OnSpawn += OnFirstScrollViewSpawn;
            ShowCell(index);
            DragEnabled = true;
        }

        public void ShowCell(int idx, bool animated = false)
        {
            // Without a granted centering, the call is dropped and nothing moves or updates.
            if (ReCentersPending == 0)
            {
                return;
            }
            ReCentersPending--;
            // Negative indexes are clamped to 0. The upper end is not clamped here, but
            // UpdateNavigationButtons hides Next on the last world.
            int index = Mathf.Max(0, idx);

            if (animated)
            {
                ScrollViewController.CenterOnCellAnimated(index, true);
            }
            else
            {
                ScrollViewController.CenterOnCell(index);
            }

            PageSwipeAudioEvent.Play();

            // The title and arrows are updated now instead of waiting for the pre-update sync.
            CurrentCenterIndex = index;

            UpdateWorldTitle();
            UpdateNavigationButtons();
        }

        public void Next()
        {
            if (!DragEnabled)
            {
                return;
            }

            if (ResetTransition != null)
            {
                ResetTransition();
            }

            // Grants the centering consumed by the ShowCell call that follows; Previous does the
            // same.
            ReCentersPending++;
            ShowCell(ScrollViewController.TargetIndex + 1, true);
        }

        public void Previous()
        {
            if (!DragEnabled)
            {
                return;
            }

            if (ResetTransition != null)
            {
                ResetTransition();
            }

            ReCentersPending++;
            ShowCell(ScrollViewController.TargetIndex - 1, true);
        }

        private void SetScrollData()
        {
            // Cell i is built for world i. ScrollViewController[i] and Areas keyed by world index
            // rely on this match.
            ScrollViewController.Clear();

            List<CSWorldData> worlds = LevelManager.Worlds;
            for (int i = 0; i < worlds.Count; i++)
            {
                LevelTreeCellData cellData = new LevelTreeCellData(this, i, CurrentLevelGameData);
                cellData.OnSpawn += OnScrollViewSpawn;
                cellData.OnDespawn += OnScrollViewDespawn;
                ScrollViewController.Add(cellData);
            }
        }

        #region UI controls
        private void UpdateWorldTitle()
        {
            // The last world shows an empty title. With 5 worlds, index 2 localizes "worldname.3"
            // and index 4 clears the text.
            if (CurrentCenterIndex == LevelManager.NrWorlds() - 1)
            {
                WorldTitle.GetText().text = string.Empty;
                return;
            }

            string key = WorldNameLocKeyPrefix + (CurrentCenterIndex + 1);
            WorldTitle.Localize(key);
        }

        private void UpdateNavigationButtons()
        {
            // Previous is hidden on the first world and Next on the last.
            ButtonPrevious.SetActive(CurrentCenterIndex != 0);
            ButtonNext.SetActive(CurrentCenterIndex != LevelManager.NrWorlds() - 1);
        }
        #endregion

        #region UPDATE

        public override void OnPreUpdate(float deltaTime)
        {
            base.OnPreUpdate(deltaTime);
            // Skips the very first pre-update after creation.
            if (!ShouldUpdateUi)
            {
                ShouldUpdateUi = true;
                return;
            }

            // Update world title
            if (ScrollViewController.Count > 0 &&
                ShouldUpdateUi &&
                ScrollViewController.TargetIndex < ScrollViewController.Count &&
                ScrollViewController.TargetIndex > -1)
            {
                // Runs only when the target index is inside the cell list, and changes the title
                // and arrows only when the target world changes.
                LevelTreeCellData cellData = (LevelTreeCellData)ScrollViewController[ScrollViewController.TargetIndex];
                if (CurrentCenterIndex != cellData.WorldIndex)
                {
                    CurrentCenterIndex = cellData.WorldIndex;
                    UpdateWorldTitle();
                    UpdateNavigationButtons();
                }
            }

            if (ShouldCheckVideoState)
            {
                CheckAndShowRouletteButton();
            }

            CheckAndShowGamewallButton();

            IncrementRouletteTimer();

            // If data & UI becomes garbled after tracker, refresh scroll view.
            if (IsAnyDialogActive != SceneStateUtils.IsAnyDialogOpen)
            {
                IsAnyDialogActive = SceneStateUtils.IsAnyDialogOpen;

                if (!IsAnyDialogActive)
                {
                    // Once the last dialog closes, one centering is granted and the scroll view is
                    // refreshed.
                    ReCentersPending++;
                    ScrollViewController.RefreshView();
                }
            }

            // Areas are updated in list order, and the loop stops at the first one still loading,
            // so the areas after it wait for a later frame.
            IsLoadingAreas = false;
            for (int i = 0; i < ActiveAreas.Count; i++)
            {
                Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance instance = ActiveAreas[i];
                instance.Update();

                if (instance.IsLoading)
                {
                    IsLoadingAreas = true;
                    break;
                }
            }

            // At most one area is removed per frame: the first in CleanupAreas to report clean
            // after its cleanup step.
            int cleanupIndex = -1;
            for (int i = 0; i < CleanupAreas.Count; i++)
            {
                Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance instance = CleanupAreas[i];
                instance.CleanupUpdate();
                if (instance.IsClean)
                {
                    cleanupIndex = i;
                    break;
                }
            }

            if (cleanupIndex != -1)
            {
                CleanupAreas.RemoveAt(cleanupIndex);
            }
        }

        private void CheckAndShowGamewallButton()
        {
            bool canShow = Manager<Main>.Instance.PublisherHelper.CheckGameWallConditions() && CurrentLevelGameData != null &&
                CurrentLevelGameData.DisplayLevel >= ShowGameWallAtLevel;

            // SetActive is only called when the visibility actually changes.
            if (GamewallButton.activeSelf != canShow)
            {
                GamewallButton.SetActive(canShow);
            }
        }

        void CheckVideoState(object eventData)
        {
            // A non-null payload schedules a roulette check on the next pre-update. A null payload
            // hides the button if the timer has finished.
            if (eventData != null)
            {
                ShouldCheckVideoState = true;
            }
            else
            {
                if (VideoRewardManager.IsRouletteTimerFinished)
                {
                    HideRouletteButton();
                }
            }
        }

        void CheckAndShowRouletteButton()
        {
            ShouldCheckVideoState = false;

            // The show event is sent only on a change from hidden to shown.
            bool wasActive = RouletteButton.activeSelf;

            // While the timer runs, the button always shows so the countdown is visible. Once it
            // finishes, CanShowRouletteButton decides.
            if (VideoRewardManager.IsRouletteTimerFinished)
            {
                RouletteButton.SetActive(VideoRewardManager.CanShowRouletteButton);
            }
            else
            {
                RouletteButton.SetActive(true);
            }

            if (!wasActive && RouletteButton.activeSelf)
            {
                Manager<Main>.Instance.VideoOffersBqEventHelper.CreateButtonShowEvent(WatchVideoSceneType.LevelTree);
            }
        }

        void HideRouletteButton()
        {
            ShouldCheckVideoState = false;
            RouletteButton.SetActive(false);
        }

        void IncrementRouletteTimer()
        {
            if (VideoRewardManager == null)
            {
                return;
            }

            TimeSpan rouletteTimeDifference = VideoRewardManager.GetRouletteVideoTimeLeft;
            // Skips frames where the seconds left moved by no more than 0.1. It also skips while
            // the button is inactive in the hierarchy; the stored value is then not updated.
            if (FloatingPointUtils.AreAlmostEqual(rouletteTimeDifference.TotalSeconds, RouletteSecondsLeftPrevious, 0.1))
            {
                return;
            }

            if (!RouletteButton.activeInHierarchy)
            {
                return;
            }

            bool notFinished = !VideoRewardManager.IsRouletteTimerFinished;

            if (notFinished)
            {
                RouletteCountdownText.text = TimerTextHelper.GetTimeText(VideoRewardManager.GetRouletteVideoTimeLeft);
            }
            RouletteCountdownLabel.SetActive(notFinished);

            // A running timer hides the shade and flare and stops the animation. A finished timer
            // shows both and starts the looped animation if it is not already playing.
            if (notFinished)
            {
                RouletteShade.SetActive(false);
                RouletteFlare.SetActive(false);
                RouletteAnimSequence.Stop();
            }
            else
            {
                RouletteFlare.SetActive(true);
                RouletteShade.SetActive(true);
                if (!RouletteAnimSequence.Playing)
                {
                    RouletteAnimSequence.Play(true);
                }
            }

            // This catches the moment the timer finishes: the last seen value was above zero and
            // the timer is now done. For example, 1.0 s then 0 s re-runs the roulette check, which
            // may hide the button.
            if (!notFinished && RouletteSecondsLeftPrevious > 0)
            {
                CheckAndShowRouletteButton();
            }

            RouletteSecondsLeftPrevious = VideoRewardManager.GetRouletteVideoTimeLeft.TotalSeconds;
        }

        #endregion


        #region Level / Voting data
        public void UnlockCurrentStage()
        {
            UnlockStage = true;
            // The target world's area must be in Areas, or the indexer throws.
            Areas[ScrollViewController.TargetIndex].UnlockStage();
        }

        public void SetDefaultVote()
        {
            int index = ScrollViewController.TargetIndex;
            // Ratings of 0 or below give a negative value and cast emoji 2 as the vote; otherwise
            // voting is hidden. For example, a rating of 0 gives -1 and OnVoteChanged(2), while 3
            // gives 2 and ToggleVoting(false).
            int voteValue = OutfitRatingHelper.GetRating(index) - 1;

            if (voteValue < 0)
            {
                OnVoteChanged(2);
            }
            else
            {
                ToggleVoting(false);
            }
        }

        public void OnVoteChanged(int emojiIndex)
        {
            int levelIndex = ScrollViewController.TargetIndex;

            if (VoteChanged != null)
            {
                VoteChanged(emojiIndex, levelIndex);
            }

            IsVoting = false;
            // The voting flag is cleared before the voting UI gets the selected emoji.
            VotingUiController.OnEmojiSelected(emojiIndex);
        }

        public void ToggleVoting(bool enable)
        {
            IsVoting = enable;

            if (enable)
            {
                // Voting is shown in world-complete mode when WorldUp is set. Its emoji target is
                // taken from the area at the scroll target, which must be loaded.
                VotingUiController.Show(Data.CompleteLevelInfo.WorldUp);
                VotingUiController.UpdateEmojiTarget(Areas[ScrollViewController.TargetIndex].GetEmojiPosition());
            }
            else
            {
                VotingUiController.Hide();
            }
        }

        public void OnWorldSequenceCompleted()
        {
            // Voting opens before WorldUp is cleared, so Show still receives true.
            ToggleVoting(true);
            Data.CompleteLevelInfo.WorldUp = false;
        }

        public void OnVoteCompleteAndShowNextWorld(bool worldComplete)
        {
            // Only a completed world resets the character pieces of the target area and moves on.
            // Next does nothing while dragging is off.
            if (worldComplete)
            {
                Areas[ScrollViewController.TargetIndex].ResetCharacterPieces();
                Next();
            }
        }

        #endregion

        public CharacterUiController GetModelImageAtIndex(int index)
        {
            // The world's area must be in Areas, or the indexer throws.
            return Areas[index].GetCharacterUiController();
        }

        public void ShowPlayerOnCurrentLevel()
        {
            // Requires PreviousLevelButton to be set, since its player indicator sequence is
            // played directly.
            PreviousLevelButton.PlayerUiController.Sequence.Play("Show");
        }

        public void PlayLevelUnlocked(bool pieceUnlocked)
        {
            // NoUnlock is written before the null checks, so it is set even when the sequence does
            // not play.
            LevelUnlockSequence.SetBoolParameter("NoUnlock", !pieceUnlocked);
            if (CurrentLevelButton == null) { return; }
            if (PreviousLevelButton == null) { return; }

            Vector3 delta = CurrentLevelButton.ContainerCurrent.transform.position - PreviousLevelButton.ContainerCurrent.transform.position;
            // The offset between the two buttons is rotated 90 degrees about Z, normalized and
            // scaled to 0.1. For example, a delta of (1,0,0) gives a tangent of (0,0.1,0,0).
            Vector3 perp = (Quaternion.Euler(0, 0, 90) * delta).normalized * 0.1f;
            LevelUnlockSequence.SetVectorParameter("Tangent", new Vector4(perp.x, perp.y, perp.z, 0));
            LevelUnlockSequence.Play(true);
        }

        public void SeqTryToOpenSubscribeDialog()
        {
            bool showsSubDialog = Manager<Main>.Instance.PushManager.TryToOpenSubscribeToPushDialog();
            // The rate-me popup is triggered only when no push dialog opened, the world index is
            // at least 2, and the level is stage 0, level index 1, with the rate dialog allowed.
            if (!showsSubDialog && CurrentLevelGameData.WorldIndex >= 2 && CurrentLevelGameData.StageIndex == 0
                && CurrentLevelGameData.LevelIndex == 1 && CanOpenDialogManager.CanOpenRateThisAppDialog())
            {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)ParamIdState.ScenePopupId, (int)SceneStateTriggerId.OpenRateMe);
            }
        }

        #region Level/world loading

        private void SpawnArea(LevelTreeCellData cellData, Transform parent, bool show)
        {
            // A cached area returns early when it is already shown or when show is false;
            // otherwise it is shown under the parent. A new area is stored, given its data, loaded
            // under WorldDumpster, and shown if asked. Either way it is added to ActiveAreas at
            // most once, except on the early return.
            Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance areaInstance = null;
            if (Areas.ContainsKey(cellData.WorldIndex))
            {
                areaInstance = Areas[cellData.WorldIndex];
                if (areaInstance.IsShown || !show)
                {
                    return;
                }

                areaInstance.Show(parent);
            }
            else
            {
                // Load the area;
                areaInstance = new Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance();
                Areas[cellData.WorldIndex] = areaInstance;
                areaInstance.SetData(cellData);
                areaInstance.Load(cellData, WorldDumpster, InitialAreasLoad);

                if (show)
                {
                    areaInstance.Show(parent);
                }
            }

            if (!ActiveAreas.Contains(areaInstance))
            {
                ActiveAreas.Add(areaInstance);
            }
        }

        /// <summary>
        /// Hides the area and stops updating it, but keeps it cached in Areas so it can be shown
        /// again without reloading.
        /// </summary>
        private void DespawnArea(int areaIndex)
        {
            Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance areaInstance = null;
            if (!Areas.ContainsKey(areaIndex))
            {
                return;
            }

            areaInstance = Areas[areaIndex];

            areaInstance.Hide();
            ActiveAreas.Remove(areaInstance);
        }

        private void OnScrollViewSpawn(AbstractCellData cellData)
        {
            LevelTreeCellData levelTreeCellData = cellData as LevelTreeCellData;

            // The spawned world is shown at once in its cell's container. Neighbour preloading and
            // pruning are posted to the main executor to run later.
            SpawnArea(levelTreeCellData, (cellData.CellControllerRef as LevelTreeCellController).WorldContainer, true);

            Manager<Main>.Instance.MainExecutor.Post(() =>
            {
                // Spawn world before & after current to be ready for scroll
                for (int i = levelTreeCellData.WorldIndex - 1; i <= levelTreeCellData.WorldIndex + 1; i++)
                {
                    if (i < 0 || i > Manager<Main>.Instance.LevelManager.NrWorlds() - 1)
                    {
                        continue;
                    }
                    SpawnArea((LevelTreeCellData)ScrollViewController[i], WorldDumpster, false);
                }

                List<int> removeAreas = new List<int>();

                // Despawn worlds outside of current neighbourhood
                foreach (KeyValuePair<int, Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance> area in Areas)
                {
                    // Areas more than two worlds away are moved to cleanup and destroyed. With
                    // world 3 spawned, keys below 1 or above 5 go.
                    if (area.Key < levelTreeCellData.WorldIndex - 2 ||
                        area.Key > levelTreeCellData.WorldIndex + 2)
                    {
                        ActiveAreas.Remove(area.Value);
                        CleanupAreas.Add(area.Value);
                        area.Value.DestroyInstance(false);
                        removeAreas.Add(area.Key);
                    }
                }

                // Keys are removed after the loop because a Dictionary cannot be changed while it
                // is enumerated.
                for (int i = 0; i < removeAreas.Count; i++)
                {
                    Areas.Remove(removeAreas[i]);
                }

                if (InitialAreasLoad)
                {
                    InitialAreasLoad = false;
                }
            });
        }

        private void OnScrollViewDespawn(AbstractCellData cellData)
        {
            LevelTreeCellData levelTreeCellData = cellData as LevelTreeCellData;

            DespawnArea(levelTreeCellData.WorldIndex);
        }

        private void OnFirstScrollViewSpawn(AbstractCellData cellData)
        {
            LevelTreeCellData levelTreeCellData = cellData as LevelTreeCellData;

            // The hook is subscribed after OnScrollViewSpawn on the same cell, so when the
            // handlers run in that order the area is already present. If it is missing, the hook
            // stays subscribed and waits for a later spawn.
            if (!Areas.ContainsKey(levelTreeCellData.WorldIndex))
            {
                return;
            }

            Renrebex.ColorSwitch.UI.LevelTree.LevelAreaInstance areaInstance = Areas[levelTreeCellData.WorldIndex];

            CenterOnLevel(areaInstance.GetLevelTransform(ActiveLevelIndex));

            // Unsubscribes before the sequences start, so centering and level-up playback happen
            // once per init.
            cellData.OnSpawn -= OnFirstScrollViewSpawn;
            PlayLevelUpSequences();
        }

        /// <summary>
        /// What the level just won changed plays: a finished world, or the next level unlocked; at
        /// their ends runs what their sequences call.
        /// </summary>
        private void PlayLevelUpSequences()
        {
            // World up takes precedence over level up. Each branch assigns its end delegate,
            // replacing any earlier one.
            if (Data.CompleteLevelInfo.WorldUp)
            {
                WorldCompleteSequence.e_OnEndDelegate = sequence => { SetLeveledUpToFalse(); OnWorldSequenceCompleted(); };
                WorldCompleteSequence.Play();
            }
            else if (Data.CompleteLevelInfo.LevelUp)
            {
                // The end delegate is set before PlayLevelUnlocked. If either button is null
                // there, the sequence does not play and this delegate does not run.
                LevelUnlockSequence.e_OnEndDelegate = sequence => { ShowPlayerOnCurrentLevel(); UnlockCurrentStage(); SetLeveledUpToFalse(); SeqTryToOpenSubscribeDialog(); };
                PlayLevelUnlocked(true);
            }
        }

        public Transform GetLevelTransform(int displayLevel)
        {
            // Returns the first match in ActiveAreas order, or null when no active area holds that
            // display level.
            for (int i = 0; i < ActiveAreas.Count; i++)
            {
                Transform levelTransform = ActiveAreas[i].GetLevelTransform(displayLevel);
                if (levelTransform != null)
                {
                    return levelTransform;
                }
            }

            return null;
        }

        public void SetMessagesVisibility(bool visible)
        {
            // The messages button needs both the visible flag and display level 4 or above.
            MessagesButton.SetActive(visible &&
                (CurrentLevelGameData != null && CurrentLevelGameData.DisplayLevel >= ShowMessagesAtLevel));
        }

        public void SetLeveledUpToFalse()
        {
            // Clears LevelUp, which IsLevelUpAnimated does not read, so pending animations still
            // block social reloads until their flags change.
            Data.CompleteLevelInfo.LevelUp = false;
        }

        public void WobbleMessageButton(bool wobble)
        {
            // True plays the looped wobble; false stops it.
            if (wobble)
            {
                MessageButtonWobble.Play(true);
            }
            else
            {
                MessageButtonWobble.Stop();
            }
        }

        #endregion

        public void SetVotingAnimation(bool enable)
        {
            // Only records the flag; nothing in this class reads it.
            VotingAnimationPlaying = enable;
        }

    }
}
