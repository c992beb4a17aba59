/*
 * Column values of a registry item are stored as JSON and keyed by column name. FormatColumnId
 * turns a RegistryColumnId into that name, and ReadColumnValue reverses it, choosing a JsonElement
 * reader from the column's value kind: string, 64-bit integer, DateTime or boolean. Any unknown
 * name throws, and any parsed id not listed in ReadColumnValue yields null. Explicit IOrderedItem
 * members forward the profile and disk id accessors to the class's own methods.
 */
using EvidenceCenter.Base.Registry;
using System;
using System.Text.Json;

namespace EvidenceCenter.DataModel.Registry
{
	/// <summary>
	/// A single registry item.
	/// </summary>
	public partial class ItemBase : ArtifactModelBase<ItemBase>, IItemBase, EvidenceCenter.Base.IProfileItemKeyAbstraction, IOrderedItem, EvidenceCenter.Base.IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
	{

		/// <summary>
		/// Enum.ToString gives the member name, so RegistryColumnId.Sid becomes "Sid", which
		/// ReadColumnValue can parse back. A value that is not a defined member comes out as its
		/// digits, such as "999".
		/// </summary>
		private static string FormatColumnId(EvidenceCenter.Base.Registry.RegistryColumnId columnId)
		{
			return columnId.ToString();
		}

		private static object ReadColumnValue(string columnName, JsonElement value)
		{
			// Enum.Parse is case-sensitive here and throws ArgumentException for an unknown or
			// blank name and ArgumentNullException for null. A string of digits such as "999"
			// parses to that numeric value, which matches no case below and so returns null.
			var columnId = (RegistryColumnId)Enum.Parse(typeof(RegistryColumnId), columnName);

