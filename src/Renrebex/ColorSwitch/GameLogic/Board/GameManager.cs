using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.ColorSwitch.GameLogic.Scoring;
using Renrebex.ColorSwitch.States.Scene;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.ColorSwitch.UI;
using Renrebex.Logic;
using Renrebex.Util;
using UnityEngine;
using static Renrebex.Logic.TutorialSM.Enum;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// Runs the level in play: it starts the rules, the board and the panels from the level's data,
    /// hands each move's events to the board and the states, keeps the panels up to date, and hints.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance { get; private set; }

        [SerializeField]
        private GameBoardController BoardController;

        [SerializeField]
        private GameUiController UiController;

        [SerializeField]
        private TutorialLineController TutorialLineController;

        private readonly HashSet<GoalType> DelayedGoals = new HashSet<GoalType>();

        public PowerUpManager PowerUpManager { get; private set; }

        public GameUiController GameUiController => UiController;

        /// <summary>
        /// The board as the player sees it.
        /// </summary>
        public GameBoardController Board => BoardController;

        /// <summary>
        /// The rules of the level in play.
        /// </summary>
        public CoreBoardLogic BoardLogic { get; private set; }

        public BucketManager BucketManager { get; private set; }

        public AbstractScoreManager ScoreManager { get; private set; }

        public GoodChanceManager HintManager { get; private set; }

        /// <summary>
        /// The debug tab, on a development build only.
        /// </summary>
        public DebugUIController DebugUIController { get; private set; }

        public GameData GameData { get; private set; }

        /// <summary>
        /// A move is played out on the board; touches wait.
        /// </summary>
        public bool PlaceAnimationInProgress { get; set; }

        /// <summary>
        /// The player has made a move in this level.
        /// </summary>
        public bool MoveMade { get; private set; }

        /// <summary>
        /// Seconds played in this level.
        /// </summary>
        public float GameplayTime { get; private set; }

        /// <summary>
        /// Rainbow pieces the power bar gave in this level, and pieces of each kind that the
        /// boosters put on the board.
        /// </summary>
        public int PowerBarsUsed { get; private set; }

        public int BoostersDirectionalUsed { get; private set; }

        public int BoostersStarUsed { get; private set; }

        public int BoostersRainbowUsed { get; private set; }

        private void Awake()
        {
            Instance = this;
            PowerUpManager = new PowerUpManager();
            var bottomPanel = UiController.BottomPanelController;
            PowerUpManager.OnPowerBarUpdateEventHandler += bottomPanel.UpdatePowerBarProgress;
            PowerUpManager.OnPowerUpUpdateEventHandler += bottomPanel.UpdatePowerUpUsage;
            PowerUpManager.OnPowerUpActivatedEventHandler += bottomPanel.ShowPowerUpActivatedHint;
            ToggleGameScene(false);
            if (BuildConfig.IsDevel)
            {
                DebugUIController = new GameObject("DebugUIController").AddComponent<DebugUIController>();
                DebugUIController.transform.SetParent(transform, false);
                DebugUIController.Init(BoardController.GetComponentInChildren<Camera>(true));
            }
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Shows the board and its UI, or hides them while no level is played.
        /// </summary>
        public void ToggleGameScene(bool show)
        {
            BoardController.gameObject.SetActive(show);
            UiController.gameObject.SetActive(show);
        }

        /// <summary>
        /// Puts the level on the board, with its rules, bucket and panels, ready to play.
        /// </summary>
        public void StartGame(GameData gameData)
        {
            ToggleGameScene(true);
            GameData = gameData;
            Manager<Main>.Instance.HrleEngine.CreateUserFeaturesAnalyticsEvent(gameData);
            var level = gameData.LevelData;
            // What the level's HRLE difficulty package sets takes the place of the level's own.
            var package = level.HrleLevel != null ? level.HrleLevel.DifficultyPackage : null;
            if (package != null && package.PowerBarPoints != null)
            {
                level.PowerBarPoints = package.PowerBarPoints.Value;
            }
            var universe = Manager<Main>.Instance.Universe;
            var trashManager = new TrashManager();
            trashManager.Init(level, package?.TrashReactivity);
            ScoreManager = new CSScoreManager();
            ScoreManager.Init(level);
            PowerUpManager.OnDestroy();
            PowerUpManager.Init(level);
            BoardLogic = new CoreBoardLogic();
            BucketManager = new BucketManager();
            BoardLogic.Init(level, trashManager, BucketManager, universe, ScoreManager, PowerUpManager);
            BucketManager.Init(level, BoardLogic, universe.ColorGrades, package?.BucketSequenceModels);
            var loadEvents = BoardLogic.LoadMainBlocks();
            BucketManager.NextBucket();
            Board.Load(level, loadEvents);
            HintManager = new GoodChanceManager(this, TutorialLineController, BoardLogic, level, BucketManager, universe);

            MoveMade = false;
            PlaceAnimationInProgress = false;
            GameplayTime = 0f;
            PowerBarsUsed = BoostersDirectionalUsed = BoostersStarUsed = BoostersRainbowUsed = 0;
            var topPanel = UiController.TopPanelController;
            topPanel.UpdateGameMode(GoalOfLevel(0), GoalOfLevel(1));
            topPanel.SetGoalValue(GoalOfLevel(0), 0, GoalStatus.NONE);
            topPanel.SetGoalValue(GoalOfLevel(1), 0, GoalStatus.NONE);
            topPanel.ResetUI();
            RefreshPanels();
            var bottomPanel = UiController.BottomPanelController;
            bottomPanel.UpdateLevel(gameData.DisplayLevel);
            bottomPanel.BucketController.OnLevelReset();
            RefreshBucket();
        }

        private GoalType GoalOfLevel(int index)
        {
            var goals = GameData.LevelData.Goals;
            return index < goals.Count ? goals[index].Type : GoalType.None;
        }

        /// <summary>
        /// The player has placed the piece or used a power-up: the board plays it out.
        /// </summary>
        public void OnMovePlayed(BoardEvents boardEvents)
        {
            MoveMade = true;
            PlaceAnimationInProgress = true;
            HintManager.OnBlockPlaced();
            Manager<TutorialManager>.Instance.OnTutorialTrigger(TutorialTriggerTypeEnum.OnBlockPlaced, null);
            Board.Play(boardEvents);
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.Animating);
        }

        /// <summary>
        /// Score, moves and goals as the rules have them.
        /// </summary>
        public void RefreshPanels()
        {
            var topPanel = UiController.TopPanelController;
            topPanel.UpdateScore(ScoreManager.Score, new[] { ScoreManager.StarScore(1), ScoreManager.StarScore(2), ScoreManager.StarScore(3) });
            topPanel.UpdateMoves(BoardLogic.GoalManager.MovesLeft);
            PowerUpManager.OnPowerBarProgressUiUpdateCallback(PowerUpManager.PowerBarProgress);
            UpdateGoal(GoalOfLevel(0));
            UpdateGoal(GoalOfLevel(1));
        }

        /// <summary>
        /// The bucket shows the piece to place next.
        /// </summary>
        public void RefreshBucket()
        {
            var bottomPanel = UiController.BottomPanelController;
            bottomPanel.UpdateBucketBlock(BucketManager.BucketData);
            bottomPanel.UpdateView();
        }

        public void UpdateGoal(GoalType goalType)
        {
            if (goalType == GoalType.None || !GameData.LevelData.HasGoal(goalType))
            {
                return;
            }
            var goalManager = BoardLogic.GoalManager;
            var value = Mathf.Min(goalManager.GoalCurrentValue(goalType), goalManager.GoalAchivedConditionValue(goalType));
            UiController.TopPanelController.UpdateGoalValue(goalType, value, goalManager.IsGoalAchieved(goalType) ? GoalStatus.Achieved : GoalStatus.NONE);
        }

        /// <summary>
        /// The goal is shown anew on the next frame, once the block that counts for it is gone.
        /// </summary>
        public void UpdateGoalDelayed(GoalType goalType)
        {
            DelayedGoals.Add(goalType);
        }

        private void Update()
        {
            foreach (var goalType in DelayedGoals)
            {
                UpdateGoal(goalType);
            }
            DelayedGoals.Clear();
        }

        public void UpdateGameplayTime()
        {
            GameplayTime += Time.deltaTime;
        }

        /// <summary>
        /// The goals are met: the moves left are rewarded.
        /// </summary>
        public void TriggerGameWin()
        {
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.MoveReward);
        }

        /// <summary>
        /// The moves have run out, or the fire line is reached: more moves are offered.
        /// </summary>
        public void TriggerEndGame()
        {
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.SaveMe);
        }

        /// <summary>
        /// The board plays the moves left turning into bonus pieces that burst.
        /// </summary>
        public void ResolveMovesLeft()
        {
            UiController.TopPanelController.IsResolvingMoves = true;
            Board.Play(BoardLogic.ResolveMovesLeft());
        }

        public void StartHinting()
        {
            HintManager.StartHinting();
        }

        public void StopHinting(bool instant = false)
        {
            HintManager.StopHinting(instant);
        }

        public void AddPowerBarsUsed(int count)
        {
            PowerBarsUsed += count;
        }

        public void AddBoosterDirectionalUsed(int count)
        {
            BoostersDirectionalUsed += count;
        }

        public void AddBoosterStarUsed(int count)
        {
            BoostersStarUsed += count;
        }

        public void AddBoosterRainbowUsed(int count)
        {
            BoostersRainbowUsed += count;
        }

        /// <summary>
        /// The boosters equipped in the pre-game stand on the board as play starts, and what they
        /// set off resolves; then the player plays. The level is kept as the one in play.
        /// </summary>
        public void StartPlay()
        {
            Manager<Main>.Instance.UserStateRestoreHelper.SaveLevelInPlay(GameData);
            var boosterEvents = BoardLogic.BoardBoosterManager.ResolveBoosters();
            if (boosterEvents != null)
            {
                Board.Play(boosterEvents);
            }
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.GamePlay,
                boosterEvents != null ? SceneSM.Enum.GamePlay.Resolving : SceneSM.Enum.GamePlay.Game);
        }
    }
}
