namespace Renrebex.Promo.News.Manual {
    /// <summary>
    /// News that the player opens (the news button), or that shows at a placement such as the end of
    /// a lost level, once its creative is ready.
    /// </summary>
    public class ManualNewsManager {
        public bool IsNewsReady {
            get { return NewsCreatives.IsReady("manual." + ManualNewsPlacementType.DEFAULT.ToString().ToLowerInvariant()); }
        }

        public virtual bool CanOpenManualNews(ManualNewsPlacementType placement) {
            return NewsCreatives.IsReady("manual." + placement.ToString().ToLowerInvariant());
        }
    }
}
