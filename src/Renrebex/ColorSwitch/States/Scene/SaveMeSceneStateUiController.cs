/*
 * Shows the offer to continue after a lost game: SetData fills the extra-moves count and coin
 * price from the dialog's purchase pack, and Angela's single clip is scrubbed by hand instead of
 * played. PrepareAngelaAnimation must run first: it selects the clip, sets its speed to zero and
 * samples the first frame. Each set of AngelaAnimationSample then moves to a normalized time, 0
 * the start and 1 the end, and samples that pose. Enter and exit both use transitions, and
 * entering hides Angela in the top panel.
 */
using System;
using Renrebex.Audio;
using Renrebex.ColorSwitch.Purchasing;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.UI;
using Renrebex.ColorSwitch.UI.Controller.SaveMe;
using Renrebex.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.States.Scene
{
	public class SaveMeSceneStateUiController : StateSequencerUiBehaviour
	{
		private const string AngelaAnimationName = "Take 001";

		[SerializeField] private AtlasText ExtraMovesAtlasText;
		[SerializeField] private Text ExtraMovesPriceLabel;

		[SerializeField] private AudioEventObject CoinsSpentAudio;

		[SerializeField] private Animation AngelaAnimation;

		public override SequenceMode GetEnterSequenceMode(Type previousStateType)
		{
			return SequenceMode.Transition;
		}

		public override SequenceMode GetExitSequenceMode(Type nextStateType)
		{
			return SequenceMode.Transition;
		}

		public override void OnStateEnter(Type previousStateType, object userData)
		{
			gameObject.SetActive(true);

			GameUiController.Instance.TopPanelController.HideAngela();
			base.OnStateEnter(previousStateType, userData);
		}

		public override void OnStateExit(Type nextStateType)
		{
			base.OnStateExit(nextStateType);

			gameObject.SetActive(false);
		}

		public void SetData(GameLostDialogStateData dialogData)
		{
			int movesAmount = CsPurchaseHelper.GetMovesAmount(dialogData.PurchasePack.GridPack);
			int priceInCoins = CsPurchaseHelper.GetPriceInCoins(dialogData.PurchasePack.GridPack);

			// E.g. 5 moves shows as +5.
			ExtraMovesAtlasText.Text = string.Format("+{0}", movesAmount);
			ExtraMovesPriceLabel.text = string.Format("{0} [0]", priceInCoins);
		}

		public void PlayCoinsSpentAudio()
		{
			// Without an assigned audio event nothing plays.
			if (CoinsSpentAudio != null)
			{
				CoinsSpentAudio.Play();
			}
		}

		public float AngelaAnimationSample
		{
			// The getter always returns 0; only the setter moves the animation.
			get { return 0.0f; }
			set
			{
				AngelaAnimation[AngelaAnimationName].normalizedTime = value;
				AngelaAnimation.Sample();
			}
		}

		public void PrepareAngelaAnimation()
		{
			AngelaAnimation.clip = AngelaAnimation[AngelaAnimationName].clip;
			AngelaAnimation[AngelaAnimationName].blendMode = AnimationBlendMode.Blend;
			// Speed zero keeps Play from advancing the clip, so only Sample changes the pose.
			AngelaAnimation[AngelaAnimationName].speed = 0.0f;
			AngelaAnimation[AngelaAnimationName].time = 0.0f;
			AngelaAnimation.Play();
			AngelaAnimation.Sample();
		}
	}
}
