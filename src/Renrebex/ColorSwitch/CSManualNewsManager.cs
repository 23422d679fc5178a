/*
 * Narrows the base manual-news rule for a placement: after the base rule passes, the news must be
 * ready, the network available and the displayed level at least 7.
 */
using Renrebex.ColorSwitch.Utils;
using Renrebex.Logic;
using Renrebex.Promo.News.Manual;

namespace Renrebex.ColorSwitch
{
	public class CSManualNewsManager : ManualNewsManager
	{
		const int ShowNewsAtLevel = 7;

		public override bool CanOpenManualNews (ManualNewsPlacementType placement)
		{
			// The base rule runs first, so a placement it rejects stays rejected whatever the
			// checks below would say.
			if(!base.CanOpenManualNews (placement))
			{
				return false;
			}

			if(!IsNewsReady)
			{
				return false;
			}

			if(!Renrebex.Common.AppPlugin.IsNetworkAvailable)
			{
				return false;
			}

			if (Manager<Main>.Instance.LevelManager.GetDisplayCurrentLevel () < ShowNewsAtLevel)
			{
				return false;
			}

			return true;
		}
	}
}
