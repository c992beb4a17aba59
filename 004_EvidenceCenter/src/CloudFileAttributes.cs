/*
 * Yields a cloud file's creation time, name and display path as property, declared type and value
 * triples; keys that are not ICloudFile, null included, yield nothing.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class CloudFileAttributes : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction profileKey)
    {
        ICloudFile cloudFile = profileKey as ICloudFile;
        if (cloudFile == null)
        {
            yield break;
        }
        // The creation time goes under UtcTime, the same property call entries use for their call
        // time.
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), cloudFile.FileCreationTime);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileName, typeof(string), cloudFile.FileName);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileLocation, typeof(string), cloudFile.GuiFriendlyFilePath);
    }
}
