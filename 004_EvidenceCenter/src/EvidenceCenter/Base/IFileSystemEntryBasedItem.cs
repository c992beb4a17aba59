using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Artifact backed by a file system entry. Every member is settable, and all times are UTC,
/// including deletion.
/// </summary>
public interface IFileSystemEntryBasedItem : IProfileItemKeyAbstraction
{
    #region ID FSEntry
    /// <summary> Размер файла FSEntry </summary>
    long Size { get; set; }

    /// <summary> Идентификатор раздела </summary>
    int PartitionId { get; set; }

    /// <summary> Полный путь файла FSEntry </summary>
    string FullPath { get; set; }

    /// <summary> Дата создания файла FSEntry в UTC. </summary>
    DateTime CreationTimeUtc { get; set; }

    /// <summary> Время удаления файла в UTC. </summary>
    DateTime DeletionTimeUtc { get; set; }

    /// <summary> Время последнего доступа к файлу в UTC. </summary>
    DateTime LastAccessTimeUtc { get; set; }

    /// <summary> Время последнего изменения файла в UTC. </summary>
    DateTime ModificationTimeUtc { get; set; }
    #endregion ID FSEntry
}
