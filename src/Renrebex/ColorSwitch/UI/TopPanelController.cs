/*
 * Drives the top panel of the game UI. Game code pushes score, goal scores, moves and a reset flag
 * into a TopPanelData, and each frame Update compares that data with the values last shown. It
 * then refreshes the score bar and score text and picks a moves animation. The moves number itself
 * is rewritten only when the moves sequence finishes, through the callback set in Awake, so the
 * digit changes with the animation. Goal methods forward to the game mode UI data and set each
 * goal's achieved status. The class also shows and hides the Angela controller and toggles the
 * moves objects.
 */
using System;
using Bradalia.Raven;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Renrebex.UI;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;

namespace Renrebex.ColorSwitch.UI
{
public class TopPanelController : UIBehaviour
{
    /// <summary>
    /// Uses the runtime type, so a subclass reports its own name.
    /// </summary>
    public string Tag{ get{ return GetType().Name;}}

    protected override void Awake()
    {
        base.Awake();
        // The callback ignores which sequence ended and always rewrites the moves text from
        // PanelData.
        MovesSequence.e_OnEndDelegate = sequence => SeqUpdateMoves();
    }

    public void UpdateScore(int score, int[] goalScore)
    {
        PanelData.UpdateScore(score, goalScore);
    }

    public void UpdateMoves(int moves)
    {
        PanelData.UpdateMoves(moves);
    }

    public void UpdateReset(bool reset)
    {
        PanelData.UpdateReset(reset);
    }

    /// <summary>
    /// Nothing is drawn until a GameManager exists and UpdateScore has supplied a goal score array.
    /// </summary>
    private void Update()
    {
        if (GameManager.Instance == null)
        {
            return;
        }

        // the goal score is fetched from the logic when the game is started
        // it cannot be null after that
        if (PanelData.GoalScore == null)
        {
            return;
        }

        if (PanelData.Reset)
        {
            PanelData.Reset = false;
        }
        
        // update score
        if (ScoreCount != PanelData.Score)
        {
            ScoreCount = PanelData.Score;

            if (ScoreBar.gameObject.activeSelf)
            {
                // Only the first goal score is used. Score 150 with goal 300 gives 0.5, and score
                // 450 is capped at 1.0.
                ScoreBar.Value = CalculateSimpleScoreBarValue(ScoreCount, PanelData.GoalScore[0]);
            }
            
            ScoreNumberText.text = StringFormatHelper.FormatWithHairSpace(PanelData.Score);
        }
        
        // NumOfMoves starts at 0, so the first non-zero move count also triggers an animation.
        if (NumOfMoves != PanelData.Moves)
        {
            NumOfMoves = PanelData.Moves;
            // While IsResolvingMoves is set, every change plays MOVES_DECREASED. Otherwise
            // LAST_MOVES plays only when the count lands exactly on 5: 6 to 5 plays it, but 5 to 4
            // plays NORMAL_MOVE.
            if (IsResolvingMoves)
            {
                PlayMovesDecreased();
            }
            else
            {
                if (NumOfMoves == 5)
                {
                    PlayLastMoves();
                }
                else
                {
                    PlayNormalMove ();
                }
            }
        }
    }

    /// <summary>
    /// Each Play* helper checks MovesSequence for null, so the panel still updates its score
    /// without a sequence assigned.
    /// </summary>
    private void PlayLastMoves()
    {
        if (MovesSequence != null)
        {
            MovesSequence.Play("LAST_MOVES", false);
        }
    }

    private void PlayMovesDecreased()
    {
        if (MovesSequence != null)
        {
            MovesSequence.Play("MOVES_DECREASED", false);
        }
    }
    
    private void PlayNormalMove()
    {
        if (MovesSequence != null)
        {
            MovesSequence.Play("NORMAL_MOVE", false);
        }
    }
    
    public void SeqUpdateMoves()
    {
        // Negative move counts are shown as 0.
        MovesText.text = Mathf.Max(PanelData.Moves, 0).ToString();
    }

    private float CalculateSimpleScoreBarValue(int score, int goal)
    {
        return Math.Min(score / (float)goal, 1.0f);
    }
    
    /// <summary>
    /// Finds the first goal at or above the score and places the score between the previous goal
    /// and that one, capped at that goal's star mark. Scores above every goal return 1.0. With
    /// goals [100, 200, 300] and marks [0.3, 0.6, 1.0], score 20 gives 1/(1-0.3) ≈ 1.43, then
    /// 20/(100*1.43) ≈ 0.14. Score 400 gives 1.0.
    /// </summary>
    private float CalculateScoreBarValue(int score, int[] ScoreGoals, float[] progressBarStarMarks)
    {
        for (int i = 0; i < ScoreGoals.Length; i++)
        {
            if (score <= ScoreGoals[i])
            {
                float valueBetweenStars = 1.0f / (1.0f - progressBarStarMarks[Math.Max(i - 1, 0)]);
                float markerValue = (i != 0 ? ScoreGoals[i - 1] : 0);
                float percentBetweenStars = ((score - markerValue) / ((ScoreGoals[i] - markerValue) * valueBetweenStars));
                float value = (i != 0 ? progressBarStarMarks[i - 1] : 0) + percentBetweenStars;
                return Mathf.Min(value, progressBarStarMarks[i]);
            }
        }

        return 1.0f;
    }
    
