/*
 * A single member, LevelTree, which is also the default value.
 */
namespace Renrebex.ColorSwitch.States {
    public enum WatchVideoSceneType {
        LevelTree
    }
}
