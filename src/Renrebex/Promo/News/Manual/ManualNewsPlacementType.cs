/*
 * Placement choice: DEFAULT 0, PAUSE 1 and END 2.
 */
namespace Renrebex.Promo.News.Manual {
    public enum ManualNewsPlacementType {
        DEFAULT, PAUSE, END
    }
}
