/*
 * Reads one string value from a plist file found in a directory, returning an empty string when
 * the directory is null or the file has no matching entry. The search pattern and the key both
 * come from ProfileHelper.TransformText, and the lookup runs inside
 * ExceptionHelper.SafeLoggedHandler.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Plist;

internal static class InfoPlistReader
{
    internal static string ReadPlistName(DirectoryInfo directory, IBasicLogger logger)
    {
        if (directory == null)
        {
            return string.Empty;
        }
        return ExceptionHelper.SafeLoggedHandler(logger, () =>
        {
            FileInfo fileInfo = directory.GetFiles(ProfileHelper.TransformText("", 4)).FirstOrDefault();
            try
            {
                // The result must be a string-keyed dictionary holding the key; any other shape
                // falls through to an empty string.
                if (PlistReader.ReadPlist(fileInfo, logger, PlistType.Auto) is IDictionary<string, object> dictionary && dictionary.TryGetValue(ProfileHelper.TransformText("", 4), out var value))
                {
                    return (string)value;
                }
                return string.Empty;
            }
            finally
            {
                // The null-conditional call covers the case where no file matched and
                // FirstOrDefault gave null.
                fileInfo?.Dispose();
            }
        }, string.Empty, null, null);
    }
}
