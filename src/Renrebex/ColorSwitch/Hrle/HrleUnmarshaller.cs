/*
 * Builds HRLE config objects from compact-key JSON nodes. The public methods turn arrays into
 * save-me types, difficulty packages and segments, each a dictionary keyed by id, and into a list
 * of levels; each delegates per element to a private parser. Call order matters: packages resolve
 * save-me types by id, and levels resolve segments and packages by id, so those dictionaries must
 * be built first. Every collection parser returns null rather than an empty collection when the
 * node is not an array or is empty.
 */
using System;
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.Hrle.Data;

namespace Renrebex.ColorSwitch.Hrle {
    public class HrleUnmarshaller {
        /// <summary>
        /// A blank value means BucketSequence.Last. The six grading names map to their sequences,
        /// and any other text throws an ArgumentException that names it.
        /// </summary>
        private BucketSequence UnmarshalBucketSequence(SimpleJSON.JSONNode seqJ) {
            var seq = seqJ.Value;
            if (!Util.StringUtils.HasText(seq)) {
                return BucketSequence.Last;
            }
            switch (seq) {
                case "worst":
                    return BucketSequence.ColorGradingWorst;
                case "worse":
                    return BucketSequence.ColorGradingWorse;
                case "bad":
                    return BucketSequence.ColorGradingBad;
                case "good":
                    return BucketSequence.ColorGradingGood;
                case "better":
                    return BucketSequence.ColorGradingBetter;
                case "best":
                    return BucketSequence.ColorGradingBest;
            }
            throw new ArgumentException("Unknown bucket sequence: " + (string)seqJ);
        }

        /// <summary>
        /// mCL becomes the model's moves ceiling and bS its bucket sequence.
        /// </summary>
        private GameLogic.Board.BucketSequenceMovesModel UnmarshalBucketSequenceMovesModel(SimpleJSON.JSONNode moveModelJ) {
            int movesCeiling = moveModelJ["mCL"].AsInt;
            var bucketSequence = UnmarshalBucketSequence(moveModelJ["bS"]);
            var bucketSequenceMovesModel = new GameLogic.Board.BucketSequenceMovesModel(movesCeiling, bucketSequence);
            return bucketSequenceMovesModel;
        }

        /// <summary>
        /// The result is sorted by the model type's own ordering rather than left in JSON order. An
        /// empty or non-array node gives null.
        /// </summary>
        private List<GameLogic.Board.BucketSequenceMovesModel> UnmarshalBucketSequenceMovesModels(SimpleJSON.JSONNode moveModelsJ) {
            var movesModelsJ = Json.SimpleJsonUtils.EnsureJsonArray(moveModelsJ);
            if (movesModelsJ == null || movesModelsJ.Count == 0) {
                return null;
            }
            var bucketSequenceMovesModels = new List<GameLogic.Board.BucketSequenceMovesModel>(movesModelsJ.Count);
            for (int i = 0; i < movesModelsJ.Count; i++) {
                var bucketSequenceMovesModel = UnmarshalBucketSequenceMovesModel(movesModelsJ[i]);
                bucketSequenceMovesModels.Add(bucketSequenceMovesModel);
            }
            bucketSequenceMovesModels.Sort();
            return bucketSequenceMovesModels;
        }

        /// <summary>
        /// fC is the obstacle count, and the moves list from mMs can be null.
        /// </summary>
        private GameLogic.Board.BucketSequenceModel UnmarshalBucketSequenceModel(SimpleJSON.JSONNode modelJ) {
            int obstacleCount = modelJ["fC"].AsInt;
            var movesModels = UnmarshalBucketSequenceMovesModels(modelJ["mMs"]);
            var sequenceModel = new GameLogic.Board.BucketSequenceModel(obstacleCount, movesModels);
            return sequenceModel;
        }

        /// <summary>
        /// Sorted by the element type's own ordering, like the moves models.
        /// </summary>
        private List<GameLogic.Board.BucketSequenceModel> UnmarshalBucketSequenceModels(SimpleJSON.JSONNode modelsJ) {
            var modelsJ2 = Json.SimpleJsonUtils.EnsureJsonArray(modelsJ);
            if (modelsJ2 == null || modelsJ2.Count == 0) {
                return null;
            }
            var sequenceModels = new List<GameLogic.Board.BucketSequenceModel>(modelsJ2.Count);
            for (int i = 0; i < modelsJ2.Count; i++) {
                var sequenceModel = UnmarshalBucketSequenceModel(modelsJ2[i]);
                sequenceModels.Add(sequenceModel);
            }
            sequenceModels.Sort();
            return sequenceModels;
        }

