using Newtonsoft.Json;

namespace FFMpegInterop
{
    /// <summary>
    /// One entry of the "streams" array of ffprobe's JSON output.
    /// </summary>
    [JsonObject]
    public class FFProbeStream : DataObjectBase
    {
    }
}
