/*
 * Two network choices; the first, at 0, is the default.
 */
namespace Renrebex.Social.Network {
    public enum SocialNetworkType {
        Facebook,
        VKontakte
    }
}
