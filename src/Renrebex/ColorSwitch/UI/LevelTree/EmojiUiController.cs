using Renrebex.ColorSwitch.Utils;
using Renrebex.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
    /// <summary>
    /// The emoji of a world's rating, shown beside its character once the player has rated it.
    /// </summary>
    public class EmojiUiController : MonoBehaviour
    {
        [SerializeField]
        private AtlasImage Image;

        public int WorldIndex;

        public void SetImage()
        {
            var rating = OutfitRatingHelper.GetRating(WorldIndex);
            Image.gameObject.SetActive(rating > 0);
            Image.SetSpriteAndMaterialWithName("Emoji" + rating);
        }
    }
}
