using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Block;
using Renrebex.UI;
using UnityEngine;

namespace Code.GameLogic.UI
{
    /// <summary>
    /// The popup that tells the player of a good chance: the piece the hinted cell would make.
    /// </summary>
    public class GoodChancePopupController : MonoBehaviour
    {
        [SerializeField]
        private Localizer PopupText;

        [SerializeField]
        private BlockRenderer PieceRenderer;

        /// <summary>
        /// Shows good chances at every level and as often as they come.
        /// </summary>
        public bool IsDebugMode;

        public bool IsOpen
        {
            get { return gameObject.activeSelf; }
        }

        private void Awake()
        {
            gameObject.SetActive(false);
        }

        public void SetPopupTextWithSprite(BlockData nextBlockData, bool isStar)
        {
            PopupText.Localize(isStar ? "good_chance.star" : "good_chance.line");
            PieceRenderer.RenderBlock(nextBlockData);
        }

        public void ShowPopup()
        {
            gameObject.SetActive(true);
        }

        public void HidePopup(bool instant)
        {
            gameObject.SetActive(false);
        }
    }
}
