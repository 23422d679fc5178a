using UnityEngine;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// The menu overlay's data: opened in a level or on the map, and where its button is on the screen.
    /// </summary>
    public class MenuDialogStateData {
        public MenuDialogStateData(bool inGame, Vector3 buttonViewportPosition) {
            InGame = inGame;
            ButtonViewportPosition = buttonViewportPosition;
        }

        public bool InGame { get; private set; }

        public Vector3 ButtonViewportPosition { get; private set; }
    }
}
