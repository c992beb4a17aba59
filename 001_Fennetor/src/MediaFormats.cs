/*
 * Holds the size rules and extension tables that the image and video scanners share. The dimension
 * helpers are pure checks. The CanScan overloads reduce a file or stream to its length and apply
 * the small-image setting from AppServices. The two maps index format handlers by extension, so a
 * scanner can find the handler for a file.
 */
using EvidenceCenter.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.DataModel.Images;
using EvidenceCenter.DataModel.Images.View;
using FileInfo = Fennetor.IO.FileInfo;
using FileStream = Fennetor.IO.FileStream;

internal static class MediaFormats {
    private const int SizeThreshold = 10000;

    /// <summary>
    /// Both sides must be positive, so 0x100 and 640x-1 are both invalid.
    /// </summary>
    public static bool AreValidDimensions(int width, int height) {
        if (width > 0) {
            return height > 0;
        }

        return false;
    }

    /// <summary>
    /// True when either side is over 10000: 12000x500 gives true, while 10000x10000 gives false.
    /// </summary>
    public static bool ExceedsSizeThreshold(int width, int height) {
        if (width <= SizeThreshold) {
            return height > SizeThreshold;
        }

        return true;
    }

    public static bool MatchesImageFormat(IPicture picture) {
        return ExtensionMatchedProfile<ImageProfile>.IsExtensionListed((EvidenceCenter.Base.IDbFile)picture, ImageExtensionMap.Keys);
    }

    public static bool CanScan(string path, FileInfo file, ITaskLogger options) {
        return CanScan(path, file.Length, options);
    }

    public static bool CanScan(string path, FileStream stream, ITaskLogger options) {
        return CanScan(path, stream.Length, options);
    }

    /// <summary>
    /// Returns true, and traces the skip, only when small images are ignored and the length is
    /// under AppServices.MinImageSize. The image scanner treats true as grounds to reject.
    /// </summary>
    public static bool CanScan(string path, long length, ITaskLogger options) {
        if (AppServices.IgnoreSmallImages && length < AppServices.MinImageSize) {
            options.Trace(ProfileHelper.TransformText("", 19), AppServices.MinImageSize, path);
            return true;
        }

        return false;
    }

    /// <summary>
    /// ToDictionary throws on a repeated key, so no two image handlers may share an extension,
    /// compared without regard to case.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, MediaFileInfo> ImageExtensionMap = TaskRegistry.l9.SelectMany((handler) => handler.Extensions().Select(extension => new { ext = extension, extensionData = handler })).ToDictionary(arg => arg.ext.ToUpperInvariant(), arg => arg.extensionData, StringComparer.InvariantCultureIgnoreCase);
    /// <summary>
    /// Video handlers may share an extension, because grouping keeps the first handler listed for
    /// each one.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, MediaFileInfo> VideoExtensionMap = FormatRegistry.VideoFormats.SelectMany((handler) => handler.Extensions().Select(extension => new { ext = extension, extensionData = handler })).GroupBy(arg => arg.ext.ToUpperInvariant(), StringComparer.InvariantCultureIgnoreCase).ToDictionary(group => group.Key, group => group.First().extensionData, StringComparer.InvariantCultureIgnoreCase);
}
