namespace Renrebex.ColorSwitch.States {
    public enum VideoSuccess {
        None,
        Success,      // Video ended and user got a reward
        Expired,      // User got the reward, but won't get a new one for a while
        NoReward,     // VStitial video is played    
        Fail          // Something weird happened, hopefully not this
    }
}
