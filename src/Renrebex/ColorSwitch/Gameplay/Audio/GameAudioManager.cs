using Renrebex.Logic;
using Renrebex.Util;
using UnityEngine;

namespace Renrebex.ColorSwitch.Gameplay.Audio {
    /// <summary>
    /// The game's music through the music state machine over the MusicSM table: the music parameter
    /// switches between no music, the menu music and the gameplay music, and the sting parameter plays
    /// a sting over it. Muted for a while (as dialogs do), the music plays on silently; turned off in
    /// the settings, the player's choice kept for the next start, it does not play.
    /// </summary>
    public class GameAudioManager : MonoBehaviour {
        private const string MusicOnPrefKey = "GameAudioManager.MusicOn";

        [SerializeField]
        private AudioSource MusicSource;
        [SerializeField]
        private AudioSource StingSource;
        [SerializeField]
        private AudioClip MenuMusic;
        [SerializeField]
        private AudioClip GameplayMusic;
        [SerializeField]
        private AudioClip[] Stings = new AudioClip[MusicSM.Enum.Sting.Pregame + 1];

        public StateMachine MusicStateMachine { get; private set; }

        public bool UserMusicMute {
            get { return MusicSource.mute; }
            set { MusicSource.mute = value; }
        }

        public bool MusicOn {
            get { return UserPrefs.GetInt(MusicOnPrefKey, 1) == 1; }
            set {
                UserPrefs.SetInt(MusicOnPrefKey, value ? 1 : 0);
                UserPrefs.SaveDelayed();
                if (!value) {
                    MusicSource.Stop();
                } else if (MusicSource.clip != null) {
                    MusicSource.Play();
                }
            }
        }

        private void Awake() {
            MusicSource.loop = true;
            MusicStateMachine = new StateMachine();
            MusicStateMachine.OnTrigger += OnMusicTrigger;
        }

        private void OnMusicTrigger(int parameter, int value, object userData) {
            if (parameter == MusicSM.Parameters.Sting) {
                if (value > MusicSM.Enum.Sting.None && value < Stings.Length) {
                    StingSource.PlayOneShot(Stings[value]);
                }
                return;
            }
            if (parameter != MusicSM.Parameters.MusicState) {
                return;
            }
            var clip = value == MusicSM.Enum.MusicState.Menu ? MenuMusic
                : value == MusicSM.Enum.MusicState.Gameplay ? GameplayMusic : null;
            if (clip == MusicSource.clip && MusicSource.isPlaying) {
                return;
            }
            MusicSource.Stop();
            MusicSource.clip = clip;
            if (clip != null && MusicOn) {
                MusicSource.Play();
            }
        }
    }
}
