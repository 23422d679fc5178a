using System;
using System.Threading;
using Renrebex.ColorSwitch.Hrle.Data;
using Renrebex.Threading;
using Renrebex.Util;
using SimpleJSON;
using UnityEngine;

namespace Renrebex.ColorSwitch.Hrle {
    /// <summary>
    /// Loads and downloads the HRLE configuration. Save-me types and difficulty packages come from
    /// the cache, else from the bundled files; segments and levels only from the cache. A download
    /// fetches the configuration files that the grid lists (save-me types, difficulty packages,
    /// segments, levels, in that order; a file already cached from the same address is not fetched
    /// again; one whose address is left empty is loaded as above), on a thread, caches them and hands
    /// the new configuration back on the main thread.
    /// </summary>
    public class HrleWorker {
        private const string SegmentationModelPref = "HrleWorker.SegmentationModel";

        private readonly HrleUnmarshaller Unmarshaller = new HrleUnmarshaller();

        public HrleConfigHandler ConfigHandler { get; set; }

        public MainExecutor MainExecutor { get; set; }

        public HrleSegmentationModel LoadUserSegmentationModel() {
            var json = UserPrefs.GetJson(SegmentationModelPref);
            if (json == null) {
                return new HrleSegmentationModel(0, 0, 0);
            }
            return new HrleSegmentationModel(json["tIR"].AsDouble, json["f1"].AsDouble, json["f2"].AsDouble);
        }

        public void SaveUserSegmentationModel(HrleSegmentationModel model) {
            var json = new JSONClass();
            json["tIR"].AsDouble = model.TotalIapRevenue ?? 0;
            json["f1"].AsDouble = model.Feature1 ?? 0;
            json["f2"].AsDouble = model.Feature2 ?? 0;
            UserPrefs.SetJson(SegmentationModelPref, json);
            UserPrefs.SaveDelayed();
        }

        public HrleConfig LoadConfig() {
            return Unmarshal(LoadSaveMeTypes(), LoadDifficultyPackages(), ConfigHandler.LoadSegmentsCache(), ConfigHandler.LoadLevelsCache());
        }

        private JSONNode LoadSaveMeTypes() {
            return ConfigHandler.LoadSaveMeTypesCache() ?? ConfigHandler.LoadSaveMeTypesBundle();
        }

        private JSONNode LoadDifficultyPackages() {
            return ConfigHandler.LoadDifficultyPackagesCache() ?? ConfigHandler.LoadDifficultyPackagesBundle();
        }

        private HrleConfig Unmarshal(JSONNode saveMeTypesJ, JSONNode packagesJ, JSONNode segmentsJ, JSONNode levelsJ) {
            var saveMeTypes = Unmarshaller.UnmarshalSaveMeTypes(saveMeTypesJ);
            var packages = Unmarshaller.UnmarshalDifficultyPackages(packagesJ, saveMeTypes);
            var segments = Unmarshaller.UnmarshalSegments(segmentsJ);
            var levels = Unmarshaller.UnmarshalLevels(levelsJ, segments, packages);
            return new HrleConfig(saveMeTypes, packages, segments, levels);
        }

        public void DownloadConfig(JSONNode urlJ, HrleConfig config, Action<HrleConfig> callback) {
            new Thread(() => {
                HrleConfig downloaded = null;
                try {
                    downloaded = Unmarshal(
                        Fetch(urlJ[0], ConfigHandler.SaveMeTypeConfigCacheHandler.Url, LoadSaveMeTypes, ConfigHandler.FetchSaveMeTypes, ConfigHandler.SaveSaveMeTypesCache),
                        Fetch(urlJ[1], ConfigHandler.DifficultyPackageConfigCacheHandler.Url, LoadDifficultyPackages, ConfigHandler.FetchDifficultyPackages, ConfigHandler.SaveDifficultyPackagesCache),
                        Fetch(urlJ[2], ConfigHandler.SegmentConfigCacheHandler.Url, ConfigHandler.LoadSegmentsCache, ConfigHandler.FetchSegments, ConfigHandler.SaveSegmentsCache),
                        Fetch(urlJ[3], ConfigHandler.LevelConfigCacheHandler.Url, ConfigHandler.LoadLevelsCache, ConfigHandler.FetchLevels, ConfigHandler.SaveLevelsCache));
                } catch (Exception e) {
                    MainExecutor.Post(() => Debug.LogError("HrleWorker: download failed: " + e.Message));
                }
                MainExecutor.Post(() => callback(downloaded));
            }) { IsBackground = true }.Start();
        }

        private static JSONNode Fetch(JSONNode urlJ, string cachedUrl, Func<JSONNode> loadCache, Func<string, JSONNode> fetch, Action<JSONNode, string> saveCache) {
            var url = urlJ == null ? null : urlJ.Value;
            if (!StringUtils.HasText(url)) {
                return loadCache();
            }
            if (url == cachedUrl) {
                return loadCache();
            }
            var json = fetch(url);
            saveCache(json, url);
            return json;
        }
    }
}
