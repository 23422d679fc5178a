using System;
using SimpleJSON;
using UnityEngine;

namespace Renrebex.Video {
    /// <summary>
    /// Plays full-screen videos through the native video player, which reports back by messages to
    /// this component: started, then stopped with a reason.
    /// </summary>
    public class VideoPlaybackManager : MonoBehaviour {
        protected Action PlaybackStartedCallback;
        protected Action<PlayBackStopReason, string> PlaybackStoppedCallback;

        public bool IsPlaybackSupported { get; private set; }

        public bool IsPlaybackInProgress { get; private set; }

        public virtual void Init() {
            IsPlaybackSupported = NativeVideoPlayer.IsSupported;
            IsPlaybackInProgress = false;
        }

        public virtual bool CanPlay() {
            return IsPlaybackSupported && !IsPlaybackInProgress;
        }

        /// <param name="fileName">The video, by its file name without extension.</param>
        /// <param name="skippable">Whether the player may skip it.</param>
        protected void Play(string fileName, bool skippable) {
            IsPlaybackInProgress = true;
            NativeVideoPlayer.Play(this, fileName);
        }

        protected void Hide() {
            IsPlaybackInProgress = false;
        }

        protected void PlaybackStarted(string json) {
            if (PlaybackStartedCallback != null) {
                PlaybackStartedCallback();
            }
        }

        /// <param name="json">{"reason": a PlayBackStopReason, "error": text when it failed}</param>
        protected void PlaybackStopped(string json) {
            var data = JSON.Parse(json);
            var reason = (PlayBackStopReason)Enum.Parse(typeof(PlayBackStopReason), data["reason"].Value);
            IsPlaybackInProgress = reason == PlayBackStopReason.Paused;
            if (PlaybackStoppedCallback != null) {
                PlaybackStoppedCallback(reason, data["error"].Value);
            }
        }
    }
}
