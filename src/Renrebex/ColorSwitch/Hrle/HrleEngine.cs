/*
 * Chooses per-level difficulty settings for the player from a downloaded config. Init loads the
 * saved user segmentation model and config through HrleWorker. It applies grid data right away if
 * the grid is ready and again on each later event -20. That data sets the randomization
 * probability and may update and save the user's total IAP revenue. It can also start a config
 * download that replaces Config and fires event 50. Level lookups match configured levels by
 * world, stage and level index and by the segment nearest the user, and may swap in a random
 * difficulty package.
 */
using System;
using Renrebex.ColorSwitch.Hrle.Data;
using Renrebex.Util.Collection;

namespace Renrebex.ColorSwitch.Hrle {
    public sealed class HrleEngine {
        private const string Tag = "HrleEngine";

        public HrleSegmentationModel UserSegmentationModel { get; private set; }
        public HrleConfig Config {get; private set;}
        public Event.EventBus EventBus { get; set; }
        public Grid.GridManager GridManager { get; set; }
        public HrleWorker HrleWorker { get; set; }
        public Renrebex.Analytics.BigQuery.BigQueryTracker BqTracker { get; set; }

        /// <summary>
        /// Chance that a level lookup swaps in a random difficulty package. It is set from ext.cDP
        /// on each grid load and stays 0 until the first one.
        /// </summary>
        private double LevelDifficultyChangeProbability;

        public HrleEngine() {
        }

        /// <summary>
        /// Config and the user model are loaded first because OnGridLoad reads the model and
        /// UpdateConfig hands the current Config to the download. Grid data that is already there
        /// is applied at once, and the listener covers every later grid load.
        /// </summary>
        public void Init() {
            UserSegmentationModel = HrleWorker.LoadUserSegmentationModel();
            Config = HrleWorker.LoadConfig();

            if (GridManager.Ready) {
                OnGridLoad(GridManager.JsonData);
            }
            EventBus.AddListener(-20, eventData => {
                OnGridLoad((SimpleJSON.JSONNode)eventData);
            });
            LogConfig(Config);
        }

        /// <summary>
        /// A config download starts only when cIsCs is an array.
        /// </summary>
        private void OnGridLoad(SimpleJSON.JSONNode dataJ) {
            LevelDifficultyChangeProbability = dataJ["ext"]["cDP"].AsDouble;
            bool writeChanges = UpdateTotalIapRevenue(dataJ);
            if (writeChanges) {
                UpdateSegmentationModel(true);
            }
            var urlJ = Json.SimpleJsonUtils.EnsureJsonArray(dataJ["cIsCs"]);
            if (urlJ != null) {
                UpdateConfig(urlJ);
            }
        }

        /// <summary>
        /// Returns true only when ext.sFs.tIR is present and not almost equal to the stored
        /// revenue, after writing the new value into the model. For example, stored 4.99 and
        /// received 9.98 gives true, while received 4.99 gives false.
        /// </summary>
        private bool UpdateTotalIapRevenue(SimpleJSON.JSONNode dataJ) {
            var tIRJ = dataJ["ext"]["sFs"]["tIR"];
            if (tIRJ == null) {
                return false;
            }
            double tIR = tIRJ.AsDouble;
            if (Util.FloatingPointUtils.AreAlmostEqual(tIR, UserSegmentationModel.TotalIapRevenue.Value)) {
                return false;
            }
            UserSegmentationModel.TotalIapRevenue = tIR;
            return true;
        }

        private void UpdateConfig(SimpleJSON.JSONNode urlJ) {
            // A null result keeps the current Config. A new one replaces it, and event 50 tells
            // listeners about the change.
            Action<HrleConfig> callback = (config) => {
                if (config == null) {
                    return;
                }
                Config = config;
                LogConfig(Config);
                EventBus.FireEvent(50);
            };
            HrleWorker.DownloadConfig(urlJ, Config, callback);
        }

        private void LogConfig(HrleConfig config) {
            if (config == null) {
                return;
            }
        }

        private void UpdateSegmentationModel(bool writeChanges) {
            if (writeChanges) {
                HrleWorker.SaveUserSegmentationModel(UserSegmentationModel);
            }
        }


