using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Describes all programs known to Windows, reads data from registry.
/// </summary>
internal sealed class AutorunItemProvider : IProfileItemProvider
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
        var application = source as IAutorunApplication;
        // A source of any other type yields an empty sequence, not an error.
        if (application == null) yield break;
        // Each tuple states its declared type even when the value is null, so consumers can match
        // attributes without inspecting values.
        yield return Tuple.Create(SearchProperty.ApplicationName, typeof(String), (Object)application.ApplicationName);
        yield return Tuple.Create(SearchProperty.ApplicationPath, typeof(String), (Object)application.ApplicationPath);
        yield return Tuple.Create(SearchProperty.Arguments, typeof(String), (Object)application.Arguments);
        // The type is nullable DateTime, so a missing modification time is reported as null.
        yield return Tuple.Create(SearchProperty.UtcTime, typeof(DateTime?), (Object)application.ModificationTimeUtc);
    }
}