			// Each JsonElement getter below requires a matching ValueKind and throws
			// InvalidOperationException otherwise. A column must therefore be written with the
			// JSON type its group expects.
			switch (columnId)
			{
				// Every column in this group is read as text, including ones whose names suggest
				// numbers, times or flags, such as WALogonCount, TimeZoneBias, Latitude,
				// LastUsedTimeUtc and IsFtpPassive. Their JSON values must be strings, and a JSON
				// number here throws.
				case RegistryColumnId.RegKeyPath:
				case RegistryColumnId.ProfileUin:
				case RegistryColumnId.IcqProfileName:
				case RegistryColumnId.ProfileEncryptedPwd:
				case RegistryColumnId.IcqProfileContactList:
				case RegistryColumnId.RegValueName:
				case RegistryColumnId.RegValueType:
				case RegistryColumnId.Filepath:
				case RegistryColumnId.ApplicationName:
				case RegistryColumnId.ValueSummary:
				case RegistryColumnId.RegItemName:
				case RegistryColumnId.RegItemValue:
				case RegistryColumnId.SerialNumber:
				case RegistryColumnId.FriendlyName:
				case RegistryColumnId.ClassName:
				case RegistryColumnId.HardwareId:
				case RegistryColumnId.IpAddress:
				case RegistryColumnId.DhcpIpAddress:
				case RegistryColumnId.AutoconfigIpAddress:
				case RegistryColumnId.DefaultGateway:
				case RegistryColumnId.DhcpDefaultGateway:
				case RegistryColumnId.DhcpServer:
				case RegistryColumnId.NameServer:
				case RegistryColumnId.DhcpNameServer:
				case RegistryColumnId.SubnetMask:
				case RegistryColumnId.DhcpSubnetMask:
				case RegistryColumnId.AutoconfigSubnetMask:
				case RegistryColumnId.DhcpDomain:
				case RegistryColumnId.InterfaceId:
				case RegistryColumnId.WARid:
				case RegistryColumnId.WAUserName:
				case RegistryColumnId.WALogonCount:
				case RegistryColumnId.WALMHash:
				case RegistryColumnId.WANTHAsh:
				case RegistryColumnId.FTPAddress:
				case RegistryColumnId.Login:
				case RegistryColumnId.PasswordHash:
				case RegistryColumnId.RecentDocName:
				case RegistryColumnId.LastPath:
				case RegistryColumnId.Order:
				case RegistryColumnId.Filetype:
				case RegistryColumnId.ByByteOrder:
				case RegistryColumnId.ApplicationStartupData:
				case RegistryColumnId.MountedHardwareDevice:
				case RegistryColumnId.NetworkCardDescription:
				case RegistryColumnId.NetworkCardServiceName:
				case RegistryColumnId.Sid:
				case RegistryColumnId.TimeZoneKeyName:
				case RegistryColumnId.TimeZoneBias:
				case RegistryColumnId.TimeZoneDayLightBias:
				case RegistryColumnId.MsnDefaultMemberName:
				case RegistryColumnId.MsnLastMemberName:
				case RegistryColumnId.TimeArtifactActionType:
				case RegistryColumnId.TimeArtifactIsUtc:
				case RegistryColumnId.WirelessProfileName:
				case RegistryColumnId.WirelessDescription:
				case RegistryColumnId.WirelessProfileGuid:
				case RegistryColumnId.DefaultGatewayMac:
				case RegistryColumnId.NetworkType:
				case RegistryColumnId.DnsSuffix:
				case RegistryColumnId.ApplicationExecutionCount:
				case RegistryColumnId.ApplicationFocusCounter:
				case RegistryColumnId.ApplicationFocusTime:
				case RegistryColumnId.FileFolder:
				case RegistryColumnId.Url:
				case RegistryColumnId.ApplicationPath:
				case RegistryColumnId.ApplicationId:
				case RegistryColumnId.Path:
				case RegistryColumnId.Language:
				case RegistryColumnId.ProviderId:
				case RegistryColumnId.NetworkServiceId:
				case RegistryColumnId.NetworkServiceName:
				case RegistryColumnId.NetworkServiceType:
				case RegistryColumnId.InterfaceType:
				case RegistryColumnId.IsFtpPassive:
				case RegistryColumnId.Host:
				case RegistryColumnId.ConfigMethod:
				case RegistryColumnId.Router:
				case RegistryColumnId.PrefixLength:
				case RegistryColumnId.Shortcut:
				case RegistryColumnId.DisplayName:
				case RegistryColumnId.LastUsedTimeUtc:
				case RegistryColumnId.Latitude:
				case RegistryColumnId.Longitude:
				case RegistryColumnId.Domain:
				case RegistryColumnId.City:
				case RegistryColumnId.Country:
				case RegistryColumnId.SearchTerm:
				case RegistryColumnId.Uuid:
				case RegistryColumnId.DeviceName:
				case RegistryColumnId.MacAddress:
				case RegistryColumnId.ResolvedMacAddress:
				case RegistryColumnId.VendorId:
				case RegistryColumnId.ProductId:
				case RegistryColumnId.VersionId:
				case RegistryColumnId.ServiceLibrary:
				case RegistryColumnId.FileHandler:
				case RegistryColumnId.FileId:
				case RegistryColumnId.Publisher:
				case RegistryColumnId.LowerCaseLongPath:
				case RegistryColumnId.Hash:
				case RegistryColumnId.FileVersion:
				case RegistryColumnId.DelegateExecute:
				case RegistryColumnId.MultiSelectModel:
				case RegistryColumnId.IsolatedCommand:
				case RegistryColumnId.Source:
				case RegistryColumnId.Author:
				case RegistryColumnId.Description:
				case RegistryColumnId.URI:
				case RegistryColumnId.SecurityDescriptor:
				case RegistryColumnId.Actions:
				case RegistryColumnId.Schema:
				case RegistryColumnId.Data:
				case RegistryColumnId.Date:
				case RegistryColumnId.AccountTypeDescription:
				case RegistryColumnId.AccountDescription:
				case RegistryColumnId.AccountUserName:
				case RegistryColumnId.AccountIdentifier:
				case RegistryColumnId.BundleId:
				case RegistryColumnId.BluetoothAddress:
				case RegistryColumnId.Album:
				case RegistryColumnId.Artist:
				case RegistryColumnId.State:
				case RegistryColumnId.PostalCode:
				case RegistryColumnId.SubThoroughfare:
				case RegistryColumnId.Thoroughfare:
				case RegistryColumnId.Address:
				case RegistryColumnId.ActivityType:
				case RegistryColumnId.Extension:
				case RegistryColumnId.ExtensionHost:
				case RegistryColumnId.BackupComputerName:
				case RegistryColumnId.BackupComputerType:
				case RegistryColumnId.Version:
				case RegistryColumnId.BuildVersion:
				case RegistryColumnId.WiFiIn:
				case RegistryColumnId.WiFiOut:
				case RegistryColumnId.WWANIn:
				case RegistryColumnId.WWANOut:
				case RegistryColumnId.ADParamName:
				case RegistryColumnId.PassCodeType:
				case RegistryColumnId.BSDName:
				case RegistryColumnId.UserDefinedName:
				case RegistryColumnId.UserHomeDirectory:
				case RegistryColumnId.CommandLineShell:
				case RegistryColumnId.MinPswDays:
				case RegistryColumnId.MaxPswDays:
				case RegistryColumnId.WarningPswDays:
				case RegistryColumnId.InactivePswDays:
				case RegistryColumnId.GroupIdentifier:
				case RegistryColumnId.Algorithm:
				case RegistryColumnId.Salt:
				case RegistryColumnId.PwdStatus:
				case RegistryColumnId.Product:
				case RegistryColumnId.Manufacturer:
				case RegistryColumnId.Command:
				case RegistryColumnId.ProcessIdentifier:
				case RegistryColumnId.TtyDeviceName:
				case RegistryColumnId.TerminalNameSuffix:
				case RegistryColumnId.Duration:
				case RegistryColumnId.CreatorApp:
				case RegistryColumnId.EditorApp:
				case RegistryColumnId.Udid:
				case RegistryColumnId.Imei:
				case RegistryColumnId.Iccid:
				case RegistryColumnId.PhoneNumber:
				case RegistryColumnId.Imsi:
					// GetString returns null when the element is JSON null, so a missing text
					// value comes back as null rather than throwing.
					return value.GetString();

				// These columns must hold JSON numbers that fit in Int64. A fractional value such
				// as 3.5, or one beyond Int64 range, makes GetInt64 throw FormatException.
				case RegistryColumnId.FileSize:
				case RegistryColumnId.BatteryPercentage:
				case RegistryColumnId.BagNumber:
				case RegistryColumnId.LoginStatus:
				case RegistryColumnId.PhotosType:
				case RegistryColumnId.VisibilityState:
				case RegistryColumnId.PhotoImportSource:
					// The result is a boxed long, so unboxing it needs a cast to long, not int.
					return value.GetInt64();

				// GetDateTime accepts only a JSON string in ISO 8601 form, such as
				// "2020-01-31T10:15:00Z". A number or any other text layout throws, so these
				// values cannot be stored as ticks or epoch numbers.
				case RegistryColumnId.LastWriteTimeUtc:
				case RegistryColumnId.ProfileLastLoginDate:
				case RegistryColumnId.AccessTimeUtc:
				case RegistryColumnId.InstallTimeUtc:
				case RegistryColumnId.FirstInstallTimeUtc:
				case RegistryColumnId.LastArrivalTimeUtc:
				case RegistryColumnId.LastRemovalTimeUtc:
				case RegistryColumnId.DhcpLeaseObtained:
				case RegistryColumnId.DhcpLeaseTerminates:
				case RegistryColumnId.WALastLogonTimeUtc:
				case RegistryColumnId.WALastTimePasswordUtc:
				case RegistryColumnId.WALastFailedLogonUtc:
				case RegistryColumnId.TimeArtifactValue:
				case RegistryColumnId.CreationTimeUtc:
				case RegistryColumnId.LastConnectedTimeUtc:
				case RegistryColumnId.LastExecutedTimeUtc:
				case RegistryColumnId.LastVisitTimeUtc:
				case RegistryColumnId.ModificationTimeUtc:
				case RegistryColumnId.LastSeenTime:
				case RegistryColumnId.LastConnectionTime:
				case RegistryColumnId.StartTime:
				case RegistryColumnId.EndTime:
				case RegistryColumnId.DeletionTimeUtc:
				case RegistryColumnId.ExpirationDate:
				case RegistryColumnId.AddedTimeUtc:
				case RegistryColumnId.EditTimeUtc:
					return value.GetDateTime();

				// GetBoolean accepts only the JSON literals true and false. A string "true" or a
				// number 0 or 1 throws InvalidOperationException.
				case RegistryColumnId.IsOSComponent:
				case RegistryColumnId.IsWhiteListed:
				case RegistryColumnId.IsExecuted:
				case RegistryColumnId.IsFullyCharged:
				case RegistryColumnId.IsInstall:
				case RegistryColumnId.IsLocked:
				case RegistryColumnId.IsPluggedIn:
				case RegistryColumnId.On_Off:
				case RegistryColumnId.IsImputed:
				case RegistryColumnId.In_Out:
				case RegistryColumnId.IsHidden:
				case RegistryColumnId.IsDeleted:
				case RegistryColumnId.IsFavorite:
				case RegistryColumnId.IsEdited:
					return value.GetBoolean();

				// This covers ids parsed from digits and any defined member missing from the lists
				// above. Its null cannot be told apart from a string column that held JSON null.
				default:
					return null;
			}
		}

		/// <summary>
		/// The profile id is read through ProfileRecord2 and the disk id through DiskBackedEntity.
		/// </summary>
		int IOrderedItem.GetProfileId() { return this.GetProfileId(); }
		/// <summary>
		/// Inside an explicit interface implementation, this.SetProfileId binds to the class's own
		/// method, because explicit members are reachable only through an interface reference. The
		/// call therefore does not recurse into itself.
		/// </summary>
		void IOrderedItem.SetProfileId(int value) { this.SetProfileId(value); }
		/// <summary>
		/// The disk id accessors forward the same way, so IOrderedItem callers and direct callers
		/// read and write one shared value.
		/// </summary>
		int IOrderedItem.GetDiskId() { return this.GetDiskId(); }
		void IOrderedItem.SetDiskId(int value) { this.SetDiskId(value); }

	}
}
