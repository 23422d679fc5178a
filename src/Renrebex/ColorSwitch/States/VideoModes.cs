/*
 * Two video modes: Normal at 0, the default, and WithoutCapping at 1.
 */
namespace Renrebex.ColorSwitch.States {
    public enum VideoModes {
        Normal, WithoutCapping
    }
}
