using System;
using Fennetor.Core.DataModel;

namespace EvidenceCenter.Base;

/// <summary>
/// Browser download record. EndTimeUtc may be a zero time when the download was interrupted or the
/// time was not found.
/// </summary>
public interface IDownloadedFile : FavoriteRecord, IProfileItemKeyAbstraction
{
    /// <summary>
    /// Display name of the downloaded file.
    /// </summary>
    string Name { get; }
    /// <summary>
    /// Path where the download was saved.
    /// </summary>
    string Target { get; }

    /// <summary> Time of download's start (UTC) </summary>
    DateTime StartTimeUtc { get; }

    /// <summary> Time of download's end (UTC) </summary>
    /// <remarks>This time may be zero, if download was interrupted or this info
    /// was not extracted</remarks>
    DateTime EndTimeUtc { get; }

    /// <summary> Download size in bytes </summary>
    int Size { get; }

    /// <summary>
    /// Referrer URL of the download.
    /// </summary>
    string RefererUrl { get; }

    /// <summary> Category  </summary>
    UrlCategory Category { get; }
}
