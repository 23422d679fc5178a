using UnityEngine;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
    /// <summary>
    /// The camera that shows a world's character when it is rated.
    /// </summary>
    public class CharacterCameraController : MonoBehaviour
    {
    }
}
