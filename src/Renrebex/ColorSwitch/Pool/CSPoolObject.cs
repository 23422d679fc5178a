using Renrebex.Graphics.Util.Pool;

namespace Renrebex.ColorSwitch.Pool
{
    /// <summary>
    /// A pooled object of the game: handed out again, it is updated again.
    /// </summary>
    public class CSPoolObject : PoolObject
    {
        internal override void OnPoolPop()
        {
            enabled = true;
        }
    }
}