    public void UpdateGameMode(GoalType goal1, GoalType goal2)
    {
        this.GameModeUIController.GameModeUiData.UpdateGameMode(goal1, goal2);
    }

    public int GetGoalValue(GoalType goalType)
    {
        return this.GameModeUIController.GameModeUiData.GetGoalValue(goalType);
    }

    /// <summary>
    /// Always applies the given status, unlike UpdateGoalValue.
    /// </summary>
    public void SetGoalValue(GoalType type, int value, GoalStatus achieved)
    {
        GameModeUIController.GameModeUiData.SetGoalValue(type, value);
        UpdateGoalAchieved(type, achieved);
    }

    /// <summary>
    /// The status is applied only when the updated value equals the GoalManager target, or when it
    /// is Failed. With target 10, a value of 9 leaves the status unchanged unless Failed is passed.
    /// </summary>
    public void UpdateGoalValue(GoalType type, int value, GoalStatus achieved)
    {
        this.GameModeUIController.GameModeUiData.UpdateGoalValue(type, value);

        int currentGoal = GameModeUIController.GameModeUiData.GetGoalValue(type);
        int goalTarget = GameManager.Instance.BoardLogic.GoalManager.GoalAchivedConditionValue(type);

        // last request that failed can have some value
        if (currentGoal == goalTarget || achieved == GoalStatus.Failed)
        {
            UpdateGoalAchieved(type, achieved);
        }
    }

    /// <summary>
    /// A type matching neither goal is ignored. If both goals share a type, only goal 1 is updated.
    /// </summary>
    private void UpdateGoalAchieved(GoalType type, GoalStatus achieved)
    {
        if (type == GoalType.None)
        {
            return;
        }

        if (type == this.GameModeUIController.GameModeUiData.Goal1Type)
        {
            this.GameModeUIController.GameModeUiData.UpdateGoal1Achieved(achieved);
        }
        else if (type == this.GameModeUIController.GameModeUiData.Goal2Type)
        {
            this.GameModeUIController.GameModeUiData.UpdateGoal2Achieved(achieved);
        }
    }

    public void UpdateGameModeGameOver(bool gameOver)
    {
        this.GameModeUIController.GameModeUiData.UpdateGameOver(gameOver);
    }

    public void ResetUI()
    {
        this.GameModeUIController.GameModeUiData.UpdateReset(true);
    }

    /// <summary>
    /// Buttons, undertiles and color blocks count for goal 1 only when it is Buttons, Gems or
    /// CollectAll respectively. Every other block type always counts.
    /// </summary>
    public bool BlockBelongsToFirstGoal(BlockType blockType)
    {
        switch (blockType)
        {
            case BlockType.Button:
            {
                if (GameModeUIController.GameModeUiData.Goal1Type == GoalType.Buttons)
                {
                    return true;
                }
                break;
            }
            case BlockType.Undertile:
            {
                if (GameModeUIController.GameModeUiData.Goal1Type == GoalType.Gems)
                {
                    return true;
                }
                break;
            }
            case BlockType.Color:
            {
                if (GameModeUIController.GameModeUiData.Goal1Type == GoalType.CollectAll)
                {
                    return true;
                }
                break;
            }
            default:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Only objects whose active state differs are switched.
    /// </summary>
    public void MovesSetActive(bool active)
    {
        for (int i = 0; i < MovesUIObjects.Length; i++)
        {
            if (MovesUIObjects[i].activeSelf != active)
            {
                MovesUIObjects[i].SetActive(active);
            }
        }
    }

    public void ShowAngela()
    {
        AngelaController.Show();
    }

    public void HideAngela()
    {
        AngelaController.Hide();
    }

    #region Serialized fields
    [SerializeField]
    private TopPanelAngelaController AngelaController;
    [SerializeField]
    [Header("Score (stars)")]
    private CSProgressBarController ScoreBar;
    [SerializeField]
    private Text ScoreNumberText;

    [SerializeField]
    [Header("Moves")]
    private Text MovesText;
    [SerializeField]
    private RavenSequence MovesSequence;
    [SerializeField]
    private GameObject[] MovesUIObjects;

    [SerializeField]
    [Header("Game mode")]
    private GameModeUIController GameModeUIController;
    #endregion

    #region Private fields
    /// <summary>
    /// Created with the component and shared between the public Update* setters and the per-frame
    /// Update.
    /// </summary>
    private TopPanelData PanelData = new TopPanelData();
    
    private int ScoreCount = -1;
    
    private int NumOfMoves;
    /// <summary>
    /// Set from outside the class; Update reads it to choose the MOVES_DECREASED animation.
    /// </summary>
    public bool IsResolvingMoves;
    public bool IsHidden;

    #endregion
}

}
