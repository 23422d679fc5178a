using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// How to play: the number of the page shown, of all.
    /// </summary>
    public class HowToPlaySceneStateUiController : StateSequencerUiBehaviour {
        [SerializeField]
        private Text PageText;

        public void ChangeCurrentPageText(string currentPage, string pageCount) {
            PageText.text = currentPage + "/" + pageCount;
        }
    }
}
