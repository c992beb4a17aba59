/*
 * Defines a fixed catalog of search properties as static instances, each holding a key name, a
 * display string, flags and a list of predefined search types. Each instance registers itself from
 * its private constructor. It joins IndexedProperties or ExtendedProperties by its flags, fills
 * DisplayKeys and PropertiesByName by name, and adds its name to namesBySearchType under each of
 * its search types. The shared collections are declared above every instance, so C#'s
 * textual-order static initialization creates them first. Later lookups read these registries:
 * GetAll maps ExtendedProperties, IsSearchableBy queries namesBySearchType, and GetDisplayName
 * queries DisplayKeys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The constructors are private, so the only instances are the static readonly fields declared in
/// this class. Adding a property means adding one more field here, with a name no other field uses,
/// since the constructor rejects duplicates through Dictionary.Add.
/// </summary>
public class SearchProperty
{
	/// <summary>
	/// Key of the property. It is stored under this key in both DisplayKeys and PropertiesByName
	/// and added to namesBySearchType, so it must be unique across all instances. Those
	/// default-comparer dictionaries compare it case-sensitively.
	/// </summary>
	private readonly string propertyName;
	/// <summary>
	/// Holds, in declaration order, each instance whose flags include the SearchFlags.Required
	/// bits; the constructor fills it through IsExtended and GetAll reads it. It must stay declared
	/// above the first instance field: static initializers run top to bottom, and if it moved
	/// below, it would still be null when the constructor calls Add.
	/// </summary>
	public static readonly List<SearchProperty> ExtendedProperties = new List<SearchProperty>();
	/// <summary>
	/// Holds, in declaration order, each instance whose flags include the SearchFlags.Enabled bits,
	/// filled through IsIndexed. Properties built with the three-argument constructor land here
	/// because that constructor passes Enabled. The same declared-before-instances rule as
	/// ExtendedProperties applies.
	/// </summary>
	public static readonly List<SearchProperty> IndexedProperties = new List<SearchProperty>();
	/// <summary>
	/// Maps each property name to the display string given to the constructor, and GetDisplayName
	/// reads it. Names are unique keys, but display strings may repeat, as with Text and
	/// CombinedText. The dictionary is public and mutable, so entries added from elsewhere are also
	/// returned by GetDisplayName.
	/// </summary>
	public static readonly Dictionary<string, string> DisplayKeys = new Dictionary<string, string>();
	/// <summary>
	/// Display string exactly as passed in. It can be empty, as for ProfileId, ContainerId, Id,
	/// OriginalId and KAT; ToString then prints empty parentheses, and GetDisplayName returns an
	/// empty string that looks the same as a miss.
	/// </summary>
	private readonly string displayName;
	/// <summary>
	/// Set once by the constructor and read through Flags, which IsIndexed and IsExtended test with
	/// HasFlag. A property sits in both lists if its value contains both flags' bits.
	/// </summary>
	private readonly SearchFlags flags;
	/// <summary>
	/// Search types passed in; SearchTypes returns this same array object. namesBySearchType is
	/// built from it once at construction, and IsSearchableBy answers from that index rather than
	/// from this array.
	/// </summary>
	private readonly PredefinedSearchEnum[] searchTypes;
	/// <summary>
	/// Maps each property name to its instance. Because the constructor uses Dictionary.Add, a
	/// second instance with an existing name throws instead of replacing the first.
	/// </summary>
	public static readonly Dictionary<string, SearchProperty> PropertiesByName = new Dictionary<string, SearchProperty>();
	/// <summary>
	/// Reverse index from a search type to the set of property names that list it; it is private
	/// and only the constructor writes it. A type that no property lists has no key at all, which
	/// IsSearchableBy treats as false. For example, the key for value 10 ends with ten names: Text,
	/// CombinedText, Link, Subject, MailRtfText, MailHtmlText, Body, PageName, Notes and About.
	/// </summary>
	private static readonly Dictionary<PredefinedSearchEnum, HashSet<string>> namesBySearchType = new Dictionary<PredefinedSearchEnum, HashSet<string>>{};

	/// <summary>
	/// The first seven fields, ProfileId through UtcTime, are the only ones built with
	/// SearchFlags.Required, and none has search types. Being declared first, they open
	/// ExtendedProperties in this order.
	/// </summary>
	public static readonly SearchProperty ProfileId = new SearchProperty("ProfileId", string.Empty, SearchFlags.Required, Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ContainerId = new SearchProperty("ContainerId", string.Empty, SearchFlags.Required, Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Id = new SearchProperty("Id", string.Empty, SearchFlags.Required, Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// Its key is Original_Id, with an underscore, unlike the field name. GetAll returns this
	/// instance in the slot where Id would appear.
	/// </summary>
	public static readonly SearchProperty OriginalId = new SearchProperty("Original_Id", string.Empty, SearchFlags.Required, Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty KAT = new SearchProperty("KAT", string.Empty, SearchFlags.Required, Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// LocalTime and UtcTime carry plain-text display strings, which GetDisplayName returns
	/// unchanged.
	/// </summary>
	public static readonly SearchProperty LocalTime = new SearchProperty("LocalTime", "Local time", SearchFlags.Required, Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty UtcTime = new SearchProperty("UtcTime", "Utc time", SearchFlags.Required, Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// From here on, fields without an explicit flag use the three-argument constructor, which
	/// passes SearchFlags.Enabled. With an empty types array, the registration loop adds nothing to
	/// namesBySearchType.
	/// </summary>
	public static readonly SearchProperty GeneralFileName = new SearchProperty("GeneralFileName", "Properties_Terms_FileNameProperty", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty GeneralFileLocation = new SearchProperty("GeneralFileLocation", "Properties_Terms_FileLocation", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// The fifteen values cover each of 0 through 14 exactly once, so IsSearchableBy returns true
	/// for Text with any of those values. CombinedText, Body, Notes and About use the same list.
	/// </summary>
	public static readonly SearchProperty Text = new SearchProperty("Text", "Properties_Terms_Text", new PredefinedSearchEnum[15]{(PredefinedSearchEnum)4, (PredefinedSearchEnum)7, (PredefinedSearchEnum)0, (PredefinedSearchEnum)1, (PredefinedSearchEnum)2, (PredefinedSearchEnum)3, (PredefinedSearchEnum)5, (PredefinedSearchEnum)6, (PredefinedSearchEnum)9, (PredefinedSearchEnum)11, (PredefinedSearchEnum)8, (PredefinedSearchEnum)10, (PredefinedSearchEnum)14, (PredefinedSearchEnum)13, (PredefinedSearchEnum)12});

	/// <summary>
	/// Shares Text's display string, which is allowed because only names, not display strings, must
	/// be unique in DisplayKeys.
	/// </summary>
	public static readonly SearchProperty CombinedText = new SearchProperty("CombinedText", "Properties_Terms_Text", new PredefinedSearchEnum[15]{(PredefinedSearchEnum)4, (PredefinedSearchEnum)7, (PredefinedSearchEnum)0, (PredefinedSearchEnum)1, (PredefinedSearchEnum)2, (PredefinedSearchEnum)3, (PredefinedSearchEnum)5, (PredefinedSearchEnum)6, (PredefinedSearchEnum)9, (PredefinedSearchEnum)11, (PredefinedSearchEnum)8, (PredefinedSearchEnum)10, (PredefinedSearchEnum)14, (PredefinedSearchEnum)13, (PredefinedSearchEnum)12});

	/// <summary>
	/// Listed under value 11 only, so IsSearchableBy(11) is true for Host and IsSearchableBy(10) is
	/// false.
	/// </summary>
	public static readonly SearchProperty Host = new SearchProperty("Host", "Properties_Terms_Host", new PredefinedSearchEnum[1] { (PredefinedSearchEnum)11 });

	/// <summary>
	/// Listed under 11 and 10, so its name sits in both of those sets in namesBySearchType and
	/// IsSearchableBy is true for both values.
	/// </summary>
	public static readonly SearchProperty Link = new SearchProperty("Link", "Properties_Terms_Link", new PredefinedSearchEnum[2] { (PredefinedSearchEnum)11, (PredefinedSearchEnum)10 });

	public static readonly SearchProperty TargetPath = new SearchProperty("TargetPath", "Properties_Terms_TargetPath", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty HttpHeaders = new SearchProperty("HttpHeaders", "Properties_Terms_HttpHeaders", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Value = new SearchProperty("Value", "Properties_Terms_Value", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Name = new SearchProperty("Name", "Properties_Terms_Name", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// Repeats Name's display string, which NoteName reuses later. Each still gets its own
	/// DisplayKeys entry under its distinct name.
	/// </summary>
	public static readonly SearchProperty InstalledAppName = new SearchProperty("InstalledAppName", "Properties_Terms_Name", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty FromUin = new SearchProperty("FromUin", "Properties_Terms_SenderId", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ToUin = new SearchProperty("ToUin", "Properties_Terms_RecipientId", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ConversationParticipants = new SearchProperty("ConversationParticipants", "Properties_Terms_Participants", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ConversationFromUin = new SearchProperty("ConversationFromUin", "Properties_Terms_SenderId", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ConversationToUin = new SearchProperty("ConversationToUin", "Properties_Terms_RecipientId", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ExternalSenderIP = new SearchProperty("ExternalSenderIP", "Properties_Terms_ExternalFromIp", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty InternalSenderIP = new SearchProperty("InternalSenderIP", "Properties_Terms_InternalFromIp", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ExternalRecipientIP = new SearchProperty("ExternalRecipientIP", "Properties_Terms_ExternalToIp", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty InternalRecipientIP = new SearchProperty("InternalRecipientIP", "Properties_Terms_InternalToIp", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// Listed only under value 10, like PageName.
	/// </summary>
	public static readonly SearchProperty Subject = new SearchProperty("Subject", "Properties_Terms_Subject", new PredefinedSearchEnum[1] { (PredefinedSearchEnum)10 });

	public static readonly SearchProperty Sender = new SearchProperty("Sender", "Properties_Terms_Sender", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Topic = new SearchProperty("Topic", "Properties_Terms_MailTopic", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Receiver = new SearchProperty("Receiver", "Properties_Terms_Receiver", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty BccAddress = new SearchProperty("BccAddress", "Properties_Terms_Bcc", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// CcAddress, SSID, BSSID, Cvv, Number and several later fields store a plain word as their
	/// display string. GetDisplayName returns whatever string is stored, so both kinds come back
	/// the same way.
	/// </summary>
	public static readonly SearchProperty CcAddress = new SearchProperty("CcAddress", "Cc", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty SentToAddress = new SearchProperty("SentToAddress", "Properties_Terms_SentTo", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty MailReturnPath = new SearchProperty("MailReturnPath", "Properties_Terms_ReturnPath", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty MailAttachmentFileName = new SearchProperty("MailAttachmentFileName", "Properties_Terms_Attachment", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty MailFolder = new SearchProperty("MailFolder", "Properties_Terms_MailFolder", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty MailImportanceLevel = new SearchProperty("MailImportanceLevel", "Properties_Terms_Importance", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// MailRtfText and MailHtmlText list values 2, 9, 11 and 10, so both names join those four sets
	/// in namesBySearchType. The order inside the array does not matter to the HashSet.
	/// </summary>
	public static readonly SearchProperty MailRtfText = new SearchProperty("MailRtfText", "Properties_Terms_BodyRtfText", new PredefinedSearchEnum[4]
	{
		(PredefinedSearchEnum)2,
		(PredefinedSearchEnum)9,
		(PredefinedSearchEnum)11,
		(PredefinedSearchEnum)10
	});

	public static readonly SearchProperty MailHtmlText = new SearchProperty("MailHtmlText", "Properties_Terms_BodyHtmlText", new PredefinedSearchEnum[4]
	{
		(PredefinedSearchEnum)2,
		(PredefinedSearchEnum)9,
		(PredefinedSearchEnum)11,
		(PredefinedSearchEnum)10
	});

	public static readonly SearchProperty MailEncoding = new SearchProperty("MailEncoding", "Properties_Terms_MainBodyEncoding", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// Uses the full fifteen-value list, while MailRtfText and MailHtmlText above list only four of
	/// those values.
	/// </summary>
	public static readonly SearchProperty Body = new SearchProperty("Body", "Properties_Terms_BodyPlainText", new PredefinedSearchEnum[15]{(PredefinedSearchEnum)4, (PredefinedSearchEnum)7, (PredefinedSearchEnum)0, (PredefinedSearchEnum)1, (PredefinedSearchEnum)2, (PredefinedSearchEnum)3, (PredefinedSearchEnum)5, (PredefinedSearchEnum)6, (PredefinedSearchEnum)9, (PredefinedSearchEnum)11, (PredefinedSearchEnum)8, (PredefinedSearchEnum)10, (PredefinedSearchEnum)14, (PredefinedSearchEnum)13, (PredefinedSearchEnum)12});

	public static readonly SearchProperty UserName = new SearchProperty("UserName", "Properties_Terms_UserName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty CookieKey = new SearchProperty("CookieKey", "Properties_Terms_Key", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// Listed under 10 only: IsSearchableBy(10) is true for it and every other value gives false.
	/// </summary>
	public static readonly SearchProperty PageName = new SearchProperty("PageName", "Properties_Terms_PageTitle", new PredefinedSearchEnum[1] { (PredefinedSearchEnum)10 });

	public static readonly SearchProperty UrlFile = new SearchProperty("UrlFile", "Properties_Terms_File", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Directory = new SearchProperty("Directory", "Properties_Terms_Directory", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PageContent = new SearchProperty("PageContent", "Properties_Terms_PageContent", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PasswordLogin = new SearchProperty("PasswordLogin", "Properties_Terms_Login", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Password = new SearchProperty("Password", "Properties_Terms_Password", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PasswordHost = new SearchProperty("PasswordHost", "Properties_Terms_HostName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty CacheFilePath = new SearchProperty("CacheFilePath", "Properties_Terms_CacheFilePath", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty FormName = new SearchProperty("FormName", "Properties_Terms_FieldName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventLogSourceName = new SearchProperty("EventLogSourceName", "Properties_Terms_SourceName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventLogComputerName = new SearchProperty("EventLogComputerName", "Properties_Terms_ComputerName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventLogUserSid = new SearchProperty("EventLogUserSid", "Properties_Terms_UserSid", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventLogDescription = new SearchProperty("EventLogDescription", "Properties_Terms_Description", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventLogId = new SearchProperty("EventLogId", "Properties_Terms_EventId", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventChannel = new SearchProperty("EventChannel", "Properties_Terms_Channel", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventType = new SearchProperty("EventType", "Properties_Terms_EventType", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventCategory = new SearchProperty("EventCategory", "Properties_Terms_SystemLogEventCategory", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventQualifiers = new SearchProperty("EventQualifiers", "Properties_Terms_SystemLogEventQualifiers", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventProcessName = new SearchProperty("EventProcessName", "Properties_Terms_ProcessName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventTask = new SearchProperty("EventTask", "Properties_Terms_Task", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventTaskName = new SearchProperty("EventTaskName", "Properties_Terms_TaskName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventTaskContent = new SearchProperty("EventTaskContent", "Properties_Terms_TaskContent", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventLogonType = new SearchProperty("EventLogonType", "Properties_Terms_LogonType", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventLogonProcessName = new SearchProperty("EventLogonProcessName", "Properties_Terms_LogonProcessName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventServiceName = new SearchProperty("EventServiceName", "Properties_Terms_ServiceName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventServiceFileName = new SearchProperty("EventServiceFileName", "Properties_Terms_ServiceFileName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventCommandLine = new SearchProperty("EventCommandLine", "Properties_Terms_CommandLine", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventImage = new SearchProperty("EventImage", "Properties_Terms_Image", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventImagePath = new SearchProperty("EventImagePath", "Properties_Terms_ImagePath", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventIpAddress = new SearchProperty("EventIpAddress", "Properties_Terms_IpAddress", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventIpPort = new SearchProperty("EventIpPort", "Properties_Terms_IpPort", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventObjectName = new SearchProperty("EventObjectName", "Properties_Terms_ObjectName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventObjectType = new SearchProperty("EventObjectType", "Properties_Terms_ObjectType", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventSubjectUserName = new SearchProperty("EventSubjectUserName", "Properties_Terms_SubjectUserName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventTargetUserName = new SearchProperty("EventTargetUserName", "Properties_Terms_TargetUserName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventTargetName = new SearchProperty("EventTargetName", "Properties_Terms_TargetName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventApplication = new SearchProperty("EventApplication", "Properties_Terms_Application", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EventWorkstationName = new SearchProperty("EventWorkstationName", "Properties_Terms_WorkstationName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Description = new SearchProperty("Description", "Properties_Terms_Description", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty TypeDetails = new SearchProperty("TypeDetails", "Properties_Terms_TypeDetails", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ProtectionFeatures = new SearchProperty("ProtectionFeatures", "Properties_Terms_ProtectionFeatures", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Complexity = new SearchProperty("Complexity", "Properties_Terms_Complexity", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty OpenPassword = new SearchProperty("OpenPassword", "Properties_Terms_OpenPassword", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty UnprotectedFilePath = new SearchProperty("UnprotectedFilePath", "Properties_Terms_UnprotectedFile", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty NetBiosName = new SearchProperty("NetBiosName", "Properties_Terms_NetBiosName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty DriveLabel = new SearchProperty("DriveLabel", "Properties_Terms_DriveLabel", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty VolumeSerialNumber = new SearchProperty("VolumeSerialNumber", "Properties_Terms_VolumeSerialNumber", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty NewMacAddress = new SearchProperty("NewMacAddress", "Properties_Terms_NewMacAddress", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty OriginMacAddress = new SearchProperty("OriginMacAddress", "Properties_Terms_OriginMacAddress", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PlaceName = new SearchProperty("PlaceName", "Properties_Terms_PlaceName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Latitude = new SearchProperty("Latitude", "Properties_Terms_Latitude", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Longitude = new SearchProperty("Longitude", "Properties_Terms_Longitude", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Altitude = new SearchProperty("Altitude", "Properties_Terms_Altitude", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Recurrence = new SearchProperty("Recurrence", "Properties_Terms_EventRecurrence", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Organizer = new SearchProperty("Organizer", "Properties_Terms_EventOrganizer", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Location = new SearchProperty("Location", "Properties_Terms_Location", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// Uses the full fifteen-value list like Text, so it is searchable by every value from 0
	/// through 14. NoteName below lists none.
	/// </summary>
	public static readonly SearchProperty Notes = new SearchProperty("Notes", "Properties_Terms_Notes", new PredefinedSearchEnum[15]{(PredefinedSearchEnum)4, (PredefinedSearchEnum)7, (PredefinedSearchEnum)0, (PredefinedSearchEnum)1, (PredefinedSearchEnum)2, (PredefinedSearchEnum)3, (PredefinedSearchEnum)5, (PredefinedSearchEnum)6, (PredefinedSearchEnum)9, (PredefinedSearchEnum)11, (PredefinedSearchEnum)8, (PredefinedSearchEnum)10, (PredefinedSearchEnum)14, (PredefinedSearchEnum)13, (PredefinedSearchEnum)12});

	public static readonly SearchProperty Duration = new SearchProperty("Duration", "Properties_Terms_Duration", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty NoteName = new SearchProperty("NoteName", "Properties_Terms_Name", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Cvv = new SearchProperty("Cvv", "Cvv", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Address = new SearchProperty("Address", "Properties_Terms_Address", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty CardNumber = new SearchProperty("CardNumber", "Properties_Terms_CreditCardNumber", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Account = new SearchProperty("Account", "Properties_Terms_Account", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Cardholder = new SearchProperty("Cardholder", "Properties_Terms_Cardholder", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Provider = new SearchProperty("Provider", "Properties_Terms_Provider", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Amount = new SearchProperty("Amount", "Properties_Terms_Amount", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Title = new SearchProperty("Title", "Properties_Terms_Title", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ContactUin = new SearchProperty("ContactUin", "Properties_Terms_Contact", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty FirstName = new SearchProperty("FirstName", "Properties_Terms_FirstName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty LastName = new SearchProperty("LastName", "Properties_Terms_LastName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Nick = new SearchProperty("Nick", "Properties_Terms_Nick", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ContactPhone = new SearchProperty("ContactPhone", "Properties_Terms_PhoneNumber", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ContactEmail = new SearchProperty("ContactEmail", "Properties_Terms_Email", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Mood = new SearchProperty("Mood", "Properties_Terms_Mood", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Languages = new SearchProperty("Languages", "Properties_Terms_Languages", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Country = new SearchProperty("Country", "Properties_Terms_Country", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Province = new SearchProperty("Province", "Properties_Terms_Province", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty City = new SearchProperty("City", "Properties_Terms_City", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// Uses the full list too. Among the fields from ContactUin to HomePage, About is the only one
	/// with search types; for the rest, IsSearchableBy is false with any value.
	/// </summary>
	public static readonly SearchProperty About = new SearchProperty("About", "Properties_Terms_About", new PredefinedSearchEnum[15]{(PredefinedSearchEnum)4, (PredefinedSearchEnum)7, (PredefinedSearchEnum)0, (PredefinedSearchEnum)1, (PredefinedSearchEnum)2, (PredefinedSearchEnum)3, (PredefinedSearchEnum)5, (PredefinedSearchEnum)6, (PredefinedSearchEnum)9, (PredefinedSearchEnum)11, (PredefinedSearchEnum)8, (PredefinedSearchEnum)10, (PredefinedSearchEnum)14, (PredefinedSearchEnum)13, (PredefinedSearchEnum)12});

	public static readonly SearchProperty HomePage = new SearchProperty("HomePage", "Properties_Terms_HomePage", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty NetworkConnectionIp = new SearchProperty("NetworkConnectionIp", "Properties_Terms_IpAddress", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty NetworkConnectionDhcpIp = new SearchProperty("NetworkConnectionDhcpIp", "Properties_Terms_DhcpIpAddress", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty IpAutoconfigurationAddress = new SearchProperty("IpAutoconfigurationAddress", "Properties_Terms_AutoconfigIpAddress", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty DefaultGateway = new SearchProperty("DefaultGateway", "Properties_Terms_DefaultGateway", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty DhcpDefaultGateway = new SearchProperty("DhcpDefaultGateway", "Properties_Terms_DhcpDefaultGateway", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty DhcpServer = new SearchProperty("DhcpServer", "Properties_Terms_DhcpServer", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty NameServer = new SearchProperty("NameServer", "Properties_Terms_DnsServer", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty DhcpNameServer = new SearchProperty("DhcpNameServer", "Properties_Terms_DhcpNameServer", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// SubnetMask and DhcpSubnetMask are the only properties listed under value 7 besides the five
	/// with the full fifteen-value list, giving that key seven names. IpAutoconfigurationMask lists
	/// none.
	/// </summary>
	public static readonly SearchProperty SubnetMask = new SearchProperty("SubnetMask", "Properties_Terms_SubnetMask", new PredefinedSearchEnum[1] { (PredefinedSearchEnum)7 });

	public static readonly SearchProperty DhcpSubnetMask = new SearchProperty("DhcpSubnetMask", "Properties_Terms_DhcpSubnetMask", new PredefinedSearchEnum[1] { (PredefinedSearchEnum)7 });

	public static readonly SearchProperty IpAutoconfigurationMask = new SearchProperty("IpAutoconfigurationMask", "Properties_Terms_AutoconfigSubnetMask", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty SSID = new SearchProperty("SSID", "SSID", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty BSSID = new SearchProperty("BSSID", "BSSID", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EncryptionType = new SearchProperty("EncryptionType", "Properties_Terms_EncryptionType", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty CreateBy = new SearchProperty("CreateBy", "Properties_Terms_CreatedBy", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Tracker = new SearchProperty("Tracker", "Properties_Terms_Tracker", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Hash = new SearchProperty("Hash", "Properties_Terms_Hash", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Type = new SearchProperty("Type", "Properties_Terms_Type", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Referrer = new SearchProperty("Referrer", "Properties_Terms_Referrer", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ExecutableFileName = new SearchProperty("ExecutableFileName", "Properties_Terms_ExecutableFileName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ReferencedVolumes = new SearchProperty("ReferencedVolumes", "Properties_Terms_ReferencedVolumes", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ReferencedFolders = new SearchProperty("ReferencedFolders", "Properties_Terms_ReferencedFolders", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ReferencedFiles = new SearchProperty("ReferencedFiles", "Properties_Terms_ReferencedFiles", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty SecurityType = new SearchProperty("SecurityType", "Properties_Terms_SecurityType", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PSM = new SearchProperty("PSM", "Properties_Terms_Psm", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty LastConnected = new SearchProperty("LastConnected", "Properties_Terms_LastConnectionTimeUtc", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Version = new SearchProperty("Version", "Properties_Terms_Version", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty BitcoinAddress = new SearchProperty("BitcoinAddress", "Properties_Terms_Address", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Number = new SearchProperty("Number", "Number", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PublicKey = new SearchProperty("PublicKey", "Public key", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PrivateKey = new SearchProperty("PrivateKey", "Private key", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty CryptedKey = new SearchProperty("CryptedKey", "Crypted key", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty CarColor = new SearchProperty("CarColor", "Properties_Terms_CarColor", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty CarModel = new SearchProperty("CarModel", "Properties_Terms_CarModel", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty CarNumber = new SearchProperty("CarNumber", "Properties_Terms_CarNumber", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty DriverName = new SearchProperty("DriverName", "Properties_Terms_CarDriverName", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty DriverPhone = new SearchProperty("DriverPhone", "Properties_Terms_CarDriverPhone", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty DriverPicture = new SearchProperty("DriverPicture", "Properties_Terms_CarDriverPicture", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty LicenseNumber = new SearchProperty("LicenseNumber", "Properties_Terms_CarDriverLicense", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty DestinationAddress = new SearchProperty("DestinationAddress", "Properties_Terms_DestinationAddress", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PickupAddress = new SearchProperty("PickupAddress", "Properties_Terms_DepartureAddress", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ApplicationName = new SearchProperty("ApplicationName", "Application", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty LaunchArgument = new SearchProperty("LaunchArgument", "Launch argument", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PathsToPicture = new SearchProperty("PathsToPicture", "Path to picture", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Tag = new SearchProperty("Tag", "Tag", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ActivityId = new SearchProperty("ActivityId", "Activity Id", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Platform = new SearchProperty("Platform", "Platform", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PackageName = new SearchProperty("PackageName", "Package Name", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// Several fields from here on use their own name as the display string, so for example
	/// GetDisplayName("Payload") returns "Payload".
	/// </summary>
	public static readonly SearchProperty PackageExpirationTimeUtc = new SearchProperty("PackageExpirationTimeUtc", "PackageExpirationTimeUtc", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty AppId = new SearchProperty("AppId", "App Id", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PackageHash = new SearchProperty("PackageHash", "PackageHash", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty AppActivityId = new SearchProperty("AppActivityId", "AppActivityId", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty LastModifiedTimeUtc = new SearchProperty("LastModifiedTimeUtc", "LastModifiedTimeUtc", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ExpirationTimeUtc = new SearchProperty("ExpirationTimeUtc", "ExpirationTimeUtc", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Payload = new SearchProperty("Payload", "Payload", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PlatformDeviceId = new SearchProperty("PlatformDeviceId", "PlatformDeviceId", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty CreateInCloudUtc = new SearchProperty("CreateInCloudUtc", "CreateInCloudUtc", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty StartTimeUtc = new SearchProperty("StartTimeUtc", "StartTimeUtc", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EndTimeUtc = new SearchProperty("EndTimeUtc", "EndTimeUtc", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty LastModifiedOnClientUtc = new SearchProperty("LastModifiedOnClientUtc", "LastModifiedOnClientUtc", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty StartingAddress = new SearchProperty("StartingAddress", "Properties_Terms_StartingAddress", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty FinalAddress = new SearchProperty("FinalAddress", "Properties_Terms_FinalAddress", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// The four Phrase and Language fields pass SearchFlags.Enabled explicitly to the four-argument
	/// constructor. The result is the same flags the three-argument constructor would give.
	/// </summary>
	public static readonly SearchProperty PhraseInput = new SearchProperty("PhraseInput", "Properties_Terms_PhraseInput", SearchFlags.Enabled, Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty PhraseOutput = new SearchProperty("PhraseOutput", "Properties_Terms_PhraseOutput", SearchFlags.Enabled, Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty LanguageFrom = new SearchProperty("LanguageFrom", "Properties_Terms_LanguageFrom", SearchFlags.Enabled, Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty LanguageTo = new SearchProperty("LanguageTo", "Properties_Terms_LanguageTo", SearchFlags.Enabled, Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Service = new SearchProperty("Service", "Properties_Terms_Service", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty EntitlementGroup = new SearchProperty("EntitlementGroup", "Properties_Terms_EntitlementGroup", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Arguments = new SearchProperty("Arguments", "Arguments", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ApplicationPath = new SearchProperty("ApplicationPath", "ApplicationPath", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty Distance = new SearchProperty("Distance", "Distance", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty SerialNumber = new SearchProperty("SerialNumber", "Properties_Terms_SerialNumber", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty ModelField = new SearchProperty("ModelField", "Properties_Terms_Model", Array.Empty<PredefinedSearchEnum>());

	public static readonly SearchProperty CameraSerialNumber = new SearchProperty("CameraSerialNumber", "Properties_Terms_CameraSerialNumber", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// Declared last, so it is the last instance added to IndexedProperties, DisplayKeys and
	/// PropertiesByName during type initialization.
	/// </summary>
	public static readonly SearchProperty ControllerSerialNumber = new SearchProperty("ControllerSerialNumber", "Properties_Terms_ControllerSerialNumber", Array.Empty<PredefinedSearchEnum>());

	/// <summary>
	/// Runs once per static field during type initialization and does all registration. It stores
	/// the fields, then adds the instance to the lists by flag, then to the two name-keyed
	/// dictionaries, then to the search-type index. Static fields initialize in textual order, so
	/// the lists fill in the order the fields are declared.
	/// </summary>
	private SearchProperty(string name, string display, SearchFlags searchFlags = SearchFlags.Enabled, params PredefinedSearchEnum[] types)
	{
		propertyName = name;
		displayName = display;
		flags = searchFlags;
		searchTypes = types;
		// IsIndexed and IsExtended read flags through Flags, so the assignments above must run
		// before these checks.
		if (IsIndexed())
		{
			// The two membership checks are independent, so one instance can land in both
			// IndexedProperties and ExtendedProperties.
			IndexedProperties.Add(this);
		}
		if (IsExtended())
		{
			ExtendedProperties.Add(this);
		}
		// Dictionary.Add throws ArgumentException on a duplicate name. Because this runs inside
		// static initialization, the exception surfaces as a TypeInitializationException on first
		// use of the class. By then the instance has already been added to IndexedProperties or
		// ExtendedProperties.
		DisplayKeys.Add(name, display);
		// Follows the same duplicate-name rule as DisplayKeys. Both Adds use name, so for
		// instances created here the two dictionaries hold the same keys.
		PropertiesByName.Add(name, this);
		PredefinedSearchEnum[] array = types;
		// Indexes the name under each listed search type. An empty array, which most fields pass,
		// skips the loop.
		foreach (PredefinedSearchEnum key in array)
		{
			// The first property that lists a type creates that type's set, and later ones join
			// it. A type repeated within one array adds the name only once, because HashSet.Add
			// ignores a value already present.
			if (!namesBySearchType.TryGetValue(key, out var value))
			{
				namesBySearchType.Add(key, new HashSet<string> { name });
			}
			else
			{
				value.Add(name);
			}
		}
	}

	/// <summary>
	/// Three-argument form used by most fields: it fixes the flags to SearchFlags.Enabled and
	/// forwards. A call with a name, a display string and a types array binds here, because the
	/// array cannot fill the SearchFlags parameter of the other constructor.
	/// </summary>
	private SearchProperty(string name, string display, params PredefinedSearchEnum[] types)
		: this(name, display, SearchFlags.Enabled, types)
	{
	}

	public string PropertyName()
	{
		return propertyName;
	}

	public string DisplayName()
	{
		return displayName;
	}

	public SearchFlags Flags()
	{
		return flags;
	}

	/// <summary>
	/// Returns the array held by the instance, not a copy. Changing its elements would not update
	/// namesBySearchType, so IsSearchableBy keeps answering from the values given at construction.
	/// </summary>
	public PredefinedSearchEnum[] SearchTypes()
	{
		return searchTypes;
	}

	/// <summary>
	/// True when flags contain every bit of SearchFlags.Required; the constructor used this test to
	/// fill ExtendedProperties. ProfileId, whose flags are exactly Required, answers true.
	/// </summary>
	public bool IsExtended()
	{
		return Flags().HasFlag(SearchFlags.Required);
	}

	/// <summary>
	/// True when flags contain every bit of SearchFlags.Enabled; the constructor used this test to
	/// fill IndexedProperties. Every property built by the three-argument constructor answers true.
	/// </summary>
	public bool IsIndexed()
	{
		return Flags().HasFlag(SearchFlags.Enabled);
	}

	/// <summary>
	/// Builds a new list on every call from ExtendedProperties, keeping their order. Any entry that
	/// TextUtil.AreEqual matches against Id's key is replaced by OriginalId, so callers see OriginalId in
	/// that position instead of Id.
	/// </summary>
	public static IReadOnlyCollection<SearchProperty> GetAll()
	{
		// The comparison runs on names through TextUtil.AreEqual rather than on references. The
		// seven required properties head ExtendedProperties, so the third entry, Id's, comes back
		// as OriginalId. The list is new on each call, so callers cannot change ExtendedProperties
		// through it.
		return Enumerable.ToList(Enumerable.Select(ExtendedProperties, property => TextUtil.AreEqual(Id.PropertyName(), property.PropertyName()) ? OriginalId : property));
	}

	/// <summary>
	/// Answers by name from namesBySearchType, which matches scanning the constructor's types array
	/// because names are unique. Example: Link was built with 11 and 10, so IsSearchableBy(11)
	/// finds "Link" in the set for 11 and returns true. IsSearchableBy(7) finds a set without it
	/// and returns false.
	/// </summary>
	public bool IsSearchableBy(PredefinedSearchEnum searchType)
	{
		if (namesBySearchType.TryGetValue(searchType, out var value))
		{
			return value.Contains(PropertyName());
		}
		// Reached when no property listed this search type, for instance a cast 15, since the
		// declarations use only values 0 through 14.
		return false;
	}

	/// <summary>
	/// Looks up a display string by property name in DisplayKeys and returns an empty string, never
	/// null, on every miss.
	/// </summary>
	public static string GetDisplayName(string name)
	{
		string result = string.Empty;
		// Null or empty input returns early; a null key would make Dictionary.TryGetValue throw
		// ArgumentNullException.
		if (string.IsNullOrEmpty(name))
		{
			return string.Empty;
		}
		// Needs an exact, case-sensitive name: "Text" returns the stored string
		// Properties_Terms_Text unchanged, while "text" misses. TryGetValue overwrites the initial
		// empty value of result either way.
		if (DisplayKeys.TryGetValue(name, out result))
		{
			return result;
		}
		// A miss returns an empty string, the same value returned for names such as Id whose
		// display string is empty, so callers cannot tell those cases apart.
		return string.Empty;
	}

	public override string ToString()
	{
		// Prints the name, then the display string in parentheses, for example "Host
		// (Properties_Terms_Host)", or "Id ()" for properties registered with an empty display
		// string.
		return PropertyName() + " (" + DisplayName() + ")";
	}
}
