/*
 * Holds deserialized ffprobe JSON: the "streams" list and the "format" section.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace FFMpegInterop
{
    [JsonObject]
    public class FFProbeAnalysis
    {
        [JsonProperty("streams")]
        public List<FFProbeStream> Streams { get; set; }

        [JsonProperty("format")]
        public Format Format { get; set; }
    }
}
