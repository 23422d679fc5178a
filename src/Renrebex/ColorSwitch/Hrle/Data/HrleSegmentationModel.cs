/*
 * Holds the optional numeric values that describe a segment: total in-app purchase revenue and two
 * features. Any of them may be null, and the constructor does no validation.
 */
using System;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.Hrle.Data
{

public class HrleSegmentationModel
{
    public HrleSegmentationModel(double? totalIapRevenue, double? feature1, double? feature2)
    {
        TotalIapRevenue = totalIapRevenue;
        Feature1 = feature1;
        Feature2 = feature2;
    }

    /// <summary>
    /// Unlike the two features, TotalIapRevenue has an internal setter, so code in the same
    /// assembly can change it after construction.
    /// </summary>
    public double? TotalIapRevenue { get; internal set; }
    public double? Feature1 { get; private set; }
    public double? Feature2 { get; private set; }

    public override String ToString()
    {
        return String.Format("[HrleSegmentationModel: TotalIapRevenue={0}, Feature1={1}, Feature2={2}]",
                             TotalIapRevenue, Feature1, Feature2);
    }
}

}
