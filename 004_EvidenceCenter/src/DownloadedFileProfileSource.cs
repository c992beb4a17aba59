/*
 * Maps a downloaded-file key to four search-profile entries, each a property, its declared value
 * type and the value, yielded lazily in that fixed order.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class DownloadedFileProfileSource : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
    {
        IDownloadedFile file = key as IDownloadedFile;
        // Any other key, or null, gives an empty sequence instead of an error.
        if (file == null)
        {
            yield break;
        }

        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), DateParser.ClampToSqlDateTime(new DateTime?(file.StartTimeUtc)));
        // The key must also be a FavoriteRecord; otherwise this cast throws InvalidCastException
        // during enumeration, after the time entry has already been yielded.
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Link, typeof(string), ((FavoriteRecord)file).GetLink());
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileName, typeof(string), file.Name);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.TargetPath, typeof(string), file.Target);
    }
}
