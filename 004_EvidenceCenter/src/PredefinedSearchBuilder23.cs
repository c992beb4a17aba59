/*
 * Sets up the predefined search preset for suspicious words. Its overrides return fixed values:
 * two key strings, the enum value that identifies the preset, and the record properties it covers.
 * Each call yields the same data, and no state is shared apart from the SearchText field.
 */
using System;
using System.Collections.Generic;

public class PredefinedSearchBuilder23 : PredefinedSearchBase
{
	/// <summary>
	/// NonSerialized keeps this field out of binary serialization, so a deserialized instance holds
	/// null here.
	/// </summary>
	[NonSerialized]
	internal string SearchText;

	public override string Name()
	{
		// Returns a fixed key string rather than prose, the same on every call.
		return "Properties_Resources_SuspiciousWords";
	}

	public override string Pattern()
	{
		return "Properties_Resources_SearchingForSuspiciousWords";
	}

	public override PredefinedSearchEnum Preset()
	{
		return PredefinedSearchEnum.SuspiciousWords;
	}

	public override IEnumerable<SearchProperty> GetSearchTypes()
	{
		// A new 55-entry array is built on each call, so no caller shares or alters another's
		// list. The entries span message, mail, file, event log, account and contact fields.
		return new SearchProperty[55]
		{
			SearchProperty.Text,
			SearchProperty.CombinedText,
			SearchProperty.ConversationFromUin,
			SearchProperty.ConversationToUin,
			SearchProperty.FromUin,
			SearchProperty.ToUin,
			SearchProperty.Subject,
			SearchProperty.Sender,
			SearchProperty.Topic,
			SearchProperty.Receiver,
			SearchProperty.BccAddress,
			SearchProperty.CcAddress,
			SearchProperty.SentToAddress,
			SearchProperty.Body,
			SearchProperty.Link,
			SearchProperty.UserName,
			SearchProperty.Value,
			SearchProperty.PageName,
			SearchProperty.UrlFile,
			SearchProperty.Directory,
			SearchProperty.GeneralFileName,
			SearchProperty.GeneralFileLocation,
			SearchProperty.PasswordLogin,
			SearchProperty.PasswordHost,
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
			SearchProperty.ConversationParticipants,
			SearchProperty.MailReturnPath,
			SearchProperty.MailAttachmentFileName,
			SearchProperty.MailFolder,
			SearchProperty.NetBiosName,
			SearchProperty.DriveLabel,
			SearchProperty.PlaceName,
			SearchProperty.Organizer,
			SearchProperty.Location,
			SearchProperty.Notes,
			SearchProperty.NoteName,
			SearchProperty.Address,
			SearchProperty.Account,
			SearchProperty.Provider,
			SearchProperty.Title,
			SearchProperty.FirstName,
			SearchProperty.LastName,
			SearchProperty.Nick,
			SearchProperty.Mood,
			SearchProperty.About,
			SearchProperty.HomePage
		};
	}

	/// <summary>
	/// Does no setup, so SearchText stays null until assigned.
	/// </summary>
	public PredefinedSearchBuilder23()
	{
	}
}