        /// <summary>
        /// The four values are read straight from the package object, not from a nested node. When
        /// all four are 0, no container is built and the package gets null.
        /// </summary>
        private GameLogic.Board.TrashReactivityContainer UnmarshalTrashReactivity(SimpleJSON.JSONNode trashJ) {
            int rCR = trashJ["rCR"].AsInt;
            int rCRa = trashJ["rCRa"].AsInt;
            int eCr = trashJ["eCr"].AsInt;
            int sECR = trashJ["sECR"].AsInt;
            if (rCR == 0 && rCRa == 0 && eCr == 0 && sECR == 0) {
                return null;
            }
            var container = new GameLogic.Board.TrashReactivityContainer(rCR, rCRa, eCr, sECR);
            return container;
        }

        /// <summary>
        /// sMTId is the key used by UnmarshalSaveMeTypes and by the packages that refer to this
        /// type.
        /// </summary>
        private HrleSaveMeType UnmarshalSaveMeType(SimpleJSON.JSONNode saveMeTypeJ) {
            var id = saveMeTypeJ["sMTId"].Value;
            var colorGradingData = UnmarshalBucketSequenceModels(saveMeTypeJ["bSMs"]);

            var typeSaveMe = new HrleSaveMeType(id, colorGradingData);
            return typeSaveMe;
        }

        /// <summary>
        /// Ids must be unique, because Dictionary.Add throws ArgumentException on a duplicate.
        /// </summary>
        public Dictionary<string, HrleSaveMeType> UnmarshalSaveMeTypes(SimpleJSON.JSONNode saveMeTypesJ) {
            var saveMeTypesJ2 = Json.SimpleJsonUtils.EnsureJsonArray(saveMeTypesJ);
            if (saveMeTypesJ2 == null || saveMeTypesJ2.Count == 0) {
                return null;
            }
            var saveMeTypes = new Dictionary<string, HrleSaveMeType>(saveMeTypesJ2.Count);
            for (int i = 0; i < saveMeTypesJ2.Count; i++) {
                var saveMeType = UnmarshalSaveMeType(saveMeTypesJ2[i]);
                saveMeTypes.Add(saveMeType.Id, saveMeType);
            }
            return saveMeTypes;
        }

        /// <summary>
        /// pBPs is optional and stays null when absent. A blank sMTId gives no save-me type;
        /// otherwise the id must exist in saveMeTypes or the indexer throws KeyNotFoundException.
        /// </summary>
        private HrleDifficultyPackage UnmarshalDifficultyPackage(SimpleJSON.JSONNode packageJ, Dictionary<string, HrleSaveMeType> saveMeTypes) {
            var packageId = packageJ["dPId"].Value;

            int? packageBucketPercent = null;
            var packageBucketPercentJ = packageJ["pBPs"];
            if (packageBucketPercentJ != null) {
                packageBucketPercent = packageBucketPercentJ.AsInt;
            }

            var typeSaveMeId = packageJ["sMTId"].Value;
            var typeSaveMe = !Util.StringUtils.HasText(typeSaveMeId) ? null : saveMeTypes[typeSaveMeId];

            var trashReactivity = UnmarshalTrashReactivity(packageJ);

            var colorGradingData = UnmarshalBucketSequenceModels(packageJ["bSMs"]);

            var package = new HrleDifficultyPackage(packageId, packageBucketPercent, typeSaveMe, trashReactivity, colorGradingData);
            return package;
        }

        /// <summary>
        /// Must run after UnmarshalSaveMeTypes, whose result supplies the save-me lookups. A
        /// duplicate package id throws from Dictionary.Add.
        /// </summary>
        public Dictionary<string, HrleDifficultyPackage> UnmarshalDifficultyPackages(SimpleJSON.JSONNode packagesJ, Dictionary<string, HrleSaveMeType> saveMeTypes) {
            var packagesJ2 = Json.SimpleJsonUtils.EnsureJsonArray(packagesJ);
            if (packagesJ2 == null || packagesJ2.Count == 0) {
                return null;
            }
            var packages = new Dictionary<string, HrleDifficultyPackage>(packagesJ2.Count);
            for (int i = 0; i < packagesJ2.Count; i++) {
                var package = UnmarshalDifficultyPackage(packagesJ2[i], saveMeTypes);
                packages.Add(package.Id, package);
            }
            return packages;
        }

