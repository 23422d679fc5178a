using Bradalia.Raven;
using UnityEngine;

namespace Renrebex.ColorSwitch.UI.UserProfile
{
    /// <summary>
    /// The player's picture on the map, shown at the level to play.
    /// </summary>
    public class PlayerUiController : MonoBehaviour
    {
        public RavenSequence Sequence;
    }
}
