/*
 * Image position choice; Top is 0 and therefore the default.
 */
namespace Renrebex.Common.Promo.Creatives {
    public enum PromoCreativeImagePosition {
        Top, Center, Bottom
    }
}
