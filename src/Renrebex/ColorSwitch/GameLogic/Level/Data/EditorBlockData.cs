using System;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Level.Data
{
    /// <summary>
    /// One entry of a level's layer (glue, shifters, undertiles, glass), as the level editor wrote it.
    /// </summary>
    [Serializable]
    public class EditorBlockData
    {
        [SerializeField]
        private BlockData blockData;

        public EditorBlockData(BlockData blockData)
        {
            this.blockData = blockData;
        }

        public BlockData BlockData => blockData;
    }
}
