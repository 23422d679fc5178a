/*
 * Drives the dialog shown before and after a level: a pre-game screen with goals, stars and
 * boosters, a lost screen with goal results, and a won screen with score and stars. Refresh stores
 * the GameDialogSceneStateData that the setup, goal and star methods read, so it has to run before
 * them. OnStateEnter runs all three cleanups; one setup method then picks a content offset and a
 * pending Facebook offset, SetContentOffset decides whether the pending one counts, and
 * ApplyContentOffset writes their sum. Hiding content for a booster purchase is deferred through
 * OnPreUpdate and finished in OnExitTransitionEnd, which runs the stored callback once.
 */
using System;
using System.Collections.Generic;
using Renrebex.Audio;
using Renrebex.ColorSwitch.Gameplay.Audio;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.ColorSwitch.Ui.Cell;
using Renrebex.ColorSwitch.UI;
using Renrebex.ColorSwitch.UI.Controller.Boosters;
using Renrebex.ColorSwitch.UI.Controller.Stars;
using Renrebex.ColorSwitch.Utils;
using Renrebex.Logic;
using Renrebex.UI;
using Bradalia.Raven;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace Renrebex.ColorSwitch.States.Scene
{
	public class PrePostSceneStateUiController : StateSequencerUiBehaviour
	{
		/// <summary>
		/// Friends at list index 10 or later are skipped in SetLeaderboardFriends, except the
		/// player's own entry, which is added wherever it ranks.
		/// </summary>
		public const int MaxShownFriends = 10;

		[Header("Common elements")]

		[SerializeField] private AtlasImage GoalOneCompletedImage;
		[SerializeField] private AtlasImage GoalTwoCompletedImage;
		[SerializeField] private Localizer LevelText;
		
		[SerializeField] private GameObject GoalsPanel;
		[SerializeField] private CanvasGroup TopGoalsPanel;
		[SerializeField] private GameObject CloseButton;
		[SerializeField] private GameObject ContentGameObject;
		[SerializeField] private GameObject BackgroundGameObject;
		[SerializeField] private Image BackgroundImage;
		[SerializeField] private ContentSizeFitter BottomPanelContentFitter;

		[SerializeField] private RectTransform ContentTransform;

		[SerializeField] private GoalUiController Goal1UiController;
		[SerializeField] private GoalUiController Goal2UiController;

		/// <summary>
		/// Set only by Refresh; the setup, goal, booster and star methods dereference it.
		/// </summary>
		private GameDialogSceneStateData UiData;

		[Header("Game lost")]

		[SerializeField] private GameObject ReplayButton;
		[SerializeField] private GameObject GameLostPanel;
		[SerializeField] private RavenSequence GameLostSequence;

		[SerializeField] private GameObject BoosterPanel;

		[Header("Pre-game")]
		[SerializeField] private PreGameBoosterController[] Boosters = new PreGameBoosterController[3];

		[SerializeField] private GameObject PlayButton;

		[SerializeField] private StarsElementController StarsElementController;

		[SerializeField] private LayoutElement Goal1LayoutElement;
		[SerializeField] private LayoutElement Goal2LayoutElement;
		[SerializeField] private LayoutElement Goal1AnimatedLayoutElement;
		[SerializeField] private LayoutElement Goal2AnimatedLayoutElement;
		[SerializeField] private LayoutElement GoalsPanelLayoutElement;
		[SerializeField] private LayoutElement AnimatedGoalsPanelLayoutElement;
		[SerializeField] private VerticalLayoutGroup AnimatedGoalsPanelLayoutGroup;

		[SerializeField] private Localizer GoalsTextOnPreGame;
		[SerializeField] private Localizer GoalsTextOnAnimation;

		[Header("Game won")]

		[SerializeField] private GameObject GameWonStarsElementController;

		[SerializeField] private Localizer ScoreLabel;
		[SerializeField] private GameObject ScorePanel;

		[SerializeField] private GameObject ContinueButton;

		[SerializeField] private AtlasImage[] GameWonStars = new AtlasImage[3];
		[SerializeField] private GameObject[] StarsWonStars = new GameObject[3];

		[SerializeField] private GameObject AngelaWinPose;

		[SerializeField] private GameObject Flares;

		[SerializeField]
		[Header("Sequences")]
		private RavenSequence NormalEntrySequence;
		[SerializeField] private RavenSequence PregameEntrySequence;
		[SerializeField] private RavenSequence WinEntrySequence;
		[SerializeField] private RavenSequence BoosterToPregameEntrySequence;
		[SerializeField] private RavenSequence SmallBoosterPurchaseSequence;
		[SerializeField] private RavenSequence MediumBoosterPurchaseSequence;

		[SerializeField]
		[Header("Sfx")]
		private AudioEventObject StartGameAudioEvent;
		[SerializeField] private AudioEventObject Star1GameAudioEvent;
		[SerializeField] private AudioEventObject Star2GameAudioEvent;
		[SerializeField] private AudioEventObject Star3GameAudioEvent;

		[SerializeField]
		[Header("Animation Goals Elements")]
		private GoalUiController Goal1AnimationUiController;
		[SerializeField] private GoalUiController Goal2AnimationUiController;
		[SerializeField] private GameObject GoalsAnimationDuplicate;
		
		[SerializeField]
		[Header("Facebook")]
		private GameObject FacebookPanel;
		[SerializeField] private GameObject PnlFbConnect;
		[SerializeField] private GameObject PnlFbFriends;
		[SerializeField] private ScrollViewController LeaderboardScrollView;
		[SerializeField] private Transform InviteFriendsPanel;
		[SerializeField] private GameObject LoadingSpinner;

		[SerializeField] private Localizer GetGoldLabel;
		[SerializeField] private GameObject GetGoldLabelParent;

		[NonSerialized] public Action<int> OnAddCurrencyEventHandler;

		/// <summary>
		/// When true as the exit transition ends, the background stays active while the content is
		/// hidden; showing content resets it to false.
		/// </summary>
		public bool TransitioningToBoosterPurchase { get; private set; }

		/// <summary>
		/// Either 0 or the pending offset, as chosen by SetContentOffset; ApplyContentOffset adds
		/// it to ContentOffset.
		/// </summary>
		private float FacebookPanelOffset;

		private float ContentOffset;
		/// <summary>
		/// Written by each setup method; it has no effect until SetContentOffset(true) copies it
		/// into FacebookPanelOffset.
		/// </summary>
		private float PendingFacebookPanelOffset;

		/// <summary>
		/// Stored by the non-immediate SetContentVisibility; OnExitTransitionEnd hides content only
		/// while this is non-null, then clears it.
		/// </summary>
		private Action ExitTransitionDone;
		/// <summary>
		/// Set by the won setup so that leaving for the level tree still plays the exit transition.
		/// </summary>
		private bool ForceExitTransition;

		private int m_Score;

		protected override void Awake()
		{
			base.Awake();
			// As the scene had them: the score stands in its panel, the gold label in its parent.
			ScoreLabel.transform.SetParent(ScorePanel.transform, false);
			GetGoldLabel.transform.SetParent(GetGoldLabelParent.transform, false);
		}

		/// <summary>
		/// Setting stores the score and reformats the label; Refresh resets the label to 0 but
		/// leaves the stored value, so the getter can differ from what is shown.
		/// </summary>
		public int SetScoreText
		{
			get { return m_Score; }
			set
			{
				m_Score = value;
				SetScoreLabelText(m_Score);
			}
		}

		public bool IsBoosterPurchaseSequencePlaying
		{
			get { return SmallBoosterPurchaseSequence.Playing || MediumBoosterPurchaseSequence.Playing; }
		}

		public bool IsContentVisible
		{
			get { return ContentGameObject.activeInHierarchy; }
		}

		public override void OnStateEnter(Type previousStateType, object userData)
		{
			gameObject.SetActive(true);

			// Only the alpha is zeroed, so the background starts fully transparent on every entry
			// with its colour unchanged.
			Color color = BackgroundImage.color;
			color.a = 0;
			BackgroundImage.color = color;

			// All three cleanups run so that nothing from an earlier pre-game, lost or won display
			// remains; the setup for the current case is called separately.
			DoPreGameCleanup();
			DoGameWonCleanup();
			DoGameLostCleanup();

			// Angela in the top panel is hidden only when arriving from the resolving state;
			// OnStateExit shows her again unless the next state is the level tree.
			if (previousStateType == typeof(ResolvingSceneStateController))
			{
				GameUiController.Instance.TopPanelController.HideAngela();
			}

			base.OnStateEnter(previousStateType, userData);
		}

		public override void OnStateExit(Type nextStateType)
		{
			base.OnStateExit(nextStateType);

			// Booster sequences are snapped to their end and content is shown again before
			// deactivating, so the next entry starts with content and background active.
			FastforwardBoostersSequences();
			SetContentVisibility(true);
			gameObject.SetActive(false);

			if (nextStateType != typeof (LevelTreeSceneStateController))
			{
				GameUiController.Instance.TopPanelController.ShowAngela();
			}
		}

		public override void OnExitTransitionStart(Type nextStateType)
		{
			base.OnExitTransitionStart(nextStateType);

			// The goals animation duplicate is shown at exit only once the basic tutorial step is
			// done; SetActive is called only when the state differs.
			bool shouldBeVisible = Manager<TutorialManager>.Instance.IsTutorialStepDone("TutorialManager.State.Basic");
			if (GoalsAnimationDuplicate.activeSelf != shouldBeVisible)
			{
				GoalsAnimationDuplicate.SetActive(shouldBeVisible);
			}
		}

		public void DoPreGameSetup()
		{
			// The booster panel appears when either the displayed or the unlocked level is at
			// least 7, e.g. replaying level 3 after unlocking level 9 still shows it.
			const int boosterAvailableLevel = 7;

			if (UiData.DisplayLevel >= boosterAvailableLevel ||
				UiData.UnlockedLevel >= boosterAvailableLevel)
			{
				BoosterPanel.SetActive(true);
				// With boosters, one goal gives 190 on 3:2 screens or 210 otherwise, two goals
				// give 270; without boosters the offset is -40.
				if (UiData.Goal2Stats == null)
				{
					if (AspectInfo.GetAspectRatio() == AspectRatio.AspectRatio3_2)
					{
						ContentOffset = 190.0f;
					}
					else
					{
						ContentOffset = 210.0f;
					}
				}
				else
				{
					ContentOffset = 270.0f;
				}
			}
			else
			{
				BoosterPanel.SetActive(false);
				ContentOffset = -40;
			}

			// Used only if SetContentOffset(true) is called; e.g. two goals with the Facebook
			// panel put the content at 270 + 70 = 340.
			PendingFacebookPanelOffset = 70.0f;

			StarsElementController.gameObject.SetActive(true);
			StarsElementController.UpdateStars(UiData.Stars);

			PlayButton.SetActive(true);
			GoalsPanel.SetActive(true);

			// The top goals panel stays active but starts invisible through its alpha.
			TopGoalsPanel.alpha = 0;
		}

		public void DoPreGameCleanup()
		{
			BoosterPanel.SetActive(false);
			PlayButton.SetActive(false);
			StarsElementController.gameObject.SetActive(false);
			StarsElementController.Reset();
			GoalsPanel.SetActive(false);

			FastforwardBoostersSequences();
		}

		public void DoGameLostSetup()
		{
			// E.g. with the Facebook panel on a non-3:2 screen, ApplyContentOffset places the
			// content at -60 + 140 = 80.
			ContentOffset = -60;

			if (AspectInfo.GetAspectRatio() == AspectRatio.AspectRatio3_2)
			{
				PendingFacebookPanelOffset = 60.0f;
			}
			else
			{
				PendingFacebookPanelOffset = 140.0f;
			}

			ReplayButton.SetActive(true);
			GoalsPanel.SetActive(true);
			GameLostPanel.SetActive(true);
			CloseButton.SetActive(true);

			// Reads the goal stats from UiData, so Refresh must have run.
			PlayGameLostSequence();
		}

		public void DoGameLostCleanup()
		{
			ReplayButton.SetActive(false);
			GoalsPanel.SetActive(false);
			GameLostPanel.SetActive(false);
		}

		public void DoGameWonSetup()
		{
			// E.g. with the Facebook panel, the content ends at -250 + 30 = -220.
			ContentOffset = -250.0f;

			PendingFacebookPanelOffset = 30.0f;

			AngelaWinPose.SetActive(true);

			ScorePanel.SetActive(true);
			ContinueButton.SetActive(true);
			GameWonStarsElementController.gameObject.SetActive(true);
			CloseButton.SetActive(false);

			Flares.SetActive(true);

			BackgroundGameObject.SetActive(false);

			// The layout is computed once and the fitter then disabled, so the bottom panel stops
			// resizing while the won screen shows; cleanup re-enables it.
			BottomPanelContentFitter.SetLayoutVertical();
			BottomPanelContentFitter.enabled = false;

			DisplayRequiredNumberOfStars();
			
			ForceExitTransition = true;
		}

		public void DoGameWonCleanup()
		{
			// BackgroundGameObject, hidden by the won setup, is reactivated by
			// SetContentVisibility(true) in OnStateExit, not here.
			BottomPanelContentFitter.enabled = true;

			AngelaWinPose.SetActive(false);

			ScorePanel.SetActive(false);
			ContinueButton.SetActive(false);
			CloseButton.SetActive(true);
			GameWonStarsElementController.gameObject.SetActive(false);

			Flares.SetActive(false);

			ForceExitTransition = false;
		}

		/// <summary>
		/// Keeps x and sets y to ContentOffset + FacebookPanelOffset; the same y goes to the win
		/// sequence's position parameter. Call after a setup method and SetContentOffset.
		/// </summary>
		public void ApplyContentOffset()
		{
			ContentTransform.anchoredPosition = new Vector2(
				ContentTransform.anchoredPosition.x,
				ContentOffset + FacebookPanelOffset);

			WinEntrySequence.SetVectorParameter("position", new Vector4(0, ContentOffset + FacebookPanelOffset));
		}

		private void PlayGameLostSequence()
		{
			// Counts 0 to 2 goals; a goal without stats stays Failed, so its bool parameter is
			// false.
			int goalCount = 0;

			GoalStatus firstGoalSuccess = GoalStatus.Failed;
			GoalStatus secondGoalSuccess = GoalStatus.Failed;

			if (UiData.Goal1Stats != null)
			{
				goalCount++;
				firstGoalSuccess = UiData.IsGoal1Achieved;
				// The static and animated goal controllers get the same status so both show the
				// same result.
				Goal1UiController.SetAchieved(firstGoalSuccess, true);

				Goal1AnimationUiController.SetAchieved(firstGoalSuccess, true);
			}

			if (UiData.Goal2Stats != null)
			{
				goalCount++;
				secondGoalSuccess = UiData.IsGoal2Achieved;
				Goal2UiController.SetAchieved(secondGoalSuccess, true);

				Goal2AnimationUiController.SetAchieved(secondGoalSuccess, true);
			}

			// Parameters are set before Play.
			GameLostSequence.SetIntParameter("NumGoals", goalCount);
			GameLostSequence.SetBoolParameter("FirstGoalSuccess", firstGoalSuccess == GoalStatus.Achieved);
			GameLostSequence.SetBoolParameter("SecondGoalSuccess", secondGoalSuccess == GoalStatus.Achieved);
			GameLostSequence.Play();
		}

		private void DisplayRequiredNumberOfStars()
		{
			// Stars with an index below UiData.Stars are activated, e.g. 2 stars activates indexes
			// 0 and 1; every one is scaled to zero, so none shows until it is scaled up.
			for (int i = 0; i < StarsWonStars.Length; i++)
			{
				StarsWonStars[i].gameObject.SetActive(HasStarWithIndexBeenReached(i));
				StarsWonStars[i].transform.localScale = Vector3.zero;
			}
		}

		private bool HasStarWithIndexBeenReached(int index)
		{
			// With 0 stars no index counts as reached.
			return index < UiData.Stars;
		}

		public void Refresh(GameDialogSceneStateData uiData)
		{
			UiData = uiData;

			LevelText.Localize("level", uiData.DisplayLevel);
			
			// The label is reset to 0 without touching m_Score.
			SetScoreLabelText(0);
			UpdateBoosters();
		}

		public void SetGoldLabelText(int rewardValue)
		{
			GetGoldLabel.Localize("social.get_gold", rewardValue);
		}

		public void SetGoldLabelVisibility(bool visible)
		{
			GetGoldLabelParent.SetActive(visible);
		}

		private void SetScoreLabelText(int score)
		{
			ScoreLabel.Localize("game.mode.score", StringFormatHelper.FormatWithHairSpace(score));
		}

		private void UpdateBoosters()
		{
			// Without booster data the slots keep whatever they held before.
			if (UiData.BoosterData == null)
			{
				return;
			}

			int index = 0;
			for (int i = 0; i < UiData.BoosterData.Count; i++)
			{
				Model.BoosterData boosterData = UiData.BoosterData[i];
				// The used flag is cleared on every booster, including those not shown before the
				// game.
				boosterData.IsBoosterUsed = false;

				if (!boosterData.IsInPregame)
				{
					continue;
				}

				// The index counts only pregame boosters, so the k-th one goes to slot k; the data
				// may hold no more pregame boosters than there are slots, and unfilled slots keep
				// their old data.
				Boosters[index].BoosterData = boosterData;

				index++;
			}
		}

		public void FastforwardBoostersSequences()
		{
			for (int i = 0; i < Boosters.Length; i++)
			{
				Boosters[i].FastforwardPlayingSequences();
			}
		}

		public void SetBoosterUsed(int index, bool used)
		{
			// Nothing is called on the booster when its data already has the requested state.
			if (Boosters[index].BoosterData.IsBoosterUsed == used)
			{
				return;
			}

			Boosters[index].SetBoosterUsed(used);
		}

		public BoosterController GetBoosterButtonAtIndex(int index)
		{
			return Boosters[index];
		}

		public void SetBoosterLockedState(int currentLevel)
		{
			for (int i = 0; i < Boosters.Length; i++)
			{
				Boosters[i].SetBoosterLockedState(currentLevel);
			}
		}

		public void UpdateGoals(bool showGoalCompletedness)
		{
			// Every goal object is deactivated first and only those with stats are reactivated
			// below.
			Goal1UiController.gameObject.SetActive(false);
			Goal2UiController.gameObject.SetActive(false);

			Goal1AnimationUiController.gameObject.SetActive(false);
			Goal2AnimationUiController.gameObject.SetActive(false);

			GoalOneCompletedImage.gameObject.SetActive(showGoalCompletedness);
			GoalTwoCompletedImage.gameObject.SetActive(showGoalCompletedness);

			bool firstGoalVisible = UiData.Goal1Stats != null;
			bool secondGoalVisible = UiData.Goal2Stats != null;

			// Two goals enable the layout elements, use 275 high panels and a 59 left padding; one
			// or none use 210 and no padding.
			bool active = firstGoalVisible && secondGoalVisible;

			Goal1LayoutElement.enabled = active;
			Goal2LayoutElement.enabled = active;

			Goal1AnimatedLayoutElement.enabled = active;
			Goal2AnimatedLayoutElement.enabled = active;

			GoalsPanelLayoutElement.preferredHeight = active ? 275.0f : 210.0f;
			AnimatedGoalsPanelLayoutElement.preferredHeight = active ? 275.0f : 210.0f;

			AnimatedGoalsPanelLayoutElement.preferredHeight = active ? 275.0f : 210.0f;

			AnimatedGoalsPanelLayoutGroup.padding.left = active ? 59 : 0;

			if (firstGoalVisible)
			{
				Goal1UiController.gameObject.SetActive(true);
				Goal1AnimationUiController.gameObject.SetActive(true);

				Goal1UiController.SetGoalType(UiData.Goal1Stats.First, UiData.Goal1Stats.Second);
				Goal1AnimationUiController.SetGoalType(UiData.Goal1Stats.First, UiData.Goal1Stats.Second);
				
				// With two goals the second branch overwrites this with the plural header, so the
				// order of the branches matters.
				GoalsTextOnPreGame.Localize("game.header.goal");
				GoalsTextOnAnimation.Localize("game.header.goal");

			}

			if (secondGoalVisible)
			{
				Goal2UiController.gameObject.SetActive(true);
				Goal2AnimationUiController.gameObject.SetActive(true);

				Goal2UiController.SetGoalType(UiData.Goal2Stats.First, UiData.Goal2Stats.Second);
				Goal2AnimationUiController.SetGoalType(UiData.Goal2Stats.First, UiData.Goal2Stats.Second);

				GoalsTextOnPreGame.Localize("game.header.goals");
				GoalsTextOnAnimation.Localize("game.header.goals");

			}
		}

		public override SequenceMode GetEnterSequenceMode(Type previousStateType)
		{
			return SequenceMode.Transition;
		}

		public override SequenceMode GetExitSequenceMode(Type nextStateType)
		{
			// Leaving for the level tree skips the transition unless the won setup set
			// ForceExitTransition.
			if (nextStateType == typeof (LevelTreeSceneStateController) && !ForceExitTransition)
			{
				return SequenceMode.NoTransition;
			}

			return SequenceMode.Transition;
		}

		public void ResetAllGameWonStars()
		{
			for (int i = 0; i < GameWonStars.Length; i++)
			{
				GameWonStars[i].SetSpriteAndMaterialWithName("StarEmpty");
			}
		}

		/// <summary>
		/// State for a deferred visibility change requested by SetContentVisibility and applied in
		/// OnPreUpdate.
		/// </summary>
		private bool ShouldChangeContentOnNextFrame = false;
		private int FramesSinceContentVisibilityToggle = 0;
		private bool ChangedContentVisibilityValue = false;

		public override void OnPreUpdate(float deltaTime)
		{
			base.OnPreUpdate(deltaTime);

			if (ShouldChangeContentOnNextFrame)
			{
				// The counter starts at 0 and goes to 1 and then 2 on the first two calls; the
				// change is applied on the third OnPreUpdate after the request.
				if (FramesSinceContentVisibilityToggle > 1)
				{
					SetContentVisibility(ChangedContentVisibilityValue);
					ShouldChangeContentOnNextFrame = false;
				}
				else
				{
					FramesSinceContentVisibilityToggle++;
				}
			}
		}

		/// <summary>
		/// Sets the content visibility, and transitions if set to non-immediate.
		/// There are a few caveats. The first one is that there might be some artefacts visible in the Enter sequence
		/// until visibility is refreshed. The second one is that the Enter/Exit sequence are not called in this
		/// method, but rather a BoosterToPreGameEntrySequence is played.
		/// </summary>
		/// <param name="shown">Whether or not the content is shown.</param>
		/// <param name="immediate">Should transitions be skipped.</param>
		/// <param name="transitionDone">Delegate to be called on exit sequence done.</param>
		/// <param name="transitioningToBoosterPurchase">Is it transitioning to Booster Purchase.</param>
		public void SetContentVisibility(bool shown, bool immediate, Action transitionDone, bool transitioningToBoosterPurchase)
		{
			// Set even on the immediate path, though showing content resets it to false at once.
			TransitioningToBoosterPurchase = transitioningToBoosterPurchase;

			if (immediate)
			{
				SetContentVisibility(shown);
				return;
			}

			// A second request before the change is applied overwrites the value and the callback.
			// The immediate path does not touch the stored callback.
			ExitTransitionDone = transitionDone;
			ShouldChangeContentOnNextFrame = true;
			ChangedContentVisibilityValue = shown;
			FramesSinceContentVisibilityToggle = 0;

		}

		public void SetContentVisibility(bool shown)
		{
			if (shown)
			{
				TransitioningToBoosterPurchase = false;
				// Showing activates content and background at once, then plays the Enter part.
				ContentGameObject.SetActive(shown);
				BackgroundGameObject.SetActive(shown);

				BoosterToPregameEntrySequence.Play("Enter");
			}
			else
			{
				// Hiding keeps the objects active while Exit plays; they are deactivated in
				// OnExitTransitionEnd through this end delegate, which replaces any earlier one.
				BoosterToPregameEntrySequence.e_OnEndDelegate = sequence => OnExitTransitionEnd();
				BoosterToPregameEntrySequence.Play("Exit");
			}
		}

		public override void OnExitTransitionEnd()
		{
			base.OnExitTransitionEnd();

			// The hide and callback run only when a callback is stored.
			if (ExitTransitionDone != null)
			{
				ContentGameObject.SetActive(false);

				if (!TransitioningToBoosterPurchase)
				{
					// When heading to booster purchase the background stays, so only the content
					// disappears.
					BackgroundGameObject.SetActive(false);
				}

				ExitTransitionDone();
				// Cleared after the call so the callback runs once.
				ExitTransitionDone = null;
			}
		}

		public void SetNormalEnterSequence()
		{
			// Each of these setters stores one sequence in the inherited UiSequence.
			UiSequence = NormalEntrySequence;
		}

		public void SetPregameEnterSequence()
		{
			UiSequence = PregameEntrySequence;
		}

		public void SetWinSequenceScore()
		{
			// Uses UiData.Score, not the value set through SetScoreText.
			WinEntrySequence.SetIntParameter("score", UiData.Score);
		}

		public void SetWinEnterSequence()
		{
			UiSequence = WinEntrySequence;
		}

		public void PlayGameWonSting()
		{
			Manager<GameAudioManager>.Instance.MusicStateMachine.SetIntTriggerParameter(MusicSM.Parameters.Sting, MusicSM.Enum.Sting.Win);
		}

		public void PlayGameStartSfx()
		{
			StartGameAudioEvent.Play();
		}

		public void TryToPlayStarReachedSfx(int index)
		{
			// Only reached stars play a sound; indexes above 2 play nothing.
			if (!HasStarWithIndexBeenReached(index))
			{
				return;
			}

			if (index == 0)
			{
				Star1GameAudioEvent.Play();
			}
			else if (index == 1)
			{
				Star2GameAudioEvent.Play();
			}
			else if (index == 2)
			{
				Star3GameAudioEvent.Play();
			}
		}

		public void SetContentOffset(bool setHigher)
		{
			// This only chooses the offset; nothing moves until ApplyContentOffset runs.
			if (setHigher)
			{
				FacebookPanelOffset = PendingFacebookPanelOffset;
			}
			else
			{
				FacebookPanelOffset = 0;
			}
		}

		public void SetVisibilityForFacebookPanel(bool visible)
		{
			FacebookPanel.SetActive(visible);
		}

		public void SetVisibilityForFbButton(bool visible)
		{
			PnlFbConnect.SetActive(visible);
		}

		public void SetVisibilityForLeaderboard(bool visible)
		{
			PnlFbFriends.SetActive(visible);
		}

		public void SetVisibilityForFacebookLoadingSpinner(bool visible)
		{
			LoadingSpinner.SetActive(visible);
		}

		public void SetVisibilityForInviteFriends(bool visible)
		{
			InviteFriendsPanel.gameObject.SetActive(visible);
		}

		/// <summary>
		/// The player's entry is the one whose FriendData.LevelData is null. Positions come from
		/// list order, so the list must arrive ranked; e.g. a player at index 14 is added after ten
		/// friends with position 15.
		/// </summary>
		public void SetLeaderboardFriends(List<LeaderboardCellData> friends)
		{
			LeaderboardScrollView.Clear();

			LeaderboardCellData playerCell = null;

			for (int i = 0; i < friends.Count; i++)
			{
				LeaderboardCellData cellData = friends[i];
				bool isPlayer = cellData.FriendData.LevelData == null;

				if (i >= MaxShownFriends && !isPlayer)
				{
					continue;
				}

				cellData.FriendPosition = i + 1;
				LeaderboardScrollView.Add(cellData);

				if (isPlayer)
				{
					playerCell = cellData;
				}
			}
			
			// The invite panel is moved before the freshly added cells.
			InviteFriendsPanel.SetAsFirstSibling();

			// On an empty list the view stays cleared and is not refreshed or centred.
			if (friends.Count == 0)
			{
				return;
			}

			LeaderboardScrollView.RefreshView();
			LeaderboardScrollView.CenterOnCell(playerCell);
		}
	}
}
