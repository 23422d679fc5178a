/*
 * A message dialog whose text and confirm action both hinge on the game audio manager's MusicOn
 * flag; it can be cancelled, which leaves the music unchanged.
 */
using Renrebex.ColorSwitch.Gameplay.Audio;
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The settings: OK turns the music off, or on again.
    /// </summary>
    public class SettingsDialogStateController : MessageDialogStateController
    {
        protected override bool CanCancel
        {
            get { return true; }
        }

        protected override string MessageKey(object userData)
        {
            // With music on, the key offers turning it off, and the reverse.
            return Manager<GameAudioManager>.Instance.MusicOn ? "settings.music_off" : "settings.music_on";
        }

        protected override void OnConfirm()
        {
            Manager<GameAudioManager>.Instance.MusicOn = !Manager<GameAudioManager>.Instance.MusicOn;
        }
    }
}
