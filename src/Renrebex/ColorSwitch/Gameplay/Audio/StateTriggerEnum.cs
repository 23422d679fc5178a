using Renrebex.Logic;

namespace Renrebex.ColorSwitch.Gameplay.Audio {
    /// <summary>
    /// The values of the music parameter: which music plays.
    /// </summary>
    public enum StateTriggerEnum {
        MusicNone = MusicSM.Enum.MusicState.NoMusic,
        MusicMapSelect = MusicSM.Enum.MusicState.Menu,
        MusicGameplay = MusicSM.Enum.MusicState.Gameplay
    }
}
