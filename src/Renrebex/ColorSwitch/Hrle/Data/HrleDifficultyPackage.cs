/*
 * Holds one named difficulty package whose parts are all optional: power bar points, a save-me
 * type, trash reactivity and bucket sequence models. The constructor rejects a package without an
 * Id, a package with zero or negative power bar points, and a package with none of the four parts
 * set.
 */
using System;
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.Hrle.Data
{

public class HrleDifficultyPackage
{
    public HrleDifficultyPackage(string id,
                                 int? powerBarPoints,
                                 HrleSaveMeType saveMeType,
                                 TrashReactivityContainer trashReactivity,
                                 List<BucketSequenceModel> bucketSequenceModels)
    {
        Assert.HasText(id, "id");
        // Power bar points are checked only when present, so null passes, 5 passes and 0 fails.
        if (powerBarPoints != null)
        {
            Assert.IsTrue(powerBarPoints != null && powerBarPoints > 0, "powerBarPoints must be > 0");
        }
        // A package with just an Id and every part null fails here.
        Assert.IsTrue(powerBarPoints != null || saveMeType != null
                      || trashReactivity != null || bucketSequenceModels != null,
                      "At least one data must be set");

        Id = id;
        PowerBarPoints = powerBarPoints;
        SaveMeType = saveMeType;
        TrashReactivity = trashReactivity;
        BucketSequenceModels = bucketSequenceModels;
    }

    public string Id { get; private set; }
    public int? PowerBarPoints { get; private set; }
    public HrleSaveMeType SaveMeType { get; private set; }
    public TrashReactivityContainer TrashReactivity { get; private set; }
    public List<BucketSequenceModel> BucketSequenceModels { get; private set; }

    public override String ToString()
    {
        // Only the save-me type's Id is printed, not its bucket list.
        return String.Format("[HrleDifficultyPackage: Id={0}, PowerBarPoints={1}, SaveMeType={2}, {3}, "
                             + "BucketSequenceModels={4}]",
                             Id, PowerBarPoints, (SaveMeType == null ? null : SaveMeType.Id), TrashReactivity,
                             StringUtils.CollectionToCommaDelimitedString(BucketSequenceModels));
    }
}

}
