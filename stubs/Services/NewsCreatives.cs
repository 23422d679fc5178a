// Stand-in for the news creatives service: a creative counts as downloaded when its file is in the
// folder news/ of persistentDataPath (auto.json, manual.<placement>.json).
using System.IO;
using UnityEngine;

namespace Renrebex.Promo.News {
    /// <summary>
    /// The news creatives downloaded for the player: news is ready once its creative file is there.
    /// </summary>
    public static class NewsCreatives {
        public static bool IsReady(string creativeName) {
            return File.Exists(Path.Combine(Application.persistentDataPath, "news", creativeName + ".json"));
        }
    }
}
