namespace TurboVUi
{
    /// <summary>
    /// How audio streams are compressed between console and gateway.
    /// </summary>
    public enum AudioFormatCompression
    {
        TurboU1
    }
}
