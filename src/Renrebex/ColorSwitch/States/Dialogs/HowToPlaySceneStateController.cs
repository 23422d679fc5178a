/*
 * Fills a scroll view with seven fixed help pages when the state is entered, then keeps one page
 * index in step with it from two sources. Button messages move the index and centre the scroll
 * view on it, and each pre-update reads the scroll view's target cell so swipes move the index
 * too. After any change, the "n / total" label and the visibility of the arrow buttons are
 * redrawn. A snap-ended handler plays the swipe sound; it is subscribed on enter and removed on
 * exit.
 */
using System;
using Renrebex.Audio;
using Renrebex.ColorSwitch.Analytics;
using Renrebex.ColorSwitch.UI;
using Renrebex.ColorSwitch.Ui.Cell;
using Renrebex.Logic;
using static Renrebex.Logic.AngelaSM.Enum;
using Renrebex.Logic.MessageEvents;
using Renrebex.UI;
using Renrebex.Ui;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Dialogs {
	public class HowToPlaySceneStateController : StateControllerBehaviour<HowToPlaySceneStateUiController, SceneStatePersistentData> {
		/// <summary>
		/// Counts the cells currently in the scroll view, so it is seven once SetScrollData has
		/// run.
		/// </summary>
		public int MaxNumOfPages => ScrollViewController.Count;

		[SerializeField]
		ScrollViewController ScrollViewController = null;

		[SerializeField]
		RectTransform CanvasRectTransform = null;

		[SerializeField]
		GameObject LeftButton = null;

		[SerializeField]
		GameObject RightButton = null;

		/// <summary>
		/// Zero-based index of the shown page; it doubles as the cell index passed to the scroll
		/// view.
		/// </summary>
		int CurrentPageNum;

		[SerializeField]
		[Header("Audio")]
		AudioEventObject PageSwipeAudioEvent = null;
		
		/// <summary>
		/// Starts false and is set true by the first OnPreUpdate, which returns without reading the
		/// scroll view; nothing here resets it, so only that one call is skipped.
		/// </summary>
		bool ShouldUpdateUi;

		protected override void OnStateEnter(Type previousStateType, object userData) {
			base.OnStateEnter(previousStateType, userData);

			SetScrollData();

			ScrollViewController.OnSnappingEnded += OnSnappingEnded;

			UpdatePageButtons();
			UpdatePageNum();
		}
		
		protected override void OnStateExit(Type nextStateType) {
			base.OnStateExit(nextStateType);
			ScrollViewController.OnSnappingEnded -= OnSnappingEnded;
		}

		public override void OnPreUpdate(float deltaTime) {
			base.OnPreUpdate(deltaTime);

			if (!ShouldUpdateUi) {
				ShouldUpdateUi = true;
				
				return;
			}
			
			// Bounds-checks TargetIndex against 0..Count-1 before indexing. For example, a swipe
			// that settles on cell 3 gives PageIndex 3, so the label becomes "4" of "7".
			if (ScrollViewController.Count > 0 && ShouldUpdateUi &&
			    ScrollViewController.TargetIndex < ScrollViewController.Count && ScrollViewController.TargetIndex > -1) {
				var pageData = (PageCellData)ScrollViewController[ScrollViewController.TargetIndex];
				if (CurrentPageNum != pageData.PageIndex) {
					CurrentPageNum = pageData.PageIndex;
					UpdatePageNum();
					UpdatePageButtons();
				}
			}
		}

		public override bool OnMessageEvent(MessageEvent msgEvent) {
			switch (msgEvent.EventId) {
				case (int)MenuBarMessages.EVENT_ON_INFO_DONE_CLICKED:
				case (int)MsgEventMessages.EVENT_ON_BACK:
					SceneStateManager.Instance.SetParameterIntTrigger((int)SceneStateMachineTriggerTypes.ShowDialogs,
						(int)DialogsStateMachine.States.InvisibleState);
					return true;
				case (int)HowToPlayMsgs.EVENT_ON_PAGE_NEXT_CLICKED:
					MovePageRight();
					UpdatePageNum();
					UpdatePageButtons();
					return true;
				case (int)HowToPlayMsgs.EVENT_ON_PAGE_PREVIOUS_CLICKED:
					MovePageLeft();
					UpdatePageNum();
					UpdatePageButtons();
					return true;
			}

			return base.OnMessageEvent(msgEvent);
		}

		/// <summary>
		/// Does nothing on the last page, so the index never goes past MaxNumOfPages - 1.
		/// </summary>
		void MovePageRight() {
			if (CurrentPageNum == MaxNumOfPages - 1)
				return;

			CurrentPageNum++;
			ScrollViewController.CenterOnCellAnimated(CurrentPageNum, false);
		}

		void MovePageLeft() {
			if (CurrentPageNum == 0)
				return;

			CurrentPageNum--;
			ScrollViewController.CenterOnCellAnimated(CurrentPageNum, false);
		}

		void SetScrollData() {
			// Clearing first keeps the list at seven entries when the state is entered again.
			ScrollViewController.Clear();

			// Each PageIndex equals the cell's position in the list, because OnPreUpdate compares
			// PageIndex with CurrentPageNum and the move methods use CurrentPageNum as the cell
			// index.
			var dataOne = new PageCellDataOne(0, CanvasRectTransform);
			ScrollViewController.Add(dataOne);

			var dataTwo = new PageCellDataTwo(1, CanvasRectTransform);
			ScrollViewController.Add(dataTwo);

			var dataThree = new PageCellDataThree(2, CanvasRectTransform);
			ScrollViewController.Add(dataThree);

			var dataFour = new PageCellDataFour(3, CanvasRectTransform);
			ScrollViewController.Add(dataFour);

			var dataFive = new PageCellDataFive(4, CanvasRectTransform);
			ScrollViewController.Add(dataFive);

			var dataSix = new PageCellDataSix(5, CanvasRectTransform);
			ScrollViewController.Add(dataSix);

			var dataSeven = new PageCellDataSeven(6, CanvasRectTransform);
			ScrollViewController.Add(dataSeven);

			ScrollViewController.RefreshView();
		}

		void OnSnappingEnded() {
			PageSwipeAudioEvent.Play();
		}

		void UpdatePageNum() {
			// Shows a 1-based page number: index 0 with seven pages gives "1" and "7".
			UiController.ChangeCurrentPageText((CurrentPageNum + 1).ToString(), MaxNumOfPages.ToString());
		}

		void UpdatePageButtons() {
			// The first page hides the left arrow and the last page hides the right arrow; every
			// page between them shows both.
			if (CurrentPageNum == 0) {
				LeftButton.SetActive(false);
				RightButton.SetActive(true);
			}

			else if (CurrentPageNum == MaxNumOfPages - 1) {
				RightButton.SetActive(false);
				LeftButton.SetActive(true);
			}

			else {
				LeftButton.SetActive(true);
				RightButton.SetActive(true);
			}
		}
	}
}
