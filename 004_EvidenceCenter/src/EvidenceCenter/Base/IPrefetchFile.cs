/*
 * Prefetch file stored as a database file, adding the executable's name and size, last run time,
 * run count, OS version, and referenced volumes, folders and files as text.
 */
using System;
using Fennetor.Core.DataModel;

namespace EvidenceCenter.Base;

/// <summary> Файл prefetch </summary>
public interface IPrefetchFile : IDbFile
{
    string Hash { get; }
    ReportStatus OsVersion { get; }
    string ExecutableFileName { get; }
    int ExecutableFileSize { get; }
    DateTime LastRunTime { get; }
    int RunCount { get; }
    string ReferencedVolumes { get; }
    string ReferencedFolderNames { get; }
    string ReferencedFileNames { get; }
}
