/*
 * State content kind: Scene at 0, the default, or Prefab at 1.
 */
namespace Renrebex.Logic.SceneStateMachineInternal {
    
    public enum SceneStateType {
        Scene,
        Prefab
    }
}
