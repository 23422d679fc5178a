/*
 * Pairs a segment Id with its segmentation model. The constructor requires a non-empty Id and a
 * non-null model.
 */
using System;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.Hrle.Data
{

public class HrleSegment
{
    public HrleSegment(string id, HrleSegmentationModel segmentationModel)
    {
        Assert.HasText(id, "id");
        Assert.NotNull(segmentationModel, "segmentationModel");

        Id = id;
        SegmentationModel = segmentationModel;
    }

    public string Id { get; private set; }
    public HrleSegmentationModel SegmentationModel { get; private set; }

    public override String ToString()
    {
        return String.Format("[HrleSegment: Id={0}, SegmentationModel={1}]", Id, SegmentationModel);
    }
}

}