        /// <summary>
        /// Sends one user-features row: P1 is the segment id when the level has one, P3 is the
        /// random-pool flag, P4 is the display level, and the remaining values go into JSON custom
        /// data.
        /// </summary>
        public void CreateUserFeaturesAnalyticsEvent(GameLogic.GameData game) {
            var eventBuilder = BqTracker.CreateBuilder("hrle", "user-features", false);
            // A dummy builder means the row would go nowhere, so the method returns before
            // computing anything.
            if (eventBuilder is Renrebex.Analytics.BigQuery.DummyBigQueryEventBuilder) {
                return;
            }
            if (game.LevelData.HrleLevel != null && game.LevelData.HrleLevel.Segment != null) {
                eventBuilder.SetP1(game.LevelData.HrleLevel.Segment.Id);
            }
            eventBuilder.SetP3(IsRandomPoolUser ? 1 : 0);
            eventBuilder.SetP4(game.DisplayLevel);
            // Average frame rate since startup: 3000 frames over 60 unscaled seconds gives 50.
            int fps = (int) (UnityEngine.Time.frameCount/UnityEngine.Time.unscaledTime);
            // The int cast below truncates this, so 2.9 days is sent as 2.
            var daysSinceInstall = (DateTime.UtcNow - Logic.Manager<Main>.Instance.AppSession.FirstStartTime.ToUniversalTime()).TotalDays;
            var jsonData = new SimpleJSON.JSONClass();
            if ((double)UserSegmentationModel.TotalIapRevenue > 0) {
                jsonData["totalIapRevenue"].AsDouble = (double)UserSegmentationModel.TotalIapRevenue;
            }
            jsonData["fps"].AsInt = fps;
            jsonData["platform"] = Renrebex.Common.AppPlugin.Platform;
            jsonData["daysSinceInstall"].AsInt = (int)daysSinceInstall;
            eventBuilder.SetCustomData(jsonData.ToString());
            eventBuilder.Add();
        }

        public bool IsSegmentConfigAvailable {
            get { return Config.Segments != null; }
        }

        public bool IsLevelConfigAvailable {
            get { return Config.Levels != null; }
        }

        public HrleSaveMeType FindSaveMeType(string id) {
            return Config.SaveMeTypes.GetValue(id);
        }
        public HrleDifficultyPackage FindDifficultyPackage(string id) {
            return Config.DifficultyPackages.GetValue(id);
        }

        /// <summary>
        /// Returns the first level in list order that matches all three indices and whose segment
        /// is either absent or has the given id. Levels without a segment therefore match any
        /// segment id, including null. Returns null when no levels are configured or none match.
        /// </summary>
        public HrleLevel FindLevel(string segmentId, int worldIndex, int stageIndex, int levelIndex) {
            if (!IsLevelConfigAvailable) {
                return null;
            }
            for (int i = 0; i < Config.Levels.Count; i++) {
                var level = Config.Levels[i];
                if (level.WorldIndex != worldIndex) {
                    continue;
                }
                if (level.StageIndex != stageIndex) {
                    continue;
                }
                if (level.LevelIndex != levelIndex) {
                    continue;
                }
                if (level.Segment != null && level.Segment.Id != segmentId) {
                    continue;
                }
                return level;
            }
            return null;
        }

        /// <summary>
        /// Uses the segment nearest the user when segments are configured; otherwise the id is
        /// null, which matches levels that have no segment.
        /// </summary>
        public HrleLevel FindLevel(int worldIndex, int stageIndex, int levelIndex) {
            string segmentId = null;
            if (IsSegmentConfigAvailable) {
                segmentId = ComputeClosestSegment().Id;
            }
            return FindLevel(segmentId, worldIndex, stageIndex, levelIndex);
        }

        /// <summary>
        /// When the config has no such level, the result is null unless the random draw fires, in
        /// which case it is a new level carrying only a random difficulty package.
        /// </summary>
        public HrleLevel FindLevelWithPossibleRandomizedDifficulty(int worldIndex, int stageIndex, int levelIndex) {
            var level = FindLevel(worldIndex, stageIndex, levelIndex);
            if (level == null) {
                return CheckAndRandomizeLevelDifficulty(worldIndex, stageIndex, levelIndex);
            }
            return CheckAndRandomizeLevelDifficulty(level);
        }

        public bool IsRandomPoolUser {
            get { return LevelDifficultyChangeProbability > 0; }
        }

