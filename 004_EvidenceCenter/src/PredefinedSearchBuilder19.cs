/*
 * Defines the CountryNames predefined search through the same four overrides as the other
 * builders, each returning a constant value.
 */
using System;
using System.Collections.Generic;

public class PredefinedSearchBuilder19 : PredefinedSearchBase
{
    /// <summary>
    /// Skipped by serializers that honor NonSerialized; this class never reads or writes it.
    /// </summary>
    [NonSerialized]
    internal string CachedKey;

    public override string Name()
    {
        // Same constant key string on every call.
        return "Properties_Resources_Countries";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForCountries";
    }

    public override PredefinedSearchEnum Preset()
    {
        // Links this builder to PredefinedSearchEnum.CountryNames, not a member named after the
        // class.
        return PredefinedSearchEnum.CountryNames;
    }

    public override IEnumerable<SearchProperty> GetSearchTypes()
    {
        // Builds a fresh 37-entry array on each call. It matches the CityNames list entry for
        // entry, except that Country stands where Province and City stand there, so the two
        // presets scan the same general fields and differ only in the place field.
        return new SearchProperty[]
        {
            SearchProperty.Text,
            SearchProperty.CombinedText,
            SearchProperty.Subject,
            SearchProperty.Topic,
            SearchProperty.Body,
            SearchProperty.UserName,
            SearchProperty.Value,
            SearchProperty.PageName,
            SearchProperty.UrlFile,
            SearchProperty.Directory,
            SearchProperty.GeneralFileName,
            SearchProperty.GeneralFileLocation,
            SearchProperty.Name,
            SearchProperty.InstalledAppName,
            SearchProperty.CacheFilePath,
            SearchProperty.FormName,
            SearchProperty.EventLogSourceName,
            SearchProperty.EventLogComputerName,
            SearchProperty.Description,
            SearchProperty.EventLogDescription,
            SearchProperty.TargetPath,
            SearchProperty.UnprotectedFilePath,
            SearchProperty.MailAttachmentFileName,
            SearchProperty.PlaceName,
            SearchProperty.Organizer,
            SearchProperty.Location,
            SearchProperty.Notes,
            SearchProperty.NoteName,
            SearchProperty.Address,
            SearchProperty.Provider,
            SearchProperty.Title,
            SearchProperty.FirstName,
            SearchProperty.LastName,
            SearchProperty.Nick,
            SearchProperty.Mood,
            SearchProperty.Country,
            SearchProperty.About
        };
    }
}
