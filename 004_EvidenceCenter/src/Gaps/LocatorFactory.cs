using System;
using System.Drawing;
using System.IO;
using System.Threading;
using LibVLCSharp.Shared;

/// <summary>
/// Builds the links media records hand out from their stored text: no text, no link.
/// </summary>
public static class LocatorFactory
{
    public static Uri CreateUri(string text) => text == null ? null : new Uri(text, UriKind.RelativeOrAbsolute);

    /// <summary>
    /// True when the link's text matches the pattern ('*' any run of characters, '?' one), case
    /// ignored; no link matches nothing.
    /// </summary>
    public static bool Matches(Uri uri, string pattern) => uri != null && NameMatcher.MatchesWildcard(pattern, uri.OriginalString);

    /// <summary>
    /// A frame of the video in the stream, taken by VLC at the given second (kept inside the
    /// duration the metadata gives, when there is any) and scaled to the size (the video's own
    /// size when none is given). Null when VLC shows no video within ten seconds or writes no
    /// picture.
    /// </summary>
    public static Bitmap GetThumbnail(System.IO.Stream stream, IMediaRecord metadata, Size? size, int second)
    {
        long time = Math.Max(0, second) * 1000L;
        if (metadata != null && metadata.Duration > TimeSpan.Zero)
        {
            time = Math.Min(time, (long)metadata.Duration.TotalMilliseconds);
        }
        string snapshotFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
        try
        {
            using (var lib = new LibVLC())
            using (var input = new StreamMediaInput(stream))
            using (var media = new Media(lib, input))
            using (var player = new MediaPlayer(media))
            {
                player.Mute = true;
                if (!player.Play())
                {
                    return null;
                }
                DateTime deadline = DateTime.UtcNow.AddSeconds(10);
                while (player.VoutCount == 0 && DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(50);
                }
                if (player.VoutCount == 0)
                {
                    player.Stop();
                    return null;
                }
                if (time > 0)
                {
                    player.Time = time;
                }
                bool taken = player.TakeSnapshot(0, snapshotFile, (uint)(size?.Width ?? 0), (uint)(size?.Height ?? 0));
                player.Stop();
                if (!taken || !File.Exists(snapshotFile))
                {
                    return null;
                }
            }
            using (var picture = new Bitmap(snapshotFile))
            {
                return new Bitmap(picture);
            }
        }
        finally
        {
            if (File.Exists(snapshotFile))
            {
                File.Delete(snapshotFile);
            }
        }
    }
}
