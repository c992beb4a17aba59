/*
 * Defines the CloudApplications predefined search with constant keys, its enum value and a
 * web-oriented property list.
 */
using System;
using System.Collections.Generic;

public class PredefinedSearchBuilder25 : PredefinedSearchBase
{
    /// <summary>
    /// Skipped by serializers that honor NonSerialized; unused here.
    /// </summary>
    [NonSerialized]
    internal string CachedKey;

    public override string Name()
    {
        // Uses the Properties_Terms_ prefix; the Pattern key uses Properties_Resources_.
        return "Properties_Terms_CloudApplications";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForCloudApplications";
    }

    public override PredefinedSearchEnum Preset()
    {
        // Links this builder to PredefinedSearchEnum.CloudApplications.
        return PredefinedSearchEnum.CloudApplications;
    }

    public override IEnumerable<SearchProperty> GetSearchTypes()
    {
        // Builds a fresh 20-entry array on each call: the AdultSites list in the same order, with
        // ApplicationName added at the end so application records are matched as well.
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
            SearchProperty.HomePage,
            SearchProperty.ApplicationName
        };
    }
}
