using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Describes the BTC address.
/// </summary>
internal class BitcoinAddressItemProvider : IProfileItemProvider
{
    // IProfileItemProvider

    /// <summary>
    /// Gets an enumerable collection, where each
    /// item represents attribute name and
    /// its type and possible value.
    /// </summary>
    /// <param name="source">Source.</param>
    public IEnumerable<Tuple<SearchProperty, Type, Object>> GetItems(IProfileItemKeyAbstraction source)
    {
        var address = source as IBitcoinAddressArtifact;
        // Sources that are not Bitcoin address artifacts produce no attributes.
        if (address == null) yield break;
        yield return Tuple.Create(SearchProperty.BitcoinAddress, typeof(String), (Object)address.Address);
        yield return Tuple.Create(SearchProperty.PublicKey, typeof(String), (Object)address.PublicKey);
        // The key fields are listed as plain strings. A null value is still yielded with its
        // declared type.
        yield return Tuple.Create(SearchProperty.PrivateKey, typeof(String), (Object)address.PrivateKey);
        yield return Tuple.Create(SearchProperty.CryptedKey, typeof(String), (Object)address.CryptedKey);
        yield return Tuple.Create(SearchProperty.UtcTime, typeof(DateTime?), (Object)address.CreationTime);
        // The type is nullable Int64, so an absent number passes through as null while keeping its
        // attribute type.
        yield return Tuple.Create(SearchProperty.Number, typeof(Int64?), (Object)address.Number);
    }
}
