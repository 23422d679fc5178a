using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.Model {
    /// <summary>
    /// A booster (used before a level) or power-up (used in play): its currency, picture, name key,
    /// tutorial key and the level it unlocks at. Its amount is its currency's balance.
    /// </summary>
    public class BoosterData {
        public BoosterData(BoosterType type, bool isInPregame, string currencyId, string textureName, string nameLocalization, string tutorialPrefKey, int unlockLevel) {
            Type = type;
            IsInPregame = isInPregame;
            CurrencyId = currencyId;
            TextureName = textureName;
            NameLocalization = nameLocalization;
            TutorialPrefKey = tutorialPrefKey;
            UnlockLevel = unlockLevel;
        }

        public BoosterType Type { get; private set; }

        public bool IsInPregame { get; private set; }

        public string CurrencyId { get; private set; }

        public string TextureName { get; private set; }

        public string NameLocalization { get; private set; }

        public string TutorialPrefKey { get; private set; }

        public int UnlockLevel { get; private set; }

        /// <summary>
        /// Equipped for the next level.
        /// </summary>
        public bool IsBoosterUsed { get; set; }

        public int Amount => Manager<Main>.Instance.CurrencyManager.GetBalance(CurrencyId);
    }
}
