/*
 * Keeps a count of bought save-mes in UserPrefs and picks which save-me type applies. HrleEngine
 * must be assigned before Init, which loads the count and looks up the "SaveMeT1" type.
 */
using Renrebex.ColorSwitch.Hrle;
using Renrebex.Logic;
using Renrebex.Util;
using Renrebex.ColorSwitch.Hrle.Data;

namespace Renrebex.ColorSwitch.GameLogic
{
	public class SaveMeHelper
	{
		private const string Tag = "SaveMeHelper";
		private const string TotalSaveMesBoughtPref = "SaveMeHelper.TotalSaveMesBought";

		private HrleSaveMeType FirstSaveMeType;

		public SaveMeHelper()
		{
		}

		public int TotalSaveMesBought
		{
			get;
			private set;
		}

		public HrleEngine HrleEngine
		{
			get;
			set;
		}

		public void Init()
		{
			TotalSaveMesBought = UserPrefs.GetInt( TotalSaveMesBoughtPref, 0 );
			FirstSaveMeType = HrleEngine.Config.SaveMeTypes[ "SaveMeT1" ];
		}

		public void ClearPrefs()
		{
			UserPrefs.Remove( TotalSaveMesBoughtPref );
			TotalSaveMesBought = 0;
		}

		public void OnSaveMeBought()
		{
			TotalSaveMesBought++;
			UserPrefs.SetInt( TotalSaveMesBoughtPref, TotalSaveMesBought );
			// Writes the new count, then calls SaveDelayed instead of saving directly.
			UserPrefs.SaveDelayed();
		}

		public HrleSaveMeType GetSaveMeType( CSLevelData level )
		{
			// The first type is used while at most two have been bought, so counts 0, 1 and 2 get
			// it. From 3 on, the level's difficulty package decides, or the result is null when
			// the level has no package.
			if ( TotalSaveMesBought <= 2 )
			{
				return FirstSaveMeType;
			}

			if ( level.HrleLevel == null )
			{
				return null;
			}
			if ( level.HrleLevel.DifficultyPackage == null )
			{
				return null;
			}
			return level.HrleLevel.DifficultyPackage.SaveMeType;
		}
	}
}
