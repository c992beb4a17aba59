/*
 * Defines the DatingSites predefined search with constant keys, its enum value and a web-oriented
 * property list.
 */
using System;
using System.Collections.Generic;

public class PredefinedSearchBuilder26 : PredefinedSearchBase
{
    /// <summary>
    /// Skipped by serializers that honor NonSerialized; unused here.
    /// </summary>
    [NonSerialized]
    internal string CachedKey;

    public override string Name()
    {
        // Uses the Properties_Terms_ prefix; the Pattern key uses Properties_Resources_.
        return "Properties_Terms_DatingSites";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForDatingSites";
    }

    public override PredefinedSearchEnum Preset()
    {
        // Links this builder to PredefinedSearchEnum.DatingSites.
        return PredefinedSearchEnum.DatingSites;
    }

    public override IEnumerable<SearchProperty> GetSearchTypes()
    {
        // Builds a fresh 19-entry array on each call, identical entry for entry to the AdultSites
        // list, so both presets search exactly the same fields.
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
