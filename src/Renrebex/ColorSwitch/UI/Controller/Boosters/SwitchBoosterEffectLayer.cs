/*
 * Moves a configured set of objects between layer 13 and the overlay layer defined in UtilsUI,
 * changing only each listed object's own layer and not its children's.
 */
using Renrebex.ColorSwitch.Utils;
using UnityEngine;

namespace Renrebex.ColorSwitch.UI.Controller.Boosters
{
    public class SwitchBoosterEffectLayer : MonoBehaviour
    {
        public GameObject[] AffectedGameObjects;

        public void SwitchToDialogCamera()
        {
            for (int i = 0; i < AffectedGameObjects.Length; i++)
            {
                AffectedGameObjects[i].layer = 13;
            }
        }

        public void SwitchToOverlay()
        {
            for (int i = 0; i < AffectedGameObjects.Length; i++)
            {
                AffectedGameObjects[i].layer = UtilsUI.LayerOverlay;
            }
        }
    }
}
