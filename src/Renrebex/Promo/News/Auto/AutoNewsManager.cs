namespace Renrebex.Promo.News.Auto {
    /// <summary>
    /// News that opens by itself on the map once its creative is ready, once a session.
    /// </summary>
    public class AutoNewsManager {
        private bool Shown;

        public bool IsNewsReady {
            get { return !Shown && NewsCreatives.IsReady("auto"); }
        }

        public void MarkShown() {
            Shown = true;
        }
    }
}
