using System;

namespace Renrebex.Logic.SceneStateMachineInternal {
    
    [Flags]
    public enum SceneStateFlags {
        Preload = 1 << 0,           // Will preload the associated scene when the next scene is loaded
        Persistent = 1 << 1,        // If this state is not entered, the state machine will still not go back to previous state, open scene from build settings and return back to previous state when exiting this state.
        KeepActive = 1 << 2,        // Will not set the root game object to inactive at the exit of the state
        FreeResources = 1 << 3,     // Call Resources.UnloadUnusedAssets at the end of scene loading.
        StartPreload = 1 << 4       // Will preload the associated scene as soon as this state is entered.
    }
}
