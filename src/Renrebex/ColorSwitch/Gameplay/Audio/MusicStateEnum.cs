using Renrebex.Logic;

namespace Renrebex.ColorSwitch.Gameplay.Audio {
    /// <summary>
    /// The parameters of the music state machine.
    /// </summary>
    public enum MusicStateEnum {
        Music = MusicSM.Parameters.MusicState,
        Sting = MusicSM.Parameters.Sting
    }
}
