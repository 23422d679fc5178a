/*
 * Keeps a fixed table of five BoosterData entries, three boosters and two power-ups, each pairing
 * a type with a currency id, texture name, purchase key, tutorial state key and an integer. Every
 * lookup goes through GetBoosterWithType, which returns the first matching entry or null. Spending
 * and granting pass the entry's CurrencyId to CurrencyManager and pick the category string from
 * whether the call comes from the pregame. Two dictionaries map the two power-up types between
 * BoosterType and PowerUpType. LevelManager and CurrencyManager are assigned from outside after
 * construction.
 */
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.Model;
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.Util;

namespace Renrebex.ColorSwitch
{
    public class BoosterManager
    {
        private const string Tag = "BoosterManager";
        public const string BoosterTwoDirectionalRemoverTextureName = "BoosterDirectional";
        public const string BoosterCrossRemoverTextureName = "BoosterCross";
        public const string BoosterRainbowTextureName = "BoosterMultiColor";
        public const string PowerUpColorRemoverTextureName = "ColorRemover";
        public const string PowerUpBlockRemoverTextureName = "BlockRemover";
        /// <summary>
        /// Filled once in the constructor. The readonly modifier only fixes the reference, so
        /// entries can still be added or removed, and lookups return the first match in list order.
        /// </summary>
        public readonly List<BoosterData> Boosters;
        public LevelManager LevelManager
        {
            private get;
            set;
        }
        /// <summary>
        /// Must be assigned before UsedBoostersWithId or RewardedBoostersWithId is called, because
        /// both call through it.
        /// </summary>
        public CSCurrencyManager CurrencyManager
        {
            private get;
            set;
        }
        /// <summary>
        /// Only BlockRemover and ColorRemover have entries, so the indexer throws
        /// KeyNotFoundException for RainbowBlock, TwoDirectionalRemover and CrossRemover.
        /// </summary>
        public Dictionary<BoosterType, PowerUpType> BoosterTypeToPowerUpType;
        public Dictionary<PowerUpType, BoosterType> PowerUpTypeToBoosterType;

        public BoosterManager()
        {
            this.Boosters = new List<BoosterData>(3);
            {
                // The flag is true for the three boosters, whose currency ids start with
                // "booster.", and false for the two power-ups, whose ids start with "power.".
                this.Boosters.Add(new BoosterData(BoosterType.RainbowBlock, 
                    true, "booster.rc", 
                    BoosterRainbowTextureName, 
                    "booster_purchase.booster3", "TutorialManager.State.Booster1", 7));
                this.Boosters.Add(new BoosterData(BoosterType.TwoDirectionalRemover, true,
                    "booster.tdc", BoosterTwoDirectionalRemoverTextureName,
                    "booster_purchase.booster1", "TutorialManager.State.Booster2", 21));
                this.Boosters.Add(new BoosterData(BoosterType.CrossRemover, true, "booster.cc",
                    BoosterCrossRemoverTextureName, "booster_purchase.booster2",
                    "TutorialManager.State.Booster3", 30));
                this.Boosters.Add(new BoosterData(BoosterType.BlockRemover, false, "power.brc",
                    PowerUpBlockRemoverTextureName, "booster_purchase.powerup1",
                    "TutorialManager.State.PowerUp1", 8));
                this.Boosters.Add(new BoosterData(BoosterType.ColorRemover, false, "power.crc",
                    PowerUpColorRemoverTextureName, "booster_purchase.powerup2",
                    "TutorialManager.State.PowerUp2", 19));
            }
            this.BoosterTypeToPowerUpType = new Dictionary<BoosterType, PowerUpType>
            {
                {
                    BoosterType.BlockRemover,
                    PowerUpType.BlockRemover
                },
                {
                    BoosterType.ColorRemover,
                    PowerUpType.ColorRemover
                }
            };
            this.PowerUpTypeToBoosterType = new Dictionary<PowerUpType, BoosterType>
            {
                {
                    PowerUpType.BlockRemover,
                    BoosterType.BlockRemover
                },
                {
                    PowerUpType.ColorRemover,
                    BoosterType.ColorRemover
                }
            };
        }
        /// <summary>
        /// Takes amount units of the entry's currency. For example, using one CrossRemover in the
        /// pregame takes 1 of "booster.cc" under "boosters", while the same call outside the
        /// pregame passes "powerups".
        /// </summary>
        public void UsedBoostersWithId(bool isInPregame, int amount, BoosterType type)
        {
            BoosterData boosterWithType = this.GetBoosterWithType(type);
            Assert.NotNull(boosterWithType, "BoosterManager", "Booster of type {1} does not exist!", type);
            this.CurrencyManager.TakeCurrency(boosterWithType.CurrencyId, amount, null, isInPregame?"boosters":"powerups", "use", true, true);
        }
        /// <summary>
        /// Grants currency through GotFreeCurrency instead of spending it. rewardType defaults to
        /// "video" and is passed straight through, alongside the same boosters or powerups choice
        /// as UsedBoostersWithId.
        /// </summary>
        public void RewardedBoostersWithId(BoosterType type, int amount, bool isInPregame, string rewardType = "video")
        {
            BoosterData boosterWithType = this.GetBoosterWithType(type);
            Assert.NotNull(boosterWithType, "BoosterManager", "Booster of type {0} does not exist!", type);
            this.CurrencyManager.GotFreeCurrency(boosterWithType.CurrencyId, amount, isInPregame?"boosters":"powerups", rewardType, true, true);
        }
        /// <summary>
        /// Scans the list in order and returns null when no entry has the type.
        /// </summary>
        private BoosterData GetBoosterWithType(BoosterType type)
        {
            for (int i = 0; i < this.Boosters.Count; i++)
            {
                if (this.Boosters[i].Type == type)
                {
                    return this.Boosters[i];
                }
            }
            return null;
        }

        /// <summary>
        /// True only when the entry's Amount is above zero, so a zero or negative count reports
        /// none.
        /// </summary>
        public bool HasAnyBoostersWithId(BoosterType type)
        {
            BoosterData boosterWithType = this.GetBoosterWithType(type);
            return boosterWithType.Amount > 0;
        }

        /// <summary>
        /// Reads Amount from the BoosterData entry rather than asking CurrencyManager for a
        /// balance.
        /// </summary>
        public int GetBoosterAmount(BoosterType type)
        {
            BoosterData boosterWithType = this.GetBoosterWithType(type);
            return boosterWithType.Amount;
        }
    }
}
