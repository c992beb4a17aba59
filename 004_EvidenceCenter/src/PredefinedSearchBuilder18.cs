/*
 * Defines the CityNames predefined search: two constant key strings, the matching
 * PredefinedSearchEnum value and the record properties to scan, all returned without stored state.
 */
using System;
using System.Collections.Generic;

public class PredefinedSearchBuilder18 : PredefinedSearchBase
{
    /// <summary>
    /// Skipped by serializers that honor NonSerialized; nothing in this class touches it.
    /// </summary>
    [NonSerialized]
    internal string CachedKey;

    public override string Name()
    {
        // Returns the same constant key on every call.
        return "Properties_Resources_CityNames";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForCityNames";
    }

    public override PredefinedSearchEnum Preset()
    {
        // Links this builder to PredefinedSearchEnum.CityNames.
        return PredefinedSearchEnum.CityNames;
    }

    public override IEnumerable<SearchProperty> GetSearchTypes()
    {
        // Builds a fresh 38-entry array on each call. Compared with the BadWords list it has no
        // Uin, sender, receiver, mail address, link, password, account or drive fields, and adds
        // Province and City just before About, so place-related fields are searched alongside
        // general text, names and paths.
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
            SearchProperty.Province,
            SearchProperty.City,
            SearchProperty.About
        };
    }
}
