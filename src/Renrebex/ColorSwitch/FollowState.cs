/*
 * Three follow states, with None at 0 as the default.
 */
using UnityEngine;

namespace Renrebex.ColorSwitch {
    public enum FollowState {
        None,
        Following,
        Snapped
    }
}
