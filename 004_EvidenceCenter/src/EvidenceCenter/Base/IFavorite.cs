using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Browser bookmark. Its times are nullable because not every browser stores them.
/// </summary>
public interface IFavorite : IBrowserArtifact, FavoriteRecord
{
    /// <summary> Название избранного </summary>
    string Name { get; }

    /// <summary> Дата создания ссылки в браузере. </summary>
    DateTime? CreateTime { get; }

    /// <summary> Дата последнего доступа в браузере. </summary>
    DateTime? LastAccessedTime { get; }

    /// <summary> Категория избранного</summary>
    UrlCategory Category { get; }

    /// <summary> Количество посещений </summary>
    int AccessCount { get; }
}
