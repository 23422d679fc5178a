using Renrebex.Logic;

namespace Renrebex.Graphics.Util.Pool {
	/// <summary>
	/// A copy that a Pool hands out and takes back. The pool keeps its own bookkeeping in the
	/// Internal* fields; subclasses react to the pool through the On* callbacks.
	/// </summary>
	public class PoolObject : BucketUpdateBehaviour {
		internal Pool InternalPoolGroup;
		internal int InternalPoolIndex = -1;
		internal bool InternalInPool;

		internal virtual void OnInit () {
		}

		internal virtual void OnPoolPop () {
		}

		internal virtual void OnPoolPush () {
		}
	}
}
