/*
 * Parses a saved level code into its three indices, reporting whether the parse succeeded.
 */
namespace Renrebex.ColorSwitch.User
{
    public static class PersistentUserData
    {
        /// <summary>
        /// Reads a level written as "world-stage-level", each a zero-based index.
        /// </summary>
        public static bool DecodeLevel(string encodedLevel, out int worldIndex, out int stageIndex, out int levelIndex)
        {
            // TryParse writes 0 on failure, so "2-x-1" returns false with world 2, stage 0 and
            // level 0.
            worldIndex = stageIndex = levelIndex = 0;
            // A null code is read as empty, which splits into one part and fails the three-part
            // check.
            var parts = (encodedLevel ?? string.Empty).Split('-');
            return parts.Length == 3
                   && int.TryParse(parts[0], out worldIndex)
                   && int.TryParse(parts[1], out stageIndex)
                   && int.TryParse(parts[2], out levelIndex);
        }
    }
}