        /// <summary>
        /// True when the draw falls below the probability. With 0.25, a draw of 0.1 randomizes and
        /// a draw of 0.3 does not.
        /// </summary>
        private bool ShouldRandomizeLevelDifficulty {
            get {
                return Util.StaticRandom.NextDouble() < LevelDifficultyChangeProbability;
            }
        }

        public HrleLevel CheckAndRandomizeLevelDifficulty(int worldIndex, int stageIndex, int levelIndex) {
            if (!ShouldRandomizeLevelDifficulty) {
                return null;
            }
            return RandomizeLevelDifficulty(worldIndex, stageIndex, levelIndex);
        }

        public HrleLevel CheckAndRandomizeLevelDifficulty(HrleLevel level) {
            if (!ShouldRandomizeLevelDifficulty) {
                return level;
            }
            return RandomizeLevelDifficulty(level);
        }

        private HrleLevel RandomizeLevelDifficulty(int worldIndex, int stageIndex, int levelIndex) {
            var difficultyPackage = GetRandomDifficultyPackage();
            return new HrleLevel(worldIndex, stageIndex, levelIndex, null, null, null, null, null, difficultyPackage, true);
        }

        /// <summary>
        /// Keeps the given level when the drawn package is the same instance. Otherwise it copies
        /// every field with the new package and passes true as the last argument, where
        /// HrleUnmarshaller passes false.
        /// </summary>
        private HrleLevel RandomizeLevelDifficulty(HrleLevel level) {
            var difficultyPackage = GetRandomDifficultyPackage();
            if (level.DifficultyPackage == difficultyPackage) {
                return level;
            }
            var newLevel = new HrleLevel(level.WorldIndex, level.StageIndex, level.LevelIndex, level.MoveCount, level.FirstStarScore, level.SecondStarScore, level.ThirdStarScore, level.Segment, difficultyPackage, true);
            return newLevel;
        }

        /// <summary>
        /// Draws an index below the package count and walks the dictionary in enumeration order,
        /// counting down to zero. With three packages, an index of 2 returns the third entry. The
        /// exception is reached only if the walk ends before the count reaches zero.
        /// </summary>
        private HrleDifficultyPackage GetRandomDifficultyPackage() {
            int randomIndex = Util.StaticRandom.Next(Config.DifficultyPackages.Count);
            foreach (var entry in Config.DifficultyPackages) {
                if (randomIndex == 0) {
                    return entry.Value;
                }
                randomIndex--;
            }
            throw new Exception("Missing difficulty packages");
        }

        /// <summary>
        /// Keeps the segment with the smallest distance to the user model. Only a strictly greater
        /// distance is skipped, so on a tie the later segment in enumeration order wins. Returns
        /// null when there are no segments.
        /// </summary>
        private HrleSegment ComputeClosestSegment() {
            double closestDistance = Double.MaxValue;
            HrleSegment closestSegment = null;
            foreach (var segment in Config.Segments.Values) {
                var distance = CalcEuclidianDistance(segment.SegmentationModel, UserSegmentationModel);
                if (distance > closestDistance) {
                    ;
                } else {
                    closestSegment = segment;
                    closestDistance = distance;
                }
            }
            return closestSegment;
        }

        /// <summary>
        /// Only features the segment defines contribute. A segment with tIR 10 and f1 2 against a
        /// user with tIR 7 and f1 6 gives sqrt(9 + 16) = 5, whatever the user's f2 is.
        /// </summary>
        private double CalcEuclidianDistance(HrleSegmentationModel segmentationModel, HrleSegmentationModel userSegmentationModel) {
            double value = 0;
            if (segmentationModel.TotalIapRevenue.HasValue) {
                value += Math.Pow(segmentationModel.TotalIapRevenue.Value - userSegmentationModel.TotalIapRevenue.Value, 2);
            }
            if (segmentationModel.Feature1.HasValue) {
                value += Math.Pow(segmentationModel.Feature1.Value - userSegmentationModel.Feature1.Value, 2);
            }
            if (segmentationModel.Feature2.HasValue) {
                value += Math.Pow(segmentationModel.Feature2.Value - userSegmentationModel.Feature2.Value, 2);
            }
            return Math.Sqrt(value);
        }
    }
}
