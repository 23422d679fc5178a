/*
 * Match trigger kinds 0 to 5, with None set to 0 explicitly.
 */
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Board {

    public enum MatchTriggerType {
        None = 0,
        Horizontal,
        Vertical,
        AutoTrigger,
        Burst,
        NextToMatch
    }
}
