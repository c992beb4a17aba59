using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.Helpers;
using Fennetor.IO;

/// <summary>
/// What the media scanners read from a format: its extensions without the dot, and a check of a
/// file's leading bytes against the format's signature (none when the format has no signature).
/// </summary>
internal static class MediaFileInfoExtensions
{
    public static IEnumerable<string> Extensions(this MediaFileInfo format)
    {
        return format.ExtensionsWithDot.Select(extension => extension.TrimStart('.'));
    }

    public static Func<FileStream, bool> Validator(this MediaFileInfo format)
    {
        IChunkSource2 signature = format.Options;
        if (signature == null)
        {
            return null;
        }
        return stream => signature.MatchesStream(stream);
    }
}
