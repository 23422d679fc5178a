using System;
using System.Collections.Generic;
using Renrebex.Purchase;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// The player's lives: at most MaxLives, one regained every LifeRegenInterval while below that,
    /// or any number of plays while unlimited lives last. The times are kept with the lives, so
    /// lives come back while the game is closed too.
    /// </summary>
    public class MainGameLogic
    {
        public const int MaxLives = 5;
        public static readonly TimeSpan LifeRegenInterval = TimeSpan.FromMinutes(30);

        private const string LivesPref = "MainGameLogic.Lives";
        private const string NextLifeTimePref = "MainGameLogic.NextLifeTime";
        private const string UnlimitedLivesEndPref = "MainGameLogic.UnlimitedLivesEnd";

        private DateTime NextLifeTime;
        private bool WasUnlimited;
        private DateTime UnlimitedLivesEnd;

        /// <summary>
        /// Called with the lives after they change.
        /// </summary>
        public Action<int> OnLifeChange;

        /// <summary>
        /// Called with the lives when unlimited lives start or end.
        /// </summary>
        public Action<int> OnUnlimitedLifeChange;

        public int Lives { get; private set; }

        /// <summary>
        /// The coin purchases offered when the player runs out of lives.
        /// </summary>
        public List<PurchasePack> LifePurchaseOptions { get; set; } = new List<PurchasePack>();

        public bool HasMaxLives => Lives >= MaxLives;

        public bool HasLives => IsUnlimitedLivesActivated || Lives > 0;

        public bool IsUnlimitedLivesActivated => DateTime.UtcNow < UnlimitedLivesEnd;

        public TimeSpan TimeUntilNextFreeLife => HasMaxLives ? TimeSpan.Zero : Positive(NextLifeTime - DateTime.UtcNow);

        public TimeSpan TimeUntilUnlimitedLivesActivationEnd => Positive(UnlimitedLivesEnd - DateTime.UtcNow);

        private static TimeSpan Positive(TimeSpan timeSpan)
        {
            return timeSpan < TimeSpan.Zero ? TimeSpan.Zero : timeSpan;
        }

        public void Init()
        {
            Lives = UserPrefs.GetInt(LivesPref, MaxLives);
            NextLifeTime = new DateTime(long.Parse(UserPrefs.GetString(NextLifeTimePref, "0")), DateTimeKind.Utc);
            UnlimitedLivesEnd = new DateTime(long.Parse(UserPrefs.GetString(UnlimitedLivesEndPref, "0")), DateTimeKind.Utc);
            RegainLives();
        }

        /// <summary>
        /// Each frame: lives regained, and the end of unlimited lives told.
        /// </summary>
        public void Update()
        {
            RegainLives();
            if (WasUnlimited && !IsUnlimitedLivesActivated)
            {
                OnUnlimitedLifeChange?.Invoke(Lives);
            }
            WasUnlimited = IsUnlimitedLivesActivated;
        }

        /// <summary>
        /// Gives back the lives that the time passed has earned.
        /// </summary>
        public void RegainLives()
        {
            var lives = Lives;
            var now = DateTime.UtcNow;
            while (Lives < MaxLives && now >= NextLifeTime)
            {
                Lives++;
                NextLifeTime += LifeRegenInterval;
            }
            if (lives != Lives)
            {
                Save();
                OnLifeChange?.Invoke(Lives);
            }
        }

        /// <summary>
        /// A life is lost; the regain clock starts when the lives fall below the maximum.
        /// </summary>
        public void TakeLife()
        {
            if (IsUnlimitedLivesActivated || Lives == 0)
            {
                return;
            }
            if (HasMaxLives)
            {
                NextLifeTime = DateTime.UtcNow + LifeRegenInterval;
            }
            Lives--;
            Save();
            OnLifeChange?.Invoke(Lives);
        }

        /// <param name="source">Where the lives come from, as "social" or "purchase".</param>
        public void GiveLives(int count, string source)
        {
            Lives = Math.Min(MaxLives, Lives + count);
            Save();
            OnLifeChange?.Invoke(Lives);
        }

        public void ActivateUnlimitedLives(TimeSpan duration)
        {
            var now = DateTime.UtcNow;
            UnlimitedLivesEnd = (UnlimitedLivesEnd > now ? UnlimitedLivesEnd : now) + duration;
            Save();
            OnUnlimitedLifeChange?.Invoke(Lives);
        }

        private void Save()
        {
            UserPrefs.SetInt(LivesPref, Lives);
            UserPrefs.SetString(NextLifeTimePref, NextLifeTime.Ticks.ToString());
            UserPrefs.SetString(UnlimitedLivesEndPref, UnlimitedLivesEnd.Ticks.ToString());
            UserPrefs.SaveDelayed();
        }
    }
}
