/*
 * Queue operation kind: Add at 0 or Remove at 1.
 */
namespace Renrebex.Logic.BucketUpdateInternal {
    public enum BucketUpdateQueueType {
        Add,
        Remove
    }
}
