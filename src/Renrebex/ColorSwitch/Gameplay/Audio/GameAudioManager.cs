using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch.Gameplay.Audio {
    /// <summary>
    /// The game's music through the music state machine over the MusicSM table: the music parameter
    /// switches between no music, the menu music and the gameplay music, and the sting parameter plays
    /// a sting over it. Muted, the music plays on silently.
    /// </summary>
    public class GameAudioManager : MonoBehaviour {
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
            if (clip != null) {
                MusicSource.Play();
            }
        }
    }
}
