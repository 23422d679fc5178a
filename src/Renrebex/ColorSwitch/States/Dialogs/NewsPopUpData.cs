using Renrebex.Promo.News.Manual;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// The news pop-up's data: automatic or manual news, and where it shows.
    /// </summary>
    public class NewsPopUpData {
        public NewsPopUpData(NewsPopUpMode mode, ManualNewsPlacementType placement) {
            Mode = mode;
            Placement = placement;
        }

        public NewsPopUpMode Mode { get; private set; }

        public ManualNewsPlacementType Placement { get; private set; }
    }
}