        /// <summary>
        /// PersistentUserData.DecodeLevel turns the l string into world, stage and level indices,
        /// and a failed decode throws. The move count and the three star scores stay null when
        /// their keys are absent. A blank sId or dPId leaves the segment or package null, while a
        /// non-blank id missing from its dictionary throws KeyNotFoundException. The final argument
        /// is false here, whereas HrleEngine's randomized levels pass true.
        /// </summary>
        private HrleLevel UnmarshalLevel(SimpleJSON.JSONNode levelJ, Dictionary<string, HrleSegment> segments, Dictionary<string, HrleDifficultyPackage> difficultyPackages) {
            int worldIndex, stageIndex, levelIndex;
            var encodedLevel = levelJ["l"].Value;
            var success = User.PersistentUserData.DecodeLevel(encodedLevel, out worldIndex, out stageIndex, out levelIndex);
            if (!success) {
                throw new ArgumentException("Invalid level: " + encodedLevel);
            }
            int? moveCount = null;
            var moveCountJ = levelJ["mC"];
            if (moveCountJ != null) {
                moveCount = moveCountJ.AsInt;
            }
            int? starScore1 = null;
            var starScore1J = levelJ["fSS"];
            if (starScore1J != null) {
                starScore1 = starScore1J.AsInt;
            }
            int? starScore2 = null;
            var starScore2J = levelJ["sSS"];
            if (starScore2J != null) {
                starScore2 = starScore2J.AsInt;
            }
            int? starScore3 = null;
            var starScore3J = levelJ["tSS"];
            if (starScore3J != null) {
                starScore3 = starScore3J.AsInt;
            }
            var segmentId = levelJ["sId"].Value;
            var segment = !Util.StringUtils.HasText(segmentId) ? null : segments[segmentId];
            var difficultyPackageId = levelJ["dPId"].Value;
            var difficultyPackage = !Util.StringUtils.HasText(difficultyPackageId) ? null : difficultyPackages[difficultyPackageId];
            var level = new HrleLevel(worldIndex, stageIndex, levelIndex, moveCount, starScore1, starScore2, starScore3, segment, difficultyPackage, false);
            return level;
        }

        /// <summary>
        /// Keeps JSON order, which matters because HrleEngine.FindLevel returns the first matching
        /// level.
        /// </summary>
        public List<HrleLevel> UnmarshalLevels(SimpleJSON.JSONNode levelsJ, Dictionary<string, HrleSegment> segments, Dictionary<string, HrleDifficultyPackage> difficultyPackages) {
            var levelsJ2 = Json.SimpleJsonUtils.EnsureJsonArray(levelsJ);
            if (levelsJ2 == null || levelsJ2.Count == 0) {
                return null;
            }
            var levels = new List<HrleLevel>(levelsJ2.Count);
            for (int i = 0; i < levelsJ2.Count; i++) {
                var level = UnmarshalLevel(levelsJ2[i], segments, difficultyPackages);
                levels.Add(level);
            }
            return levels;
        }

        /// <summary>
        /// An absent tIR, f1 or f2 stays null, and HrleEngine's distance calculation then leaves
        /// that feature out.
        /// </summary>
        private HrleSegment UnmarshalSegment(SimpleJSON.JSONNode segmentJ) {
            var id = segmentJ["sId"].Value;
            var totalIapRevenue = segmentJ["tIR"] == null ? (double?)null : segmentJ["tIR"].AsDouble;
            var feature1 = segmentJ["f1"] == null ? (double?)null : segmentJ["f1"].AsDouble;
            var feature2 = segmentJ["f2"] == null ? (double?)null : segmentJ["f2"].AsDouble;
            var model = new HrleSegmentationModel(totalIapRevenue, feature1, feature2);
            var segment = new HrleSegment(id, model);
            return segment;
        }

        /// <summary>
        /// A duplicate segment id throws from Dictionary.Add.
        /// </summary>
        public Dictionary<string, HrleSegment> UnmarshalSegments(SimpleJSON.JSONNode segmentJ) {
            var segmentJ2 = Json.SimpleJsonUtils.EnsureJsonArray(segmentJ);
            if (segmentJ2 == null || segmentJ2.Count == 0) {
                return null;
            }
            var segments = new Dictionary<string, HrleSegment>(segmentJ2.Count);
            for (int i = 0; i < segmentJ2.Count; i++) {
                var segment = UnmarshalSegment(segmentJ2[i]);
                segments.Add(segment.Id, segment);
            }
            return segments;
        }
    }
}
