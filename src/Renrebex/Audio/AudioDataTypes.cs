/*
 * Audio enums: a combinable event-state bit set, plus fade direction, loop mode, play mode,
 * priority and event-data attribute flags.
 */
namespace Renrebex.Audio {

    #region Enums

    [System.Flags]
    public enum EAudioEventState {
        /// <summary>
        /// Stopped is 0, so no bits are set. Check for it with ==, because HasFlag(Stopped) is true
        /// for every value. Playing | DelayedFade is 1 + 32 = 33.
        /// </summary>
        Stopped = 0,
        Playing = 1 << 0,
        Paused = 1 << 1,
        Stopping = 1 << 2,
        DelayedPlay = 1 << 3,
        DelayedStop = 1 << 4,
        DelayedFade = 1 << 5,
        CrossFade = 1 << 6
    }

    public enum EFadeDirection {
        Idle,
        FadeIn,
        FadeOut
    }

    public enum ELoopMode {
        OneShot,
        LoopSingle,
        LoopCycle
    }

    public enum EPlayMode {
        Sequential,
        Probability,
        RandomNoRepeat,
        UserDefined,
        Custom
    }

    public enum EPriority {
        Low,
        Normal,
        High,
        Epic
    }

    [System.Flags]
    public enum EAudioEventDataAttributes {
        None = 0,
        StopOnSceneChange = 1 << 0
    }

    #endregion
}
