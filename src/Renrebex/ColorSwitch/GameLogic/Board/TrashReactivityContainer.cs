using System;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// The chance, in percent, of each way of picking the colours of trash: restrictive (no
    /// matches), random, epic and super epic (setting up matches).
    /// </summary>
    [Serializable]
    public class TrashReactivityContainer
    {
        public int RestrictiveChanceRate;
        public int RandomChanceRate;
        public int EpicChanceRate;
        public int SuperEpicChanceRate;

        public TrashReactivityContainer(int restrictiveChanceRate, int randomChanceRate, int epicChanceRate, int superEpicChanceRate)
        {
            RestrictiveChanceRate = restrictiveChanceRate;
            RandomChanceRate = randomChanceRate;
            EpicChanceRate = epicChanceRate;
            SuperEpicChanceRate = superEpicChanceRate;
        }

        /// <summary>
        /// One mode, drawn by the chances; None when they are all zero.
        /// </summary>
        public TrashReactivityMode PickMode()
        {
            var total = RestrictiveChanceRate + RandomChanceRate + EpicChanceRate + SuperEpicChanceRate;
            if (total <= 0)
            {
                return TrashReactivityMode.None;
            }
            var roll = GamePlayRandom.Next(total - 1);
            if ((roll -= RestrictiveChanceRate) < 0)
            {
                return TrashReactivityMode.Restrictive;
            }
            if ((roll -= RandomChanceRate) < 0)
            {
                return TrashReactivityMode.Random;
            }
            return roll - EpicChanceRate < 0 ? TrashReactivityMode.Epic : TrashReactivityMode.SuperEpic;
        }

        public override string ToString()
        {
            return $"TrashReactivity={RestrictiveChanceRate}/{RandomChanceRate}/{EpicChanceRate}/{SuperEpicChanceRate}";
        }
    }
}
