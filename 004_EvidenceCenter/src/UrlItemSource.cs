/*
 * Turns a URL profile key into nine searchable property triples, each giving the property, its
 * declared value type and the value. Keys that are not IUrl give an empty sequence, and since this
 * is an iterator, nothing is read from the key until the result is enumerated.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class UrlItemSource : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction itemKey)
    {
        IUrl url = itemKey as IUrl;
        if (url != null)
        {
            // The declared type is nullable DateTime, so consumers must allow a null visit time.
            yield return Tuple.Create(SearchProperty.UtcTime, typeof(DateTime?), (object)url.FirstVisitTimeUtc);
            // Reads the link the same way as the typed-URL source, so the key must also be a
            // FavoriteRecord.
            yield return Tuple.Create(SearchProperty.Link, typeof(string), (object)((FavoriteRecord)url).GetLink());
            yield return Tuple.Create(SearchProperty.Host, typeof(string), (object)url.HostName);
            yield return Tuple.Create(SearchProperty.PageName, typeof(string), (object)url.PageName);
            yield return Tuple.Create(SearchProperty.PageContent, typeof(string), (object)url.PageContent);
            yield return Tuple.Create(SearchProperty.UserName, typeof(string), (object)url.UserName);
            yield return Tuple.Create(SearchProperty.UrlFile, typeof(string), (object)url.UrlFile);
            yield return Tuple.Create(SearchProperty.Directory, typeof(string), (object)url.Directory);
            yield return Tuple.Create(SearchProperty.HttpHeaders, typeof(string), (object)url.HttpHeaders);
        }
    }
}
