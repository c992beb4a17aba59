/*
 * Defines the ChildPorn predefined search with constant keys, its enum value and the indexed
 * property set.
 */
using System;
using System.Collections.Generic;

public class PredefinedSearchBuilder29 : PredefinedSearchBase
{
    /// <summary>
    /// Skipped by serializers that honor NonSerialized; unused here.
    /// </summary>
    [NonSerialized]
    internal string CachedKey;

    public override string Name()
    {
        return "Properties_Resources_ChildPorn";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForChildPorn";
    }

    public override PredefinedSearchEnum Preset()
    {
        return PredefinedSearchEnum.ChildPorn;
    }

    public override IEnumerable<SearchProperty> GetSearchTypes()
    {
        // Takes its properties from SearchProperty.IndexedProperties instead of listing them, so
        // it follows whatever that member holds.
        return SearchProperty.IndexedProperties;
    }
}
