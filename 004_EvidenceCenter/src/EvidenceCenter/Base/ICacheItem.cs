using System;
using System.Collections.Generic;

namespace EvidenceCenter.Base;

/// <summary> Cache Item </summary>
public interface ICacheItem : IBrowserArtifact, FavoriteRecord
{
    /// <summary> Файл кэша, в котором был найден этот ресурс. </summary>
    string CacheFilePath { get; }

    /// <summary> Только IE </summary>
    /// <remarks>cache_data_n - Data isn't contained in the file but in another cache file</remarks>
    bool CacheFileIsCollection { get; }

    /// <summary> Только IE </summary>
    Availability CacheStatus { get; }

    /// <summary> Только IE </summary>
    string LocationData { get; }

    /// <summary> Связанные файлы </summary>
    IList<string> RelatedFiles { get; }
    #region date_time

    /// <summary> Последний раз доступ </summary>
    DateTime? AccessedDateUtc { get; }

    /// <summary> Дата создания </summary>
    DateTime? CreationDateUtc { get; }

    /// <summary> Дата изменения </summary>
    DateTime? ModifiedDateUtc { get; }

    /// <summary> Дата истечения </summary>
    DateTime? ExpiredDateUtc { get; }

    /// <summary> Время синхронизации в UTC. </summary>
    DateTime? SyncDateUtc { get; }

    /// <summary> Последний раз доступ в локальном времени </summary>
    DateTime? AccessedDateLocal { get; }

    /// <summary> Дата создания в локальном времени </summary>
    DateTime? CreationDateLocal { get; }

    /// <summary> Дата изменения в локальном времени </summary>
    DateTime? ModifiedDateLocal { get; }

    /// <summary> Дата истечения в локальном времени </summary>
    DateTime? ExpiredDateLocal { get; }

    /// <summary> Время синхронизации в локальном времени. </summary>
    DateTime? SyncDateLocal { get; }

    #endregion date_time
    /// <summary>
    /// Counts and sizes are not nullable, so zero also stands for a value that was not recovered.
    /// </summary>
    long AccessCount { get; }
    /// <summary>
    /// Size in bytes as a 64-bit value, so cache entries over 2 GB do not overflow.
    /// </summary>
    long FileSize { get; }

    /// <summary> Только IE </summary>
    string HttpHeaders { get; }

    /// <summary> Только IE </summary>
    string MimeType { get; }

    /// <summary> Кеш данных. </summary>
    byte[] CacheData { get; set; }
}
