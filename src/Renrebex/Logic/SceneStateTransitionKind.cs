/*
 * How SceneStateManager.Apply treats a row; Open falls to the switch's default branch.
 */
namespace Renrebex.Logic {
    public enum SceneStateTransitionKind {
        Open,
        Close,
        Back,
        Action
    }
}
