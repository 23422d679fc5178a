namespace Renrebex.Promo.News.Auto {
    /// <summary>
    /// News that opens by itself on the map once its creative is ready.
    /// </summary>
    public class AutoNewsManager {
        public bool IsNewsReady {
            get { return NewsCreatives.IsReady("auto"); }
        }
    }
}
