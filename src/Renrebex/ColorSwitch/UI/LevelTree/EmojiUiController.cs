using UnityEngine;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
    /// <summary>
    /// The emoji of a world's rating, shown beside its character.
    /// </summary>
    public class EmojiUiController : MonoBehaviour
    {
    }
}
