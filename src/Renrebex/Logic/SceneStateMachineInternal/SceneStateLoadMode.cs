/*
 * Load mode: Default at 0 or Async at 1.
 */
namespace Renrebex.Logic.SceneStateMachineInternal {
    
    public enum SceneStateLoadMode {
        Default,
        Async
    }
}
