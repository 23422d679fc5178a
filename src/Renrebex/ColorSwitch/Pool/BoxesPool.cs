using Renrebex.ColorSwitch.GameLogic.Block;
using Renrebex.ColorSwitch.GameLogic.Block.Controllers;
using UnityEngine;
using GraphicsPool = Renrebex.Graphics.Util.Pool.Pool;

namespace Renrebex.ColorSwitch.Pool
{
    /// <summary>
    /// The boxes that cover blocks with power, copied from one box and reused; free ones wait under
    /// the pool's holder.
    /// </summary>
    public class BoxesPool
    {
        private readonly BoxController Template;
        private readonly Transform Holder;
        private readonly GraphicsPool Pool;

        public BoxesPool(Transform holder)
        {
            Holder = holder;
            var template = new GameObject("Box");
            template.SetActive(false);
            template.transform.SetParent(holder, false);
            Template = template.AddComponent<BoxController>();
            // As the prefab had them: the layers and the glow start hidden; InitBox shows the current layer.
            foreach (var renderer in Template.GetComponentsInChildren<BlockRenderer>(true))
            {
                renderer.gameObject.SetActive(false);
            }
            Pool = new GraphicsPool(Template, 0);
        }

        public BoxController Pop()
        {
            return (BoxController)Pool.Pop(Template, Holder);
        }

        public void Push(BoxController box)
        {
            Pool.Push(box, Holder);
        }
    }
}
