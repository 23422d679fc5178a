/*
 * Names one save-me type and holds its bucket sequence models. The constructor requires a
 * non-empty Id and a list that passes Assert.HasLength.
 */
using System;
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.Hrle.Data
{

public class HrleSaveMeType
{
    public HrleSaveMeType(string id, List<BucketSequenceModel> bucketSequenceModels)
    {
        Assert.HasText(id, "id");
        // A null or empty model list is rejected, so every save-me type carries at least one
        // model.
        Assert.HasLength(bucketSequenceModels, "bucketSequenceModels");

        Id = id;
        BucketSequenceModels = bucketSequenceModels;
    }

    public string Id { get; private set; }
    public List<BucketSequenceModel> BucketSequenceModels { get; private set; }

    public override String ToString()
    {
        return String.Format("[HrleSaveMeType: Id={0}, BucketSequenceModels={1}]", Id,
                             StringUtils.CollectionToCommaDelimitedString(BucketSequenceModels));
    }
}

}
