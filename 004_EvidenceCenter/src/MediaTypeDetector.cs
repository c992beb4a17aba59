/*
 * Classifies a database file as video, audio or unknown by reading its media metadata.
 * GetFileMediaType takes the file's FileInfo and disposes it after GetMediaTypeFromFile has run.
 * That method first checks the executable folder against the temp path, then reads the metadata.
 * It picks Video when any entry has a non-NaN score, Audio when there are only targets, and
 * Unknown otherwise or on any failure.
 */
using System;
using System.Linq;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Analyzers.Images;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Video.View;

#nullable enable
public static class MediaTypeDetector
{

    public static bool IsAppInTempFolder()
    {
        return PathPrefixChecker.Check(Fennetor.IO.Path.ApplicationExecutableFolder, Fennetor.IO.Path.GetTempPath());
    }

    public static bool IsVideoFile(IDbFile? dbfile) => dbfile is IVideo;
    public static FileMediaType GetFileMediaType(IDbFile? dbFile, IBasicLogger? logger)
    {
        FileInfo? sourceFile = dbFile?.FileInfo;
        using (sourceFile)
        {
            return GetMediaTypeFromFile(sourceFile, logger);
        }
    }

    public static FileMediaType GetMediaTypeFromFile(FileInfo? sourceFile, IBasicLogger? logger)
    {
        // A missing file gives Unknown without logging; a failed folder check also gives Unknown
        // but is logged as an error.
        if (sourceFile == null || !sourceFile.Exists) return FileMediaType.Unknown;
        if (!IsAppInTempFolder())
        {
            logger?.LogError("Metadata from video cannot be extracted. Installation corrupted");
            return FileMediaType.Unknown;
        }

        using Fennetor.IO.Stream? stream = sourceFile?.OpenRead();
        FileMediaType fileMediaType;
        IMediaRecord metadataOutput;

        try
        {
            metadataOutput = MediaMetadataReader.Read(stream, int.MaxValue);
        }
        catch (Exception)
        {
            // Read failures are logged as a plain message, not an error, and reported as Unknown.
            logger?.LogMessage("Cannot extract metadata and streams count from file '{0}'", sourceFile.Name);

            return FileMediaType.Unknown;
        }

        var videoInfo = metadataOutput.Entries.Where(s => !double.IsNaN(s.GetScore()));

        // Video takes precedence: a record with both a scored entry and targets is classed as
        // Video.
        if (videoInfo.Any())
            fileMediaType = FileMediaType.Video;
        else if (metadataOutput.Targets.Count > 0)
            fileMediaType = FileMediaType.Audio;
        else
            fileMediaType = FileMediaType.Unknown;

        return fileMediaType;
    }
}
