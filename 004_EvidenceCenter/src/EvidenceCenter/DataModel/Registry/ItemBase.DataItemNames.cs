/*
 * Translates a registry column id into the name string under which ItemBase keeps that column's
 * value. The choice depends on the engine of the current case: under PostgreSql the name comes
 * from FormatColumnId, and under every other engine it comes from the fixed table in the switch
 * below. That table maps each listed id to a "DataItemN" literal or to one of ItemBase's
 * TimeValue, DataItem, BoolItem or LongValue key constants. Ids the table does not list get
 * string.Empty. The method keeps no state of its own, so each call reads CurrentCaseDbEngine again
 * and the result can change when that engine changes.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Registry
{
	public partial class ItemBase : ArtifactModelBase<ItemBase>, IItemBase, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
	{
		/// <summary>
		/// Private static lookup used inside ItemBase. Its result is a storage name, not the column
		/// id itself, so callers must use the returned string, and not the enum name, to address
		/// the value. For example, RegistryColumnId.RegValueName yields "DataItem5" outside
		/// PostgreSql, while under PostgreSql it yields whatever FormatColumnId returns for that
		/// id.
		/// </summary>
		private static string GetDataItemName(RegistryColumnId columnId)
		{
			// The engine is checked first and on every call. A name obtained while one engine is
			// current may not match the name for the same id under the other engine, so names
			// should not be reused across cases that run on different engines.
			if (CurrentCaseDbEngine == DbEngine.PostgreSql)
			{
				// Under PostgreSql the switch is skipped completely, so none of the slot
				// assignments below apply there, not even the string.Empty fallback.
				return FormatColumnId(columnId);
			}

			// The non-PostgreSql table must give each column its own name. If two ids returned the
			// same string, any code that stores or reads by that name would merge their values. In
			// this switch each literal and each key constant appears in only one case.
			switch (columnId)
			{
				// The early cases interleave text columns with time columns. The
				// ProfileLastLoginDate case below returns TimeValue1Key, so timestamps go to the
				// TimeValue keys, and the text columns continue with the next DataItem literal.
				case RegistryColumnId.ProfileUin:
					return "DataItem1";
				case RegistryColumnId.IcqProfileName:
					return "DataItem2";
				case RegistryColumnId.ProfileLastLoginDate:
					return ItemBase.TimeValue1Key;
				case RegistryColumnId.ProfileEncryptedPwd:
					return "DataItem3";
				case RegistryColumnId.IcqProfileContactList:
					return "DataItem4";
				case RegistryColumnId.RegValueName:
					return "DataItem5";
				case RegistryColumnId.RegValueType:
					return "DataItem6";
				case RegistryColumnId.Filepath:
					return "DataItem7";
				case RegistryColumnId.ApplicationName:
					return "DataItem8";
				case RegistryColumnId.ValueSummary:
					return "DataItem9";
				case RegistryColumnId.RegItemName:
					return "DataItem10";
				case RegistryColumnId.RegItemValue:
					return "DataItem11";
				case RegistryColumnId.SerialNumber:
					return "DataItem12";
				case RegistryColumnId.FriendlyName:
					return "DataItem13";
				case RegistryColumnId.ClassName:
					return "DataItem14";
				case RegistryColumnId.HardwareId:
					return "DataItem15";
				// The four device timestamps take TimeValue2Key through TimeValue5Key in order.
				// Meanwhile the text numbering pauses at DataItem15 and resumes with DataItem16
				// for IpAddress.
				case RegistryColumnId.FirstInstallTimeUtc:
					return ItemBase.TimeValue2Key;
				case RegistryColumnId.InstallTimeUtc:
					return ItemBase.TimeValue3Key;
				case RegistryColumnId.LastArrivalTimeUtc:
					return ItemBase.TimeValue4Key;
				case RegistryColumnId.LastRemovalTimeUtc:
					return ItemBase.TimeValue5Key;
				case RegistryColumnId.IpAddress:
					return "DataItem16";
				case RegistryColumnId.DhcpIpAddress:
					return "DataItem17";
				case RegistryColumnId.DhcpLeaseObtained:
					return ItemBase.TimeValue6Key;
				case RegistryColumnId.DhcpLeaseTerminates:
					return ItemBase.TimeValue7Key;
				case RegistryColumnId.AutoconfigIpAddress:
					return "DataItem18";
				case RegistryColumnId.DefaultGateway:
					return "DataItem19";
				case RegistryColumnId.DhcpDefaultGateway:
					return "DataItem20";
				case RegistryColumnId.DhcpServer:
					return "DataItem21";
				case RegistryColumnId.NameServer:
					return "DataItem22";
				case RegistryColumnId.DhcpNameServer:
					return "DataItem23";
				case RegistryColumnId.SubnetMask:
					return "DataItem24";
				case RegistryColumnId.DhcpSubnetMask:
					return "DataItem25";
				case RegistryColumnId.AutoconfigSubnetMask:
					return "DataItem26";
				case RegistryColumnId.DhcpDomain:
					return "DataItem27";
				case RegistryColumnId.InterfaceId:
					return "DataItem28";
				case RegistryColumnId.WARid:
					return "DataItem29";
				case RegistryColumnId.WAUserName:
					return "DataItem30";
				// The three WA time columns jump to TimeValue14Key through TimeValue16Key.
				// TimeValue8Key through TimeValue13Key are assigned further down. TimeValue
				// numbers therefore do not follow case order, so check the whole switch before
				// picking a number for a new time column.
				case RegistryColumnId.WALastLogonTimeUtc:
					return ItemBase.TimeValue14Key;
				case RegistryColumnId.WALastTimePasswordUtc:
					return ItemBase.TimeValue15Key;
				case RegistryColumnId.WALastFailedLogonUtc:
					return ItemBase.TimeValue16Key;
				case RegistryColumnId.WALogonCount:
					return "DataItem31";
				case RegistryColumnId.WALMHash:
					return "DataItem32";
				case RegistryColumnId.WANTHAsh:
					return "DataItem33";
				case RegistryColumnId.FTPAddress:
					return "DataItem34";
				case RegistryColumnId.Login:
					return "DataItem35";
				case RegistryColumnId.PasswordHash:
					return "DataItem36";
				case RegistryColumnId.RecentDocName:
					return "DataItem37";
				case RegistryColumnId.LastPath:
					return "DataItem38";
				case RegistryColumnId.Order:
					return "DataItem39";
				case RegistryColumnId.AccessTimeUtc:
					return ItemBase.TimeValue17Key;
				case RegistryColumnId.Filetype:
					return "DataItem40";
				case RegistryColumnId.ByByteOrder:
					return "DataItem41";
				case RegistryColumnId.ApplicationStartupData:
					return "DataItem42";
				case RegistryColumnId.MountedHardwareDevice:
					return "DataItem43";
				case RegistryColumnId.NetworkCardDescription:
					return "DataItem44";
				case RegistryColumnId.NetworkCardServiceName:
					return "DataItem45";
				case RegistryColumnId.Sid:
					return "DataItem46";
				case RegistryColumnId.TimeZoneKeyName:
					return "DataItem47";
				case RegistryColumnId.TimeZoneBias:
					return "DataItem48";
				case RegistryColumnId.TimeZoneDayLightBias:
					return "DataItem49";
				case RegistryColumnId.MsnDefaultMemberName:
					return "DataItem50";
				case RegistryColumnId.MsnLastMemberName:
					return "DataItem51";
				case RegistryColumnId.TimeArtifactActionType:
					return "DataItem52";
				case RegistryColumnId.TimeArtifactIsUtc:
					return "DataItem53";
				// TimeArtifactValue uses TimeValue9Key, while TimeArtifactActionType and
				// TimeArtifactIsUtc, its neighbours, are stored as text in DataItem52 and
				// DataItem53.
				case RegistryColumnId.TimeArtifactValue:
					return ItemBase.TimeValue9Key;
				case RegistryColumnId.WirelessProfileName:
					return "DataItem54";
				case RegistryColumnId.WirelessDescription:
					return "DataItem55";
				case RegistryColumnId.CreationTimeUtc:
					return ItemBase.TimeValue8Key;
				case RegistryColumnId.LastConnectedTimeUtc:
					return ItemBase.TimeValue10Key;
				case RegistryColumnId.WirelessProfileGuid:
					return "DataItem56";
				case RegistryColumnId.DefaultGatewayMac:
					return "DataItem57";
				case RegistryColumnId.NetworkType:
					return "DataItem58";
				case RegistryColumnId.DnsSuffix:
					return "DataItem59";
				case RegistryColumnId.LastExecutedTimeUtc:
					return ItemBase.TimeValue11Key;
				case RegistryColumnId.ApplicationExecutionCount:
					return "DataItem60";
				case RegistryColumnId.ApplicationFocusCounter:
					return "DataItem61";
				case RegistryColumnId.ApplicationFocusTime:
					return "DataItem62";
				case RegistryColumnId.LastVisitTimeUtc:
					return ItemBase.TimeValue12Key;
				case RegistryColumnId.ModificationTimeUtc:
					return ItemBase.TimeValue13Key;
				case RegistryColumnId.FileFolder:
					return "DataItem63";
				case RegistryColumnId.Url:
					return "DataItem64";
				case RegistryColumnId.ApplicationPath:
					return "DataItem65";
				case RegistryColumnId.ApplicationId:
					return "DataItem66";
				case RegistryColumnId.Path:
					return "DataItem67";
				case RegistryColumnId.Language:
					return "DataItem68";
				case RegistryColumnId.ProviderId:
					return "DataItem69";
				case RegistryColumnId.NetworkServiceId:
					return "DataItem70";
				case RegistryColumnId.NetworkServiceName:
					return "DataItem71";
				case RegistryColumnId.NetworkServiceType:
					return "DataItem72";
				case RegistryColumnId.InterfaceType:
					return "DataItem73";
				case RegistryColumnId.IsFtpPassive:
					return "DataItem74";
				case RegistryColumnId.Host:
					return "DataItem75";
				case RegistryColumnId.ConfigMethod:
					return "DataItem76";
				case RegistryColumnId.Router:
					return "DataItem77";
				case RegistryColumnId.PrefixLength:
					return "DataItem78";
				case RegistryColumnId.Shortcut:
					return "DataItem79";
				case RegistryColumnId.DisplayName:
					return "DataItem80";
				// LastUsedTimeUtc returns the literal "DataItem81" rather than a TimeValue key.
				// Under non-PostgreSql engines its value therefore sits among the text slots, not
				// with the other time columns.
				case RegistryColumnId.LastUsedTimeUtc:
					return "DataItem81";
				case RegistryColumnId.Latitude:
					return "DataItem82";
				case RegistryColumnId.Longitude:
					return "DataItem83";
				case RegistryColumnId.Domain:
					return "DataItem84";
				case RegistryColumnId.City:
					return "DataItem85";
				case RegistryColumnId.Country:
					return "DataItem86";
				case RegistryColumnId.SearchTerm:
					return "DataItem87";
				case RegistryColumnId.Uuid:
					return "DataItem88";
				case RegistryColumnId.DeviceName:
					return "DataItem89";
				case RegistryColumnId.MacAddress:
					return "DataItem90";
				case RegistryColumnId.ResolvedMacAddress:
					return "DataItem91";
				// LastSeenTime and LastConnectionTime continue the time series with TimeValue18Key
				// and TimeValue19Key. TimeValue17Key is already taken by AccessTimeUtc above.
				case RegistryColumnId.LastSeenTime:
					return ItemBase.TimeValue18Key;
				case RegistryColumnId.LastConnectionTime:
					return ItemBase.TimeValue19Key;
				case RegistryColumnId.VendorId:
					return "DataItem92";
				case RegistryColumnId.ProductId:
					return "DataItem93";
				case RegistryColumnId.VersionId:
					return "DataItem94";
				case RegistryColumnId.ServiceLibrary:
					return "DataItem95";
				// After FileHandler's "DataItem96" the literals continue at "DataItem98" for
				// FileId. No case in this switch returns "DataItem97".
				case RegistryColumnId.FileHandler:
					return "DataItem96";
				case RegistryColumnId.FileId:
					return "DataItem98";
				case RegistryColumnId.Publisher:
					return "DataItem99";
				case RegistryColumnId.LowerCaseLongPath:
					return "DataItem100";
				case RegistryColumnId.Hash:
					return "DataItem101";
				case RegistryColumnId.FileVersion:
					return "DataItem102";
				case RegistryColumnId.DelegateExecute:
					return "DataItem103";
				case RegistryColumnId.MultiSelectModel:
					return "DataItem104";
				case RegistryColumnId.IsolatedCommand:
					return "DataItem105";
				case RegistryColumnId.Source:
					return "DataItem106";
				case RegistryColumnId.Author:
					return "DataItem107";
				case RegistryColumnId.Description:
					return "DataItem108";
				case RegistryColumnId.URI:
					return "DataItem109";
				case RegistryColumnId.SecurityDescriptor:
					return "DataItem110";
				// From here on, DataItem-style names come from ItemBase constants such as
				// DataItem111Key instead of inline literals. The literal values of those constants
				// are defined in ItemBase and are not repeated here.
				case RegistryColumnId.Actions:
					return ItemBase.DataItem111Key;
				case RegistryColumnId.Schema:
					return ItemBase.DataItem112Key;
				case RegistryColumnId.Data:
					return ItemBase.DataItem113Key;
				case RegistryColumnId.Date:
					return ItemBase.DataItem114Key;
				// Flag columns go to the BoolItem keys, numbered from BoolItem1Key in the order
				// the flags appear below. BoolItem8Key through BoolItem14Key are spread through
				// the later cases.
				case RegistryColumnId.IsOSComponent:
					return ItemBase.BoolItem1Key;
				case RegistryColumnId.IsWhiteListed:
					return ItemBase.BoolItem2Key;
				case RegistryColumnId.IsExecuted:
					return ItemBase.BoolItem3Key;
				// Numeric columns use the LongValue keys. FileSize takes LongValue1Key, and
				// BatteryPercentage, BagNumber, LoginStatus, PhotosType, VisibilityState and
				// PhotoImportSource take LongValue2Key through LongValue7Key.
				case RegistryColumnId.FileSize:
					return ItemBase.LongValue1Key;
				case RegistryColumnId.AccountTypeDescription:
					return ItemBase.DataItem115Key;
				case RegistryColumnId.AccountDescription:
					return ItemBase.DataItem116Key;
				case RegistryColumnId.AccountUserName:
					return ItemBase.DataItem117Key;
				// AccountIdentifier uses DataItem143Key even though the cases around it use
				// DataItem115Key through DataItem118Key. Key numbers are slot assignments, not a
				// sequence that follows the cases, so a new column cannot simply take "the next
				// number".
				case RegistryColumnId.AccountIdentifier:
					return ItemBase.DataItem143Key;
				case RegistryColumnId.BundleId:
					return ItemBase.DataItem118Key;
				// BluetoothAddress takes DataItem120Key. No case here returns DataItem119Key, and
				// Artist and Album later continue with 121 and 122.
				case RegistryColumnId.BatteryPercentage:
					return ItemBase.LongValue2Key;
				case RegistryColumnId.BluetoothAddress:
					return ItemBase.DataItem120Key;
				case RegistryColumnId.IsFullyCharged:
					return ItemBase.BoolItem4Key;
				case RegistryColumnId.IsInstall:
					return ItemBase.BoolItem5Key;
				case RegistryColumnId.IsLocked:
					return ItemBase.BoolItem6Key;
				case RegistryColumnId.IsPluggedIn:
					return ItemBase.BoolItem7Key;
				case RegistryColumnId.StartTime:
					return ItemBase.TimeValue20Key;
				case RegistryColumnId.EndTime:
					return ItemBase.TimeValue21Key;
				case RegistryColumnId.DeletionTimeUtc:
					return ItemBase.TimeValue22Key;
				// Album maps to DataItem122Key and Artist to DataItem121Key, the reverse of their
				// case order. Swapping them would make existing stored values read back under the
				// wrong column.
				case RegistryColumnId.Album:
					return ItemBase.DataItem122Key;
				case RegistryColumnId.Artist:
					return ItemBase.DataItem121Key;
				case RegistryColumnId.On_Off:
					return ItemBase.BoolItem8Key;
				// State and PostalCode likewise use DataItem124Key and DataItem123Key in reverse
				// case order, and SubThoroughfare resumes the sequence at DataItem125Key.
				case RegistryColumnId.State:
					return ItemBase.DataItem124Key;
				case RegistryColumnId.PostalCode:
					return ItemBase.DataItem123Key;
				case RegistryColumnId.SubThoroughfare:
					return ItemBase.DataItem125Key;
				case RegistryColumnId.Thoroughfare:
					return ItemBase.DataItem126Key;
				case RegistryColumnId.Address:
					return ItemBase.DataItem127Key;
				case RegistryColumnId.ActivityType:
					return ItemBase.DataItem128Key;
				case RegistryColumnId.Extension:
					return ItemBase.DataItem129Key;
				case RegistryColumnId.ExtensionHost:
					return ItemBase.DataItem130Key;
				case RegistryColumnId.IsImputed:
					return ItemBase.BoolItem9Key;
				// In_Out takes BoolItem10Key, right after IsImputed's BoolItem9Key. On_Off,
				// further up, holds BoolItem8Key.
				case RegistryColumnId.In_Out:
					return ItemBase.BoolItem10Key;
				case RegistryColumnId.BackupComputerName:
					return ItemBase.DataItem131Key;
				case RegistryColumnId.BackupComputerType:
					return ItemBase.DataItem132Key;
				case RegistryColumnId.Version:
					return ItemBase.DataItem133Key;
				case RegistryColumnId.BuildVersion:
					return ItemBase.DataItem134Key;
				case RegistryColumnId.WiFiIn:
					return ItemBase.DataItem135Key;
				case RegistryColumnId.WiFiOut:
					return ItemBase.DataItem136Key;
				case RegistryColumnId.WWANIn:
					return ItemBase.DataItem137Key;
				case RegistryColumnId.WWANOut:
					return ItemBase.DataItem138Key;
				case RegistryColumnId.ADParamName:
					return ItemBase.DataItem139Key;
				case RegistryColumnId.PassCodeType:
					return ItemBase.DataItem140Key;
				case RegistryColumnId.BSDName:
					return ItemBase.DataItem141Key;
				case RegistryColumnId.UserDefinedName:
					return ItemBase.DataItem142Key;
				// IsHidden takes BoolItem11Key. UserHomeDirectory then continues the text keys at
				// DataItem144Key, because DataItem143Key already belongs to AccountIdentifier.
				case RegistryColumnId.IsHidden:
					return ItemBase.BoolItem11Key;
				case RegistryColumnId.UserHomeDirectory:
					return ItemBase.DataItem144Key;
				case RegistryColumnId.CommandLineShell:
					return ItemBase.DataItem145Key;
				case RegistryColumnId.BagNumber:
					return ItemBase.LongValue3Key;
				case RegistryColumnId.MinPswDays:
					return ItemBase.DataItem146Key;
				case RegistryColumnId.MaxPswDays:
					return ItemBase.DataItem147Key;
				case RegistryColumnId.WarningPswDays:
					return ItemBase.DataItem148Key;
				case RegistryColumnId.InactivePswDays:
					return ItemBase.DataItem149Key;
				// ExpirationDate takes TimeValue23Key, so it follows DeletionTimeUtc's
				// TimeValue22Key, while the password-day columns around it are stored as text keys
				// 146 to 149.
				case RegistryColumnId.ExpirationDate:
					return ItemBase.TimeValue23Key;
				case RegistryColumnId.GroupIdentifier:
					return ItemBase.DataItem150Key;
				case RegistryColumnId.Algorithm:
					return ItemBase.DataItem151Key;
				case RegistryColumnId.Salt:
					return ItemBase.DataItem152Key;
				case RegistryColumnId.PwdStatus:
					return ItemBase.DataItem153Key;
				case RegistryColumnId.Product:
					return ItemBase.DataItem154Key;
				case RegistryColumnId.Manufacturer:
					return ItemBase.DataItem155Key;
				case RegistryColumnId.Command:
					return ItemBase.DataItem156Key;
				case RegistryColumnId.ProcessIdentifier:
					return ItemBase.DataItem157Key;
				case RegistryColumnId.TtyDeviceName:
					return ItemBase.DataItem158Key;
				case RegistryColumnId.TerminalNameSuffix:
					return ItemBase.DataItem159Key;
				// LoginStatus is the one numeric column in this login group and uses
				// LongValue4Key. The process and terminal columns next to it stay text keys 157 to
				// 159.
				case RegistryColumnId.LoginStatus:
					return ItemBase.LongValue4Key;
				case RegistryColumnId.AddedTimeUtc:
					return ItemBase.TimeValue24Key;
				case RegistryColumnId.Duration:
					return ItemBase.DataItem160Key;
				case RegistryColumnId.CreatorApp:
					return ItemBase.DataItem161Key;
				case RegistryColumnId.IsDeleted:
					return ItemBase.BoolItem12Key;
				case RegistryColumnId.IsFavorite:
					return ItemBase.BoolItem13Key;
				case RegistryColumnId.IsEdited:
					return ItemBase.BoolItem14Key;
				case RegistryColumnId.PhotosType:
					return ItemBase.LongValue5Key;
				case RegistryColumnId.VisibilityState:
					return ItemBase.LongValue6Key;
				case RegistryColumnId.PhotoImportSource:
					return ItemBase.LongValue7Key;
				case RegistryColumnId.EditorApp:
					return ItemBase.DataItem162Key;
				case RegistryColumnId.EditTimeUtc:
					return ItemBase.TimeValue25Key;
				// The closing device-identity columns (Udid, Imei, Iccid, PhoneNumber, Imsi) take
				// DataItem163Key through DataItem167Key in case order. These are the highest
				// DataItem keys this switch returns.
				case RegistryColumnId.Udid:
					return ItemBase.DataItem163Key;
				case RegistryColumnId.Imei:
					return ItemBase.DataItem164Key;
				case RegistryColumnId.Iccid:
					return ItemBase.DataItem165Key;
				case RegistryColumnId.PhoneNumber:
					return ItemBase.DataItem166Key;
				case RegistryColumnId.Imsi:
					return ItemBase.DataItem167Key;
				// Any id without a case, including new enum members added to RegistryColumnId but
				// not to this switch, returns string.Empty instead of throwing. Callers outside
				// PostgreSql must handle that result themselves.
				default:
					return string.Empty;
			}
		}
	}
}
