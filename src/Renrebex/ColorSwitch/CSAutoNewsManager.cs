/*
 * Allows automatic news only when the news is ready, the network is available, no dialog is open
 * and the displayed current level is at least 7.
 */
using Renrebex.ColorSwitch.Utils;
using Renrebex.Promo.News.Auto;

namespace Renrebex.ColorSwitch
{
	public class CSAutoNewsManager : AutoNewsManager
	{
		/// <summary>
		/// At level 6 the last check below returns false; from level 7 on it passes.
		/// </summary>
		const int ShowNewsAtLevel = 7;

		public virtual bool CanOpenAutoNews ()
		{
			if(!IsNewsReady)
			{
				return false;
			}

			if(!Renrebex.Common.AppPlugin.IsNetworkAvailable)
			{
				return false;
			}

			if (SceneStateUtils.IsAnyDialogOpen)
			{
				return false;
			}

			if (Logic.Manager<Main>.Instance.LevelManager.GetDisplayCurrentLevel () < ShowNewsAtLevel)
			{
				return false;
			}

			return true;
		}
	}
}
