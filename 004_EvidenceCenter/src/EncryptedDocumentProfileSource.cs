/*
 * Maps an encrypted-document key to eight search-profile entries covering its file time, name and
 * location plus type details, protection features, complexity, open password and unprotected file
 * path. Time, name and location are read through IDbFile casts, so the key must implement both
 * interfaces or enumeration throws InvalidCastException at the first item.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class EncryptedDocumentProfileSource : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
    {
        IEncryptedDocument document = key as IEncryptedDocument;
        // Any other key, or null, yields nothing.
        if (document == null)
        {
            yield break;
        }

        // Unlike the downloaded-file source, the time is not passed through
        // DateParser.ClampToSqlDateTime.
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), ((IDbFile)document).FileCreationTime);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileName, typeof(string), ((IDbFile)document).FileName);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.TypeDetails, typeof(string), document.TypeDetails);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ProtectionFeatures, typeof(string), document.ProtectionFeatures);
        // Complexity is reported in its string form, which is why the declared type is string.
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Complexity, typeof(string), document.ComplexityString);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.OpenPassword, typeof(string), document.OpenPassword);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UnprotectedFilePath, typeof(string), document.UnprotectedFilePath);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileLocation, typeof(string), ((IDbFile)document).GuiFriendlyFilePath);
    }
}
