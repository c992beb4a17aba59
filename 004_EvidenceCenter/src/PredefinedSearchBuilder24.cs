/*
 * Defines the AdultSites predefined search; each override returns a constant and the property list
 * targets web-related fields.
 */
using System;
using System.Collections.Generic;

public class PredefinedSearchBuilder24 : PredefinedSearchBase
{
    /// <summary>
    /// Skipped by serializers that honor NonSerialized; unused here.
    /// </summary>
    [NonSerialized]
    internal string CachedKey;

    public override string Name()
    {
        // This key begins with Properties_Terms_, while the Pattern key begins with
        // Properties_Resources_.
        return "Properties_Terms_AdultSites";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForAdultSites";
    }

    public override PredefinedSearchEnum Preset()
    {
        // Links this builder to PredefinedSearchEnum.AdultSites.
        return PredefinedSearchEnum.AdultSites;
    }

    public override IEnumerable<SearchProperty> GetSearchTypes()
    {
        // Builds a fresh 19-entry array on each call, weighted toward Host, Link, Referrer,
        // HomePage, PasswordHost and the RTF and HTML mail bodies.
        return new SearchProperty[]
        {
            SearchProperty.Text,
            SearchProperty.CombinedText,
            SearchProperty.Body,
            SearchProperty.Host,
            SearchProperty.Link,
            SearchProperty.Value,
            SearchProperty.PageName,
            SearchProperty.PasswordHost,
            SearchProperty.Description,
            SearchProperty.EventLogDescription,
            SearchProperty.MailRtfText,
            SearchProperty.MailHtmlText,
            SearchProperty.Notes,
            SearchProperty.NoteName,
            SearchProperty.Title,
            SearchProperty.Referrer,
            SearchProperty.Mood,
            SearchProperty.About,
            SearchProperty.HomePage
        };
    }
}
