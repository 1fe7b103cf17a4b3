namespace Tower
{
    /// <summary>
    /// Sound category of an AudioData: music (BGM and looping music) follows the SndMusicOn and
    /// SndMusicVolume settings, effects follow SndEffectOn and SndEffectVolume.
    /// </summary>
    public enum SndTypeMusic
    {
        SndTypeMusic,
        SndTypeEffect,
    }
}
