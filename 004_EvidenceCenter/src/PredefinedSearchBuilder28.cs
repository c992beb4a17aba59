/*
 * Defines the SocialNetworks predefined search with constant keys, its enum value and a
 * web-oriented property list.
 */
using System;
using System.Collections.Generic;

public class PredefinedSearchBuilder28 : PredefinedSearchBase
{
    /// <summary>
    /// Skipped by serializers that honor NonSerialized; unused here.
    /// </summary>
    [NonSerialized]
    internal string CachedKey;

    public override string Name()
    {
        // Uses the Properties_Terms_ prefix; the Pattern key uses Properties_Resources_.
        return "Properties_Terms_SocialNetworks";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForSocialNetworks";
    }

    public override PredefinedSearchEnum Preset()
    {
        // Links this builder to PredefinedSearchEnum.SocialNetworks.
        return PredefinedSearchEnum.SocialNetworks;
    }

    public override IEnumerable<SearchProperty> GetSearchTypes()
    {
        // Builds a fresh 18-entry array on each call: the AdultSites list without Referrer and,
        // unlike the P2P list, with no ApplicationName.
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
            SearchProperty.Mood,
            SearchProperty.About,
            SearchProperty.HomePage
        };
    }
}
