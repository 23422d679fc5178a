/*
 * Why a video stopped, parsed by name from the native player's message.
 */
namespace Renrebex.Video {
    public enum PlayBackStopReason {
        None,
        FinishedPlaying,
        Skipped,
        Paused,
        Error
    }
}
