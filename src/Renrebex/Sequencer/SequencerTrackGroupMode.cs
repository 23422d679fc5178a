/*
 * Track group modes; EXTENDED is 0 and therefore the default.
 */
namespace Renrebex.Sequencer {
    public enum SequencerTrackGroupMode {
        EXTENDED,
        OPTIMIZED,
        COLLAPSED
    }
}
