/*
 * Adds two developer buttons when the scene starts. One moves the bucket on to its next piece and
 * redraws it. The other fires the devel-dialog trigger on the scene state machine. The next-bucket
 * button starts hidden and appears only when a layer-0 state change enters the pre-game state in a
 * devel build. Start subscribes to those state changes.
 */
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.States.Scene;
using Renrebex.Logic;
using Renrebex.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI
{
    public class DebugUIController : UIBehaviour
    {
        [SerializeField]
        private GameObject DevelGamePlayNextBucketButton;

        [SerializeField]
        private GameObject DevelMenuButton;

        [SerializeField]
        private Canvas Canvas;

        protected override void Awake()
        {
            base.Awake();
            
            DevelGamePlayNextBucketButton.gameObject.SetActive(false);
            // Button components are added here at runtime, one listener each.
            DevelGamePlayNextBucketButton.AddComponent<Button>().onClick.AddListener(OnNextBucketClicked);
            DevelMenuButton.AddComponent<Button>().onClick.AddListener(() =>
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.Devel, SceneSM.Enum.Devel.DevelDialog));
        }

        /// <summary>
        /// The bucket goes on to its next piece.
        /// </summary>
        private void OnNextBucketClicked()
        {
            GameManager.Instance.BucketManager.NextBucket();
            // Runs after NextBucket so the redraw shows the new piece.
            GameManager.Instance.RefreshBucket();
        }

        protected override void Start()
        {
            base.Start();

            Manager<SceneStateManager>.Instance.OnStateChange += OnStateChange;
        }

        public void Init(Camera camera)
        {
            Canvas.worldCamera = camera;
        }

        private void OnStateChange(global::System.Type previousState, global::System.Type nextState, int layerIndex)
        {
            // Changes on other layers are ignored, so they leave the button as it is.
            if (layerIndex != 0)
                return;

            var isDevel = BuildConfig.IsDevel;
            var isPregame = nextState == typeof(PreGameSceneStateController);
            
            // Entering any other layer-0 state, or running a non-devel build, hides the button.
            DevelGamePlayNextBucketButton.gameObject.SetActive(isPregame && isDevel);
        }
    }
}
