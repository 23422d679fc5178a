/*
 * Describes one level by its world, stage and level indexes and carries optional overrides: move
 * count, three star score thresholds, a segment and a difficulty package. The constructor checks
 * the indexes, the move count range and the star score order, and requires at least one override.
 * ToString names the segment and package only by Id.
 */
using System;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.Hrle.Data
{

public class HrleLevel
{
    /// <summary>
    /// randomizedDifficultyPackage defaults to false and is stored without any check against
    /// difficultyPackage.
    /// </summary>
    public HrleLevel(int worldIndex,
                     int stageIndex,
                     int levelIndex,
                     int? moveCount,
                     int? firstStarScore,
                     int? secondStarScore,
                     int? thirdStarScore,
                     HrleSegment segment,
                     HrleDifficultyPackage difficultyPackage,
                     bool randomizedDifficultyPackage = false)
    {
        // Zero is a valid index for world, stage and level, and only negatives are rejected.
        Assert.IsTrue(worldIndex >= 0, "worldIndex must be >= 0");
        Assert.IsTrue(stageIndex >= 0, "stageIndex must be >= 0");
        Assert.IsTrue(levelIndex >= 0, "levelIndex must be >= 0");
        // A move count is optional, but when present it must lie in 1..200, so 200 passes and 201
        // fails.
        if (moveCount != null)
        {
            Assert.IsTrue(moveCount != null && moveCount > 0 && moveCount <= 200,
                          "moveCount must be > 0 and <= {0}", 200);
        }
        // Star scores come all or none: setting any one of them requires all three.
        if (firstStarScore != null || secondStarScore != null || thirdStarScore != null)
        {
            Assert.NotNull(firstStarScore, "firstStarScore must not be null");
            Assert.NotNull(secondStarScore, "secondStarScor must not be null");
            Assert.NotNull(thirdStarScore, "thirdStarScore must not be null");
            // The thresholds must be positive and strictly rising. For example, 100, 200, 300
            // passes, while 100, 100, 300 fails on the second score.
            Assert.IsTrue(firstStarScore != null && firstStarScore > 0, "firstStarScore must be > 0");
            Assert.IsTrue(secondStarScore != null && firstStarScore != null
                          && secondStarScore > firstStarScore,
                          "secondStarScore must be > firstStarScore");
            Assert.IsTrue(thirdStarScore != null && secondStarScore != null && thirdStarScore > secondStarScore,
                          "thirdStarScore must be > secondStarScore");
        }
        // Only firstStarScore is tested here, because the block above already forces all three
        // scores to be set together.
        Assert.IsTrue(moveCount != null || firstStarScore != null || segment != null || difficultyPackage != null,
                      "At least one data must be set");

        WorldIndex = worldIndex;
        StageIndex = stageIndex;
        LevelIndex = levelIndex;
        MoveCount = moveCount;
        FirstStarScore = firstStarScore;
        SecondStarScore = secondStarScore;
        ThirdStarScore = thirdStarScore;
        Segment = segment;
        DifficultyPackage = difficultyPackage;
        IsDifficultyPackageRandomized = randomizedDifficultyPackage;
    }

    public int WorldIndex { get; private set; }
    public int StageIndex { get; private set; }
    public int LevelIndex { get; private set; }
    public int? MoveCount { get; private set; }
    public int? FirstStarScore { get; private set; }
    public int? SecondStarScore { get; private set; }
    public int? ThirdStarScore { get; private set; }
    public HrleSegment Segment { get; private set; }
    public HrleDifficultyPackage DifficultyPackage { get; private set; }
    public bool IsDifficultyPackageRandomized { get; private set; }

    public override string ToString()
    {
        return String.Format("[HrleLevel: WorldIndex={0}, StageIndex={1}, LevelIndex={2}, MoveCount={3}, "
                             + "FirstStarScore={4}, SecondStarScore={5}, ThirdStarScore={6}, Segment={7}, "
                             + "DifficultyPackage={8}, IsDifficultyPackageRandomized={9}]",
                             WorldIndex, StageIndex, LevelIndex, MoveCount, FirstStarScore, SecondStarScore,
                             ThirdStarScore, Segment == null ? null : Segment.Id,
                             DifficultyPackage == null ? null : DifficultyPackage.Id, IsDifficultyPackageRandomized);
    }
}

}
