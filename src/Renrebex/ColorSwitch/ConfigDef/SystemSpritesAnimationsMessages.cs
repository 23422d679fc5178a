namespace Renrebex.ColorSwitch.ConfigDef {
    /// <summary>
    /// Taps on the animated sprites of the game's background.
    /// </summary>
    public enum SystemSpritesAnimationsMessages {
        EVENT_ON_BACKGROUND_CLICKED = 1401
    }
}
