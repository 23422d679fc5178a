using System;
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Level.Data;

namespace Renrebex.ColorSwitch.GameLogic.GameLevel
{
    /// <summary>
    /// The blocks a level starts with, by layer. Cells that no block names are empty.
    /// </summary>
    [Serializable]
    public class CSLevelBlockData
    {
        public List<BlockData> Blocks = new List<BlockData>();
        public List<EditorBlockData> GlueLayer = new List<EditorBlockData>();
        public List<EditorBlockData> ShifterLayer = new List<EditorBlockData>();
        public List<EditorBlockData> UndertileLayer = new List<EditorBlockData>();
        public List<EditorBlockData> GlassLayer = new List<EditorBlockData>();

        public int GetNumberOfBlockType(BlockType blockType)
        {
            return Blocks.FindAll(block => block.BlockType == blockType).Count;
        }
    }
}
