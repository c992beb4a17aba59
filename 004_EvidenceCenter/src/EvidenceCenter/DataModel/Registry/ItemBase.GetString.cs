/*
 * Reads one column of a registry artifact as a string, given a RegistryColumnId. When the case
 * database runs on PostgreSQL, the lookup is handed to the generic GetValue<string> accessor. For
 * any other engine, a fixed switch maps each column identifier to KeyPath or to one of the
 * numbered DataItem properties on this partial ItemBase. Identifiers the switch does not list
 * produce null, so callers cannot tell an unmapped column from an empty one. CurrentCaseDbEngine
 * is read on every call, so the path taken follows the engine that is current at that moment.
 */
namespace EvidenceCenter.DataModel.Registry;

using Base;
using Base.Registry;
using Database;

public partial class ItemBase : ArtifactModelBase<ItemBase>, IItemBase, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
{
	/// <summary>
	/// Returns the string held for columnId, picking its source by the current case database
	/// engine. On the switch path the property value is returned as it stands, with no conversion
	/// or trimming, so a null or empty property comes back unchanged.
	/// </summary>
	public string GetString(RegistryColumnId columnId)
	{
		// PostgreSQL cases leave here before the switch, so none of the DataItem mappings below
		// apply to them; a column added only to the switch is not served by this method on
		// PostgreSQL.
		if (CurrentCaseDbEngine == DbEngine.PostgreSql)
			return GetValue<string>(columnId);

#pragma warning disable format
		switch (columnId)
		{
			// The key path is the only column served by a named property; every other case reads a
			// numbered DataItem slot.
			case RegistryColumnId.RegKeyPath: return KeyPath;
			// Slot numbers mostly rise with the case order from DataItem1 here, but the order
			// breaks further down, so the slot for a column must be checked against the existing
			// cases rather than inferred from its position.
			case RegistryColumnId.ProfileUin: return DataItem1;
			case RegistryColumnId.IcqProfileName: return DataItem2;
			case RegistryColumnId.ProfileEncryptedPwd: return DataItem3;
			case RegistryColumnId.IcqProfileContactList: return DataItem4;
			case RegistryColumnId.RegValueName: return DataItem5;
			case RegistryColumnId.RegValueType: return DataItem6;
			case RegistryColumnId.Filepath: return DataItem7;
			case RegistryColumnId.ApplicationName: return DataItem8;
			case RegistryColumnId.ValueSummary: return DataItem9;
			case RegistryColumnId.RegItemName: return DataItem10;
			case RegistryColumnId.RegItemValue: return DataItem11;
			case RegistryColumnId.SerialNumber: return DataItem12;
			case RegistryColumnId.FriendlyName: return DataItem13;
			case RegistryColumnId.ClassName: return DataItem14;
			case RegistryColumnId.HardwareId: return DataItem15;
			case RegistryColumnId.IpAddress: return DataItem16;
			case RegistryColumnId.DhcpIpAddress: return DataItem17;
			case RegistryColumnId.AutoconfigIpAddress: return DataItem18;
			case RegistryColumnId.DefaultGateway: return DataItem19;
			case RegistryColumnId.DhcpDefaultGateway: return DataItem20;
			case RegistryColumnId.DhcpServer: return DataItem21;
			case RegistryColumnId.NameServer: return DataItem22;
			case RegistryColumnId.DhcpNameServer: return DataItem23;
			case RegistryColumnId.SubnetMask: return DataItem24;
			case RegistryColumnId.DhcpSubnetMask: return DataItem25;
			case RegistryColumnId.AutoconfigSubnetMask: return DataItem26;
			case RegistryColumnId.DhcpDomain: return DataItem27;
			case RegistryColumnId.InterfaceId: return DataItem28;
			case RegistryColumnId.WARid: return DataItem29;
			case RegistryColumnId.WAUserName: return DataItem30;
			case RegistryColumnId.WALogonCount: return DataItem31;
			case RegistryColumnId.WALMHash: return DataItem32;
			case RegistryColumnId.WANTHAsh: return DataItem33;
			case RegistryColumnId.FTPAddress: return DataItem34;
			case RegistryColumnId.Login: return DataItem35;
			case RegistryColumnId.PasswordHash: return DataItem36;
			case RegistryColumnId.RecentDocName: return DataItem37;
			case RegistryColumnId.LastPath: return DataItem38;
			case RegistryColumnId.Order: return DataItem39;
			case RegistryColumnId.Filetype: return DataItem40;
			case RegistryColumnId.ByByteOrder: return DataItem41;
			case RegistryColumnId.ApplicationStartupData: return DataItem42;
			case RegistryColumnId.MountedHardwareDevice: return DataItem43;
			case RegistryColumnId.NetworkCardDescription: return DataItem44;
			case RegistryColumnId.NetworkCardServiceName: return DataItem45;
			case RegistryColumnId.Sid: return DataItem46;
			case RegistryColumnId.TimeZoneKeyName: return DataItem47;
			case RegistryColumnId.TimeZoneBias: return DataItem48;
			case RegistryColumnId.TimeZoneDayLightBias: return DataItem49;
			case RegistryColumnId.MsnDefaultMemberName: return DataItem50;
			case RegistryColumnId.MsnLastMemberName: return DataItem51;
			case RegistryColumnId.TimeArtifactActionType: return DataItem52;
			case RegistryColumnId.TimeArtifactIsUtc: return DataItem53;
			case RegistryColumnId.WirelessProfileName: return DataItem54;
			case RegistryColumnId.WirelessDescription: return DataItem55;
			case RegistryColumnId.WirelessProfileGuid: return DataItem56;
			case RegistryColumnId.DefaultGatewayMac: return DataItem57;
			case RegistryColumnId.NetworkType: return DataItem58;
			case RegistryColumnId.DnsSuffix: return DataItem59;
			case RegistryColumnId.ApplicationExecutionCount: return DataItem60;
			case RegistryColumnId.ApplicationFocusCounter: return DataItem61;
			case RegistryColumnId.ApplicationFocusTime: return DataItem62;
			case RegistryColumnId.FileFolder: return DataItem63;
			case RegistryColumnId.Url: return DataItem64;
			case RegistryColumnId.ApplicationPath: return DataItem65;
			case RegistryColumnId.ApplicationId: return DataItem66;
			case RegistryColumnId.Path: return DataItem67;
			case RegistryColumnId.Language: return DataItem68;
			case RegistryColumnId.ProviderId: return DataItem69;
			case RegistryColumnId.NetworkServiceId: return DataItem70;
			case RegistryColumnId.NetworkServiceName: return DataItem71;
			case RegistryColumnId.NetworkServiceType: return DataItem72;
			case RegistryColumnId.InterfaceType: return DataItem73;
			case RegistryColumnId.IsFtpPassive: return DataItem74;
			case RegistryColumnId.Host: return DataItem75;
			case RegistryColumnId.ConfigMethod: return DataItem76;
			case RegistryColumnId.Router: return DataItem77;
			case RegistryColumnId.PrefixLength: return DataItem78;
			case RegistryColumnId.Shortcut: return DataItem79;
			case RegistryColumnId.DisplayName: return DataItem80;
			case RegistryColumnId.LastUsedTimeUtc: return DataItem81;
			case RegistryColumnId.Latitude: return DataItem82;
			case RegistryColumnId.Longitude: return DataItem83;
			case RegistryColumnId.Domain: return DataItem84;
			case RegistryColumnId.City: return DataItem85;
			case RegistryColumnId.Country: return DataItem86;
			case RegistryColumnId.SearchTerm: return DataItem87;
			case RegistryColumnId.Uuid: return DataItem88;
			case RegistryColumnId.DeviceName: return DataItem89;
			case RegistryColumnId.MacAddress: return DataItem90;
			case RegistryColumnId.ResolvedMacAddress: return DataItem91;
			case RegistryColumnId.VendorId: return DataItem92;
			case RegistryColumnId.ProductId: return DataItem93;
			case RegistryColumnId.VersionId: return DataItem94;
			case RegistryColumnId.ServiceLibrary: return DataItem95;
			case RegistryColumnId.FileHandler: return DataItem96;
			// FileId reads DataItem98 rather than DataItem97; no case in this switch reads
			// DataItem97.
			case RegistryColumnId.FileId: return DataItem98;
			case RegistryColumnId.Publisher: return DataItem99;
			case RegistryColumnId.LowerCaseLongPath: return DataItem100;
			case RegistryColumnId.Hash: return DataItem101;
			case RegistryColumnId.FileVersion: return DataItem102;
			case RegistryColumnId.DelegateExecute: return DataItem103;
			case RegistryColumnId.MultiSelectModel: return DataItem104;
			case RegistryColumnId.IsolatedCommand: return DataItem105;
			case RegistryColumnId.Source: return DataItem106;
			case RegistryColumnId.Author: return DataItem107;
			case RegistryColumnId.Description: return DataItem108;
			case RegistryColumnId.URI: return DataItem109;
			case RegistryColumnId.SecurityDescriptor: return DataItem110;
			case RegistryColumnId.Actions: return DataItem111;
			case RegistryColumnId.Schema: return DataItem112;
			case RegistryColumnId.Data: return DataItem113;
			case RegistryColumnId.Date: return DataItem114;
			case RegistryColumnId.AccountTypeDescription: return DataItem115;
			case RegistryColumnId.AccountDescription: return DataItem116;
			case RegistryColumnId.AccountUserName: return DataItem117;
			// AccountIdentifier sits among the account columns but reads DataItem143, between
			// UserDefinedName on DataItem142 and UserHomeDirectory on DataItem144 further down.
			case RegistryColumnId.AccountIdentifier: return DataItem143;
			case RegistryColumnId.BundleId: return DataItem118;
			// BluetoothAddress jumps from BundleId's DataItem118 to DataItem120; no case in this
			// switch reads DataItem119.
			case RegistryColumnId.BluetoothAddress: return DataItem120;
			case RegistryColumnId.Artist: return DataItem121;
			// State and PostalCode read DataItem124 and DataItem123, the reverse of their listing
			// order, while DataItem122 is read by Album at the end of the switch.
			case RegistryColumnId.State: return DataItem124;
			case RegistryColumnId.PostalCode: return DataItem123;
			case RegistryColumnId.SubThoroughfare: return DataItem125;
			case RegistryColumnId.Thoroughfare: return DataItem126;
			case RegistryColumnId.Address: return DataItem127;
			case RegistryColumnId.ActivityType: return DataItem128;
			case RegistryColumnId.Extension: return DataItem129;
			case RegistryColumnId.ExtensionHost: return DataItem130;
			case RegistryColumnId.BackupComputerName: return DataItem131;
			case RegistryColumnId.BackupComputerType: return DataItem132;
			case RegistryColumnId.Version: return DataItem133;
			case RegistryColumnId.BuildVersion: return DataItem134;
			case RegistryColumnId.WiFiIn: return DataItem135;
			case RegistryColumnId.WiFiOut: return DataItem136;
			case RegistryColumnId.WWANIn: return DataItem137;
			case RegistryColumnId.WWANOut: return DataItem138;
			case RegistryColumnId.ADParamName: return DataItem139;
			case RegistryColumnId.PassCodeType: return DataItem140;
			case RegistryColumnId.BSDName: return DataItem141;
			case RegistryColumnId.UserDefinedName: return DataItem142;
			case RegistryColumnId.UserHomeDirectory: return DataItem144;
			case RegistryColumnId.CommandLineShell: return DataItem145;
			case RegistryColumnId.MinPswDays: return DataItem146;
			case RegistryColumnId.MaxPswDays: return DataItem147;
			case RegistryColumnId.WarningPswDays: return DataItem148;
			case RegistryColumnId.InactivePswDays: return DataItem149;
			case RegistryColumnId.GroupIdentifier: return DataItem150;
			case RegistryColumnId.Algorithm: return DataItem151;
			case RegistryColumnId.Salt: return DataItem152;
			case RegistryColumnId.PwdStatus: return DataItem153;
			case RegistryColumnId.Product: return DataItem154;
			case RegistryColumnId.Manufacturer: return DataItem155;
			case RegistryColumnId.Command: return DataItem156;
			case RegistryColumnId.ProcessIdentifier: return DataItem157;
			case RegistryColumnId.TtyDeviceName: return DataItem158;
			case RegistryColumnId.TerminalNameSuffix: return DataItem159;
			case RegistryColumnId.Duration: return DataItem160;
			case RegistryColumnId.CreatorApp: return DataItem161;
			case RegistryColumnId.EditorApp: return DataItem162;
			case RegistryColumnId.Udid: return DataItem163;
			case RegistryColumnId.Imei: return DataItem164;
			case RegistryColumnId.Iccid: return DataItem165;
			case RegistryColumnId.PhoneNumber: return DataItem166;
			case RegistryColumnId.Imsi: return DataItem167;
			// Album is listed last yet reads DataItem122, a lower slot, which is another case
			// where a slot number cannot be taken from the position in the list.
			case RegistryColumnId.Album: return DataItem122;
		}
#pragma warning restore format

		// Reached only on the non-PostgreSQL path when columnId matches no case, including a
		// RegistryColumnId value cast from an integer that names no member; such a column yields
		// null rather than an exception.
		return null;
	}
}
