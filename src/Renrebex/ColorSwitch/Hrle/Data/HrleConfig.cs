/*
 * Holds one parsed HRLE config as four collections: save-me types, difficulty packages and
 * segments keyed by string, plus an ordered list of levels. The constructor keeps the given
 * collection objects as they are and does no validation, so any of them may be null. ToString
 * prints a count and every entry for each collection.
 */
using System;
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.Hrle.Data
{

public class HrleConfig
{
    /// <summary>
    /// The caller's dictionaries and list are kept by reference, so changes the caller makes to
    /// them later show through these properties.
    /// </summary>
    public HrleConfig(Dictionary<string, HrleSaveMeType> saveMeTypes,
                      Dictionary<string, HrleDifficultyPackage> difficultyPackages,
                      Dictionary<string, HrleSegment> segments,
                      List<HrleLevel> levels)
    {
        SaveMeTypes = saveMeTypes;
        DifficultyPackages = difficultyPackages;
        Segments = segments;
        Levels = levels;
    }

    public Dictionary<string, HrleSaveMeType> SaveMeTypes { get; private set; }
    public Dictionary<string, HrleDifficultyPackage> DifficultyPackages { get; private set; }
    public Dictionary<string, HrleSegment> Segments { get; private set; }
    public List<HrleLevel> Levels { get; private set; }

    public override string ToString()
    {
        // Each block shows the count first, then one entry per line, indented by two tabs beneath
        // its heading.
        return String.Format("[HrleConfig:\n\t{0} SaveMeTypes:\n\t\t{1},\n\t{2} DifficultyPackages:\n\t\t{3},"
                             + "\n\t{4} Segments:\n\t\t{5},\n\t{6} Levels:\n\t\t{7}]",
                             CollectionUtils.Count(SaveMeTypes),
                             StringUtils.CollectionToDelimitedString(SaveMeTypes, "\n\t\t"),
                             CollectionUtils.Count(DifficultyPackages),
                             StringUtils.CollectionToDelimitedString(DifficultyPackages, "\n\t\t"),
                             CollectionUtils.Count(Segments),
                             StringUtils.CollectionToDelimitedString(Segments, "\n\t\t"),
                             CollectionUtils.Count(Levels),
                             StringUtils.CollectionToDelimitedString(Levels, "\n\t\t")
                           );
    }
}

}
