using Renrebex.Util;

namespace Renrebex.ColorSwitch.Utils {
    /// <summary>
    /// The player's rating of each finished world, kept in the preferences: 0 when not rated, else
    /// the chosen emoji's index plus one.
    /// </summary>
    public static class OutfitRatingHelper {
        private const string RatingPrefKey = "OutfitRating.World";

        public static int GetRating(int worldIndex) {
            return UserPrefs.GetInt(RatingPrefKey + worldIndex, 0);
        }

        public static void SetRating(int worldIndex, int rating) {
            UserPrefs.SetInt(RatingPrefKey + worldIndex, rating);
            UserPrefs.SaveDelayed();
        }
    }
}
