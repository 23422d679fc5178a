namespace Renrebex.Promo.News.Manual {
    /// <summary>
    /// The player's use of the manual news: whether the news button has been opened.
    /// </summary>
    public class ManualNewsInteraction {
        public bool Opened { get; set; }
    }
}
