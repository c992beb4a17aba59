using System;
using System.Collections.Generic;
using System.Linq;
using LibVLCSharp.Shared;

/// <summary>
/// Reads a media stream's tracks with VLC: each video track becomes an entry whose score is its
/// frame rate (NaN when the track has none, as a still cover picture), each audio track a target.
/// </summary>
public static class MediaMetadataReader
{
    /// <summary>
    /// Parses the stream, waiting at most timeoutMilliseconds; throws InvalidOperationException
    /// when VLC cannot parse it.
    /// </summary>
    public static IMediaRecord Read(System.IO.Stream stream, int timeoutMilliseconds)
    {
        using (var lib = new LibVLC())
        using (var input = new StreamMediaInput(stream))
        using (var media = new Media(lib, input))
        {
            MediaParsedStatus status = media.Parse(MediaParseOptions.ParseLocal, timeoutMilliseconds).Result;
            if (status != MediaParsedStatus.Done)
            {
                throw new InvalidOperationException("The media cannot be parsed: " + status);
            }
            MediaTrack[] tracks = media.Tracks;
            var record = new MediaRecord(media.Meta(MetadataType.Title), media.Meta(MetadataType.Description), TimeSpan.FromMilliseconds(Math.Max(0L, media.Duration)));
            record.Source.SetTitle(record.Title);
            record.Source.SetTimeout(record.Duration);
            record.Source.SetCount(tracks.Length);
            foreach (MediaTrack track in tracks)
            {
                if (track.TrackType == TrackType.Video)
                {
                    VideoTrack video = track.Data.Video;
                    var entry = new CacheEntry3();
                    entry.SetScore(video.FrameRateDen == 0 ? double.NaN : (double)video.FrameRateNum / video.FrameRateDen);
                    entry.SetSpan(Tuple.Create((int)video.Width, (int)video.Height));
                    entry.SetAuthor(FourCc(track.Codec));
                    entry.SetHits((int)track.Bitrate);
                    entry.SetDescription(track.Description);
                    record.Entries.Add(entry);
                }
                else if (track.TrackType == TrackType.Audio)
                {
                    AudioTrack audio = track.Data.Audio;
                    var target = new SessionSettings();
                    target.SetTitle(FourCc(track.Codec));
                    ((SessionBase)target).SetLevel((int)audio.Channels);
                    ((SessionBase)target).SetCount((int)audio.Rate);
                    ((SessionBase)target).SetDescription(track.Language);
                    record.Targets.Add(target);
                }
            }
            return record;
        }
    }

    /// <summary>A codec's four-character code as text, e.g. "h264".</summary>
    private static string FourCc(uint codec)
    {
        var chars = new char[4];
        for (int i = 0; i < 4; i++)
        {
            chars[i] = (char)((codec >> (8 * i)) & 0xFF);
        }
        return new string(chars).TrimEnd('\0', ' ');
    }

    private sealed class MediaRecord : IMediaRecord
    {
        public MediaRecord(string title, string description, TimeSpan duration)
        {
            Title = title;
            Description = description;
            Duration = duration;
        }

        public string Title { get; }

        public string Description { get; }

        public TimeSpan Duration { get; }

        public CacheSettings Source { get; } = new CacheSettings();

        /// <summary>The first audio track, or null.</summary>
        public SessionSettings Target => Targets.FirstOrDefault();

        /// <summary>The first video track, or null.</summary>
        public CacheEntry3 Entry => Entries.FirstOrDefault();

        public List<CacheEntry3> Entries { get; } = new List<CacheEntry3>();

        public List<SessionSettings> Targets { get; } = new List<SessionSettings>();
    }
}
