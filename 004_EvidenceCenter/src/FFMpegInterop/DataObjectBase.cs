namespace FFMpegInterop
{
    /// <summary>
    /// Base of the objects read from ffprobe's JSON output.
    /// </summary>
    public abstract class DataObjectBase
    {
    }
}
