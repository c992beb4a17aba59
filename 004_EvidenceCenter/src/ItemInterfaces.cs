/*
 * Defines read-only views of extracted items. IItemInfo gives the name, path, size, length and
 * creation time, and the other item interfaces add content bytes, a title, a byte offset, or a
 * place in a tree with children, ancestors and descendants. ITaskSettings stands apart and
 * describes a task's progress, retries, hashing and image output options.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public interface IFileContentSource : IFileMetadata, IItemInfo
{
    byte[] GetContent();
}

public interface IItemInfo
{
    DateTime Created { get; }

    string Name { get; }

    string Path { get; }

    long Size { get; }

    long Length { get; }
}

public interface IItemCollection : IRegistryKey, IKeyAbstraction, ISoftwareInfo
{
    ReadOnlyCollection<IItemInfo> Items { get; }
}

public interface IIdentified
{
    int Id { get; }

    string Label { get; }
}

public interface INamedItem : IFileMetadata, IItemInfo
{
    string Title { get; }
}

public interface IItemNode : IItemInfo
{
    ReadOnlyCollection<IItemInfo> Children { get; }

    IEnumerable<IFileMetadata> Ancestors { get; }

    IEnumerable<IItemNode> Descendants { get; }

    /// <summary>
    /// Looks up a child by name; what happens when no child matches is left to each implementation.
    /// </summary>
    IItemInfo this[string name] { get; }
}

public interface IItemOffset : IFileMetadata, IItemInfo
{
    /// <summary>
    /// Unsigned 64-bit, so it can express offsets beyond the positive range of long.
    /// </summary>
    ulong Offset { get; }
}

public interface ITaskSettings : IKeyAbstraction
{
    int Priority { get; }

    EvidenceCenter.Base.TaskStatus Status { get; }

    int Progress { get; set; }

    int RetryCount { get; set; }

    string Label { get; set; }

    bool IsEnabled { get; set; }

    string Description { get; set; }

    string SourcePath { get; set; }

    Fennetor.Core.Analyzers.HashAlgorithmType HashAlgorithm { get; set; }

    long Length { get; set; }

    bool IsCompressed { get; set; }

    EvidenceCenter.Base.Acquisition.DiskImageWriteFormat ImageFormat { get; set; }

    bool VerifyHash { get; set; }

    bool IsSplit { get; set; }

    DateTime StartTime { get; set; }

    bool IsPaused { get; set; }

    DateTime EndTime { get; set; }
}
