/*
 * Shows one star as full or empty by swapping its sprite. SetFull sets sprite and material
 * together, while SetEmpty assigns only the sprite and leaves the material as it was.
 */
using UnityEngine;
using Renrebex.Logic;
using Renrebex.UI;

namespace Renrebex.ColorSwitch.UI.Controller.Stars
{
    public class StarCellController : BucketUpdateBehaviour
    {
        [SerializeField]
        private Sprite StarFullSprite;
        [SerializeField]
        private Sprite StarEmptySprite;

        [SerializeField]
        private AtlasImage StarImage;

        public void SetFull()
        {
            StarImage.SetSpriteAndMaterialWithSprite(StarFullSprite);
        }
        
        public void AnimateFull()
        {}

        public void SetEmpty()
        {
            StarImage.sprite = StarEmptySprite;
        }
    }
}
