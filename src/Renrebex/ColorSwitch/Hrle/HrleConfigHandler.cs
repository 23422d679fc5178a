/*
 * Groups four cache handlers, one each for save-me types, difficulty packages, segments and
 * levels, each backed by its own file. Most public methods simply forward to the matching handler.
 * Save-me types and difficulty packages also have JSON bundled as resources, which is read through
 * ResourceManager. Set MainExecutor first, then call Init before any load, save or fetch.
 */
using Renrebex.Util.Io;
using Renrebex.ColorSwitch.Analytics;
using Renrebex.ColorSwitch.Hrle.Data;
using Renrebex.Threading;
using Renrebex.Util;
using Renrebex.Web;
using SimpleJSON;
using UnityEngine;

namespace Renrebex.ColorSwitch.Hrle {
public class HrleConfigHandler
{

    public const string Tag = "HrleConfigHandler";
    /// <summary>
    /// Resource names of the bundled JSON for save-me types and difficulty packages.
    /// </summary>
    public const string BundledSaveMeTypeJsonFile = "hrle-savemes.json";
    public const string BundledDifficultyPackageJsonFile = "hrle-diffpacks.json";

    /// <summary>
    /// The four handlers are created once in the constructor and never replaced; Init only
    /// configures them.
    /// </summary>
    internal readonly HrleConfigCacheHandler SaveMeTypeConfigCacheHandler;
    internal readonly HrleConfigCacheHandler DifficultyPackageConfigCacheHandler;
    internal readonly HrleConfigCacheHandler SegmentConfigCacheHandler;
    internal readonly HrleConfigCacheHandler LevelConfigCacheHandler;

    public MainExecutor MainExecutor { get; set; }

    public HrleConfigHandler()
    {
        SaveMeTypeConfigCacheHandler = new HrleConfigCacheHandler();
        DifficultyPackageConfigCacheHandler = new HrleConfigCacheHandler();
        SegmentConfigCacheHandler = new HrleConfigCacheHandler();
        LevelConfigCacheHandler = new HrleConfigCacheHandler();
    }

    public void ClearPrefs() {
        SaveMeTypeConfigCacheHandler.ClearPrefs();
        DifficultyPackageConfigCacheHandler.ClearPrefs();
        SegmentConfigCacheHandler.ClearPrefs();
        LevelConfigCacheHandler.ClearPrefs();
    }

    /// <summary>
    /// For each handler, the file name is set before its Init because Init builds the file path
    /// from it.
    /// </summary>
    public void Init() {
        SaveMeTypeConfigCacheHandler.FileName = "O7SaveMeHrleConfig.json";
        DifficultyPackageConfigCacheHandler.FileName = "O7DiffPackHrleConfig.json";
        SegmentConfigCacheHandler.FileName = "O7SegmentHrleConfig.json";
        LevelConfigCacheHandler.FileName = "O7LevelHrleConfig.json";

        // MainExecutor is copied into the handlers at this moment, so a value assigned to this
        // class after Init does not reach them.
        SaveMeTypeConfigCacheHandler.MainExecutor = MainExecutor;
        DifficultyPackageConfigCacheHandler.MainExecutor = MainExecutor;
        SegmentConfigCacheHandler.MainExecutor = MainExecutor;
        LevelConfigCacheHandler.MainExecutor = MainExecutor;

        SaveMeTypeConfigCacheHandler.Init();
        DifficultyPackageConfigCacheHandler.Init();
        SegmentConfigCacheHandler.Init();
        LevelConfigCacheHandler.Init();
    }
    
    /// <summary>
    /// The `as` cast yields null if the resource is not a TextAsset, and reading .text then throws
    /// NullReferenceException. The same holds for the difficulty package bundle below.
    /// </summary>
    public JSONNode LoadSaveMeTypesBundle()
    {
        TextAsset textAsset = ResourceManager.Load(BundledSaveMeTypeJsonFile) as TextAsset;
        return JSON.Parse(textAsset.text);
    }
    
    public JSONNode LoadDifficultyPackagesBundle()
    {
        TextAsset textAsset = ResourceManager.Load(BundledDifficultyPackageJsonFile) as TextAsset;
        return JSON.Parse(textAsset.text);
    }
    
    /// <summary>
    /// Each Load*Cache returns the cached content node, or null when its file could not be read.
    /// </summary>
    public JSONNode LoadSaveMeTypesCache()
    {
        return SaveMeTypeConfigCacheHandler.LoadCache();
    }
    
    public JSONNode LoadDifficultyPackagesCache()
    {
        return DifficultyPackageConfigCacheHandler.LoadCache();
    }

    public JSONNode LoadSegmentsCache()
    {
        return SegmentConfigCacheHandler.LoadCache();
    }

    public JSONNode LoadLevelsCache()
    {
        return LevelConfigCacheHandler.LoadCache();
    }

    /// <summary>
    /// Each Save*Cache writes the content together with the URL it came from, so Url can be
    /// restored on the next load.
    /// </summary>
    public void SaveSaveMeTypesCache(JSONNode cacheJ, string url)
    {
        SaveMeTypeConfigCacheHandler.SaveCache(cacheJ, url);
    }

    public void SaveDifficultyPackagesCache(JSONNode cacheJ, string url)
    {
        DifficultyPackageConfigCacheHandler.SaveCache(cacheJ, url);
    }

    public void SaveSegmentsCache(JSONNode cacheJ, string url)
    {
        SegmentConfigCacheHandler.SaveCache(cacheJ, url);
    }

    public void SaveLevelsCache(JSONNode cacheJ, string url)
    {
        LevelConfigCacheHandler.SaveCache(cacheJ, url);
    }

    /// <summary>
    /// Each Fetch* blocks for up to two minutes and throws RestCallException on an invalid or empty
    /// body. Nothing is cached unless the caller then calls the matching Save*Cache.
    /// </summary>
    public JSONNode FetchSaveMeTypes(string url)
    {
        return SaveMeTypeConfigCacheHandler.Fetch(url);
    }

    public JSONNode FetchDifficultyPackages(string url)
    {
        return DifficultyPackageConfigCacheHandler.Fetch(url);
    }

    public JSONNode FetchSegments(string url)
    {
        return SegmentConfigCacheHandler.Fetch(url);
    }

    public JSONNode FetchLevels(string url)
    {
        return LevelConfigCacheHandler.Fetch(url);
    }
}

}
