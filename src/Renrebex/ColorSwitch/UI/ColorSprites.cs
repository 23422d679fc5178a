using System;
using Renrebex.ColorSwitch.GameLogic;
using UnityEngine;

namespace Renrebex.ColorSwitch.UI
{
    /// <summary>
    /// The sprites of one colour: the plain block, the line pieces and the star.
    /// </summary>
    [Serializable]
    public class ColorSprites
    {
        public ColorType ColorType;
        public Sprite ColorSprite;
        public Sprite ColorHorizontalSprite;
        public Sprite ColorVerticalSprite;
        public Sprite ColorStarSprite;
    }
}
