using UnityEngine;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
    /// <summary>
    /// A level button's place on the world's path, and the path's time there.
    /// </summary>
    [System.Serializable]
    public class EmbeddedButtonPosition
    {
        public Vector3 Position;
        public float Time;

        public EmbeddedButtonPosition(Vector3 position, float time)
        {
            Position = position;
            Time = time;
        }
    }
}
