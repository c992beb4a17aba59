/*
 * Data holder for a media container's format description, deserialized from JSON by
 * Newtonsoft.Json. Each property maps to a snake_case key whose names match the format section of
 * ffprobe output.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace FFMpegInterop
{
    [JsonObject]
    public class Format : DataObjectBase
    {
        private string _filename;

        [JsonProperty("filename")]
        public string Filename { get { return _filename; } set { _filename = value; } }

        /// <summary>
        /// A missing "nb_streams" key leaves this at 0.
        /// </summary>
        private int _nbStreams;

        [JsonProperty("nb_streams")]
        public int NbStreams { get { return _nbStreams; } set { _nbStreams = value; } }

        private int _nbPrograms;

        [JsonProperty("nb_programs")]
        public int NbPrograms { get { return _nbPrograms; } set { _nbPrograms = value; } }

        private string _formatName;

        [JsonProperty("format_name")]
        public string FormatName { get { return _formatName; } set { _formatName = value; } }

        private string _formatLongName;

        [JsonProperty("format_long_name")]
        public string FormatLongName { get { return _formatLongName; } set { _formatLongName = value; } }

        private string _startTime;

        /// <summary>
        /// Start time, duration, size and bit rate stay as unparsed strings, so callers must
        /// convert them.
        /// </summary>
        [JsonProperty("start_time")]
        public string StartTime { get { return _startTime; } set { _startTime = value; } }

        private string _duration;

        [JsonProperty("duration")]
        public string Duration { get { return _duration; } set { _duration = value; } }

        private string _size;

        [JsonProperty("size")]
        public string Size { get { return _size; } set { _size = value; } }

        private string _bitRate;

        [JsonProperty("bit_rate")]
        public string BitRate { get { return _bitRate; } set { _bitRate = value; } }

        private int _probeScore;

        [JsonProperty("probe_score")]
        public int ProbeScore { get { return _probeScore; } set { _probeScore = value; } }

        /// <summary>
        /// Stays null when the JSON has no "tags" object.
        /// </summary>
        private Dictionary<string, string> tags;

        [JsonProperty("tags")]
        public Dictionary<string, string> Tags { get { return tags; } set { tags = value; } }
    }
}
