/*
 * Stores one registry-artifact column value, passed as text, on this item. Each call first records
 * the column id in columnIds. When the current case database engine is PostgreSql, it also passes
 * the id and value to SetValue. A switch on the id then writes the string either into KeyPath or
 * into one of the numbered DataItem fields. Ids with an empty case, and ids with no case at all,
 * change no field here, so their only traces are the columnIds entry and, on PostgreSql, the
 * SetValue call. A later call with the same id overwrites the field written by an earlier one, so
 * the last value passed for an id is the one the field holds.
 */
using System;
using System.IO;

namespace EvidenceCenter.DataModel.Registry
{
    public partial class ItemBase : ArtifactModelBase<ItemBase>, EvidenceCenter.Base.Registry.IItemBase, EvidenceCenter.Base.IProfileItemKeyAbstraction, IOrderedItem, EvidenceCenter.Base.IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
    {
        /// <summary>
        /// Routes one column id and its text to a storage slot on this item. The value is kept
        /// exactly as passed: there is no null, empty or format check and no conversion, so a null
        /// columnValue becomes a null field. Each case assigns at most one field, and each DataItem
        /// number is written by only one id in this switch, so two different ids never overwrite
        /// each other's slot.
        /// </summary>
        public void SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId columnId, string columnValue)
        {
            // The id is recorded first, for every id. That includes ids whose case below is empty
            // and ids that have no case. Calling the method twice with the same id adds it twice;
            // whether both entries are kept depends on the type of columnIds.
            columnIds.Add(columnId);
            // Only on PostgreSql is the pair also passed to SetValue. On any other engine the
            // switch below is the only place the value is stored. This branch does not return, so
            // on PostgreSql the value goes to both SetValue and the switch.
            if (CurrentCaseDbEngine == EvidenceCenter.Database.DbEngine.PostgreSql)
            {
                // If SetValue throws, the exception leaves the method before the switch runs. In
                // that case the field assignment does not happen, but the columnIds entry added
                // above remains.
                SetValue(columnId, columnValue);
            }
            // There is no default branch. An id not listed here is neither stored nor rejected: no
            // exception is thrown, and the call ends after the columnIds entry and, on PostgreSql,
            // SetValue. An empty case and a missing case therefore have the same effect, and a new
            // RegistryColumnId needs its own assigning case before its text is kept in a field.
            switch (columnId)
            {
                // RegKeyPath is the only id stored in a named property rather than a numbered
                // DataItem slot.
                case EvidenceCenter.Base.Registry.RegistryColumnId.RegKeyPath:
                    KeyPath = columnValue;
                    break;
                // LastWriteTimeUtc has an empty case, like most ids below whose names end in Time
                // or TimeUtc. No field is written for it, so such a value reaches this item only
                // through columnIds and, on PostgreSql, SetValue.
                case EvidenceCenter.Base.Registry.RegistryColumnId.LastWriteTimeUtc:
                    break;
                // Slot numbers start at DataItem1 here and mostly rise in case order, but not
                // strictly. AccountIdentifier, Album, Artist, State and PostalCode further down
                // break the sequence, so the field for an id must be read from its own case, not
                // inferred from its position.
                case EvidenceCenter.Base.Registry.RegistryColumnId.ProfileUin:
                    DataItem1 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IcqProfileName:
                    DataItem2 = columnValue;
                    break;
                // ProfileLastLoginDate is skipped, even though the profile values around it are
                // stored. A profile row keeps its UIN, profile name, encrypted password and
                // contact list as text in DataItem1 to DataItem4, but not its last login date.
                case EvidenceCenter.Base.Registry.RegistryColumnId.ProfileLastLoginDate:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ProfileEncryptedPwd:
                    DataItem3 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IcqProfileContactList:
                    DataItem4 = columnValue;
                    break;
                // The value name and value type are kept in DataItem5 and DataItem6 as the text
                // they arrive in. The type is not parsed or checked here.
                case EvidenceCenter.Base.Registry.RegistryColumnId.RegValueName:
                    DataItem5 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.RegValueType:
                    DataItem6 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Filepath:
                    DataItem7 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ApplicationName:
                    DataItem8 = columnValue;
                    break;
                // The value summary and the item name and value go to DataItem9 to DataItem11
                // unchanged. A long or multi-line summary is stored in full, with no trimming or
                // truncation at this point.
                case EvidenceCenter.Base.Registry.RegistryColumnId.ValueSummary:
                    DataItem9 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.RegItemName:
                    DataItem10 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.RegItemValue:
                    DataItem11 = columnValue;
                    break;
                // Device descriptors fill DataItem12 to DataItem15: serial number, friendly name,
                // class name and hardware id.
                case EvidenceCenter.Base.Registry.RegistryColumnId.SerialNumber:
                    DataItem12 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.FriendlyName:
                    DataItem13 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ClassName:
                    DataItem14 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.HardwareId:
                    DataItem15 = columnValue;
                    break;
                // The four install, arrival and removal times of a device all have empty cases.
                // For a device row, only the descriptive strings in DataItem12 to DataItem15 are
                // kept as fields.
                case EvidenceCenter.Base.Registry.RegistryColumnId.FirstInstallTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.InstallTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.LastArrivalTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.LastRemovalTimeUtc:
                    break;
                // Network interface values occupy DataItem16 to DataItem28. Static, DHCP and
                // autoconfig variants each get their own slot, so a static address and a DHCP
                // address for the same interface never overwrite each other.
                case EvidenceCenter.Base.Registry.RegistryColumnId.IpAddress:
                    DataItem16 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DhcpIpAddress:
                    DataItem17 = columnValue;
                    break;
                // Both lease timestamps are left without a slot. As a result, AutoconfigIpAddress
                // takes DataItem18 directly after DhcpIpAddress in DataItem17.
                case EvidenceCenter.Base.Registry.RegistryColumnId.DhcpLeaseObtained:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DhcpLeaseTerminates:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.AutoconfigIpAddress:
                    DataItem18 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DefaultGateway:
                    DataItem19 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DhcpDefaultGateway:
                    DataItem20 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DhcpServer:
                    DataItem21 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.NameServer:
                    DataItem22 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DhcpNameServer:
                    DataItem23 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.SubnetMask:
                    DataItem24 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DhcpSubnetMask:
                    DataItem25 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.AutoconfigSubnetMask:
                    DataItem26 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DhcpDomain:
                    DataItem27 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.InterfaceId:
                    DataItem28 = columnValue;
                    break;
                // WARid and WAUserName take DataItem29 and DataItem30. The three logon and
                // password times after them are skipped, and numbering resumes at DataItem31 for
                // WALogonCount.
                case EvidenceCenter.Base.Registry.RegistryColumnId.WARid:
                    DataItem29 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WAUserName:
                    DataItem30 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WALastLogonTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WALastTimePasswordUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WALastFailedLogonUtc:
                    break;
                // The logon count is stored as text, not as a number. A value such as "12" is kept
                // as that two-character string, and nothing here rejects non-digit input.
                case EvidenceCenter.Base.Registry.RegistryColumnId.WALogonCount:
                    DataItem31 = columnValue;
                    break;
                // Both hash columns are stored verbatim in DataItem32 and DataItem33. No length or
                // character check is made, so a hash string of any form is accepted.
                case EvidenceCenter.Base.Registry.RegistryColumnId.WALMHash:
                    DataItem32 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WANTHAsh:
                    DataItem33 = columnValue;
                    break;
                // The FTP address, login and password hash fill DataItem34 to DataItem36 as three
                // independent strings. Nothing here ties them to each other beyond being set on
                // the same item.
                case EvidenceCenter.Base.Registry.RegistryColumnId.FTPAddress:
                    DataItem34 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Login:
                    DataItem35 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.PasswordHash:
                    DataItem36 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.RecentDocName:
                    DataItem37 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.LastPath:
                    DataItem38 = columnValue;
                    break;
                // Order is kept as text in DataItem39. AccessTimeUtc right after it has an empty
                // case, so the next slot, DataItem40, goes to Filetype.
                case EvidenceCenter.Base.Registry.RegistryColumnId.Order:
                    DataItem39 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.AccessTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Filetype:
                    DataItem40 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ByByteOrder:
                    DataItem41 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ApplicationStartupData:
                    DataItem42 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.MountedHardwareDevice:
                    DataItem43 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.NetworkCardDescription:
                    DataItem44 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.NetworkCardServiceName:
                    DataItem45 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Sid:
                    DataItem46 = columnValue;
                    break;
                // The time zone key name, bias and daylight bias go to DataItem47 to DataItem49.
                // The biases are not converted to numbers or offsets here, so each is stored
                // exactly as the caller formatted it.
                case EvidenceCenter.Base.Registry.RegistryColumnId.TimeZoneKeyName:
                    DataItem47 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.TimeZoneBias:
                    DataItem48 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.TimeZoneDayLightBias:
                    DataItem49 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.MsnDefaultMemberName:
                    DataItem50 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.MsnLastMemberName:
                    DataItem51 = columnValue;
                    break;
                // Time artifact rows keep the action type and the UTC flag as text in DataItem52
                // and DataItem53. TimeArtifactValue itself has an empty case, so the timestamp
                // that the flag describes is not stored as a field by this method.
                case EvidenceCenter.Base.Registry.RegistryColumnId.TimeArtifactActionType:
                    DataItem52 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.TimeArtifactIsUtc:
                    DataItem53 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.TimeArtifactValue:
                    break;
                // The wireless profile name and description take DataItem54 and DataItem55. The
                // creation and last connected times that follow are skipped, so the profile GUID
                // lands in DataItem56.
                case EvidenceCenter.Base.Registry.RegistryColumnId.WirelessProfileName:
                    DataItem54 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WirelessDescription:
                    DataItem55 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.CreationTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.LastConnectedTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WirelessProfileGuid:
                    DataItem56 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DefaultGatewayMac:
                    DataItem57 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.NetworkType:
                    DataItem58 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DnsSuffix:
                    DataItem59 = columnValue;
                    break;
                // LastExecutedTimeUtc gets no slot. The execution count, focus counter and focus
                // time that follow are kept as text in DataItem60 to DataItem62.
                case EvidenceCenter.Base.Registry.RegistryColumnId.LastExecutedTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ApplicationExecutionCount:
                    DataItem60 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ApplicationFocusCounter:
                    DataItem61 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ApplicationFocusTime:
                    DataItem62 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.LastVisitTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ModificationTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.FileFolder:
                    DataItem63 = columnValue;
                    break;
                // URL, application path, application id and plain path occupy DataItem64 to
                // DataItem67. Paths are stored as given, with no normalisation of separators or
                // case.
                case EvidenceCenter.Base.Registry.RegistryColumnId.Url:
                    DataItem64 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ApplicationPath:
                    DataItem65 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ApplicationId:
                    DataItem66 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Path:
                    DataItem67 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Language:
                    DataItem68 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ProviderId:
                    DataItem69 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.NetworkServiceId:
                    DataItem70 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.NetworkServiceName:
                    DataItem71 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.NetworkServiceType:
                    DataItem72 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.InterfaceType:
                    DataItem73 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsFtpPassive:
                    DataItem74 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Host:
                    DataItem75 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ConfigMethod:
                    DataItem76 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Router:
                    DataItem77 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.PrefixLength:
                    DataItem78 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Shortcut:
                    DataItem79 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DisplayName:
                    DataItem80 = columnValue;
                    break;
                // LastUsedTimeUtc is the exception among ids ending in TimeUtc: it has a slot,
                // DataItem81. LastWriteTimeUtc, InstallTimeUtc, CreationTimeUtc and the others
                // have empty cases, so any change that handles TimeUtc ids as a group has to
                // account for this case separately.
                case EvidenceCenter.Base.Registry.RegistryColumnId.LastUsedTimeUtc:
                    DataItem81 = columnValue;
                    break;
                // Latitude and Longitude are kept as strings in DataItem82 and DataItem83. No
                // rounding or culture-dependent number parsing happens here, so a value such as
                // "51.5074" is stored character for character.
                case EvidenceCenter.Base.Registry.RegistryColumnId.Latitude:
                    DataItem82 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Longitude:
                    DataItem83 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Domain:
                    DataItem84 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.City:
                    DataItem85 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Country:
                    DataItem86 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.SearchTerm:
                    DataItem87 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Uuid:
                    DataItem88 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DeviceName:
                    DataItem89 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.MacAddress:
                    DataItem90 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ResolvedMacAddress:
                    DataItem91 = columnValue;
                    break;
                // These two times carry no Utc suffix but are skipped just like the TimeUtc ids.
                // The name suffix does not decide which ids get a slot; only an assignment in the
                // case does.
                case EvidenceCenter.Base.Registry.RegistryColumnId.LastSeenTime:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.LastConnectionTime:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.VendorId:
                    DataItem92 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ProductId:
                    DataItem93 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.VersionId:
                    DataItem94 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ServiceLibrary:
                    DataItem95 = columnValue;
                    break;
                // FileHandler uses DataItem96 and FileId uses DataItem98. No case in this switch
                // writes DataItem97.
                case EvidenceCenter.Base.Registry.RegistryColumnId.FileHandler:
                    DataItem96 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.FileId:
                    DataItem98 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Publisher:
                    DataItem99 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.LowerCaseLongPath:
                    DataItem100 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Hash:
                    DataItem101 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.FileVersion:
                    DataItem102 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DelegateExecute:
                    DataItem103 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.MultiSelectModel:
                    DataItem104 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsolatedCommand:
                    DataItem105 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Source:
                    DataItem106 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Author:
                    DataItem107 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Description:
                    DataItem108 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.URI:
                    DataItem109 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.SecurityDescriptor:
                    DataItem110 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Actions:
                    DataItem111 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Schema:
                    DataItem112 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Data:
                    DataItem113 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Date:
                    DataItem114 = columnValue;
                    break;
                // Flag and size columns such as IsOSComponent, IsWhiteListed, IsExecuted and
                // FileSize have empty cases. No boolean or numeric text is stored in a DataItem
                // slot for them.
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsOSComponent:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsWhiteListed:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsExecuted:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.FileSize:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.AccountTypeDescription:
                    DataItem115 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.AccountDescription:
                    DataItem116 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.AccountUserName:
                    DataItem117 = columnValue;
                    break;
                // AccountIdentifier writes DataItem143, far outside the DataItem115 to DataItem118
                // range used by the neighbouring account and bundle cases. No other case writes
                // DataItem143, so this identifier never collides with the user name in
                // DataItem117.
                case EvidenceCenter.Base.Registry.RegistryColumnId.AccountIdentifier:
                    DataItem143 = columnValue;
                    break;
                // BundleId takes DataItem118, and BluetoothAddress below takes DataItem120. No
                // case here writes DataItem119.
                case EvidenceCenter.Base.Registry.RegistryColumnId.BundleId:
                    DataItem118 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.BatteryPercentage:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.BluetoothAddress:
                    DataItem120 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsFullyCharged:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsInstall:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsLocked:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsPluggedIn:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.StartTime:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.EndTime:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.DeletionTimeUtc:
                    break;
                // Album goes to DataItem122 and Artist to DataItem121, the reverse of their case
                // order. Code that reads these fields back has to use these exact numbers.
                case EvidenceCenter.Base.Registry.RegistryColumnId.Album:
                    DataItem122 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Artist:
                    DataItem121 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.On_Off:
                    break;
                // The same reversal happens here: State is DataItem124 and PostalCode is
                // DataItem123. SubThoroughfare, Thoroughfare and Address then continue in order in
                // DataItem125 to DataItem127.
                case EvidenceCenter.Base.Registry.RegistryColumnId.State:
                    DataItem124 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.PostalCode:
                    DataItem123 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.SubThoroughfare:
                    DataItem125 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Thoroughfare:
                    DataItem126 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Address:
                    DataItem127 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ActivityType:
                    DataItem128 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Extension:
                    DataItem129 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ExtensionHost:
                    DataItem130 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsImputed:
                    break;
                // IsImputed and In_Out have empty cases. Numbering continues from ExtensionHost in
                // DataItem130 to BackupComputerName in DataItem131.
                case EvidenceCenter.Base.Registry.RegistryColumnId.In_Out:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.BackupComputerName:
                    DataItem131 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.BackupComputerType:
                    DataItem132 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Version:
                    DataItem133 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.BuildVersion:
                    DataItem134 = columnValue;
                    break;
                // The WiFi and WWAN in and out values go to DataItem135 to DataItem138 as text.
                // The four directions have separate slots, so incoming and outgoing values for the
                // same interface never overwrite each other.
                case EvidenceCenter.Base.Registry.RegistryColumnId.WiFiIn:
                    DataItem135 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WiFiOut:
                    DataItem136 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WWANIn:
                    DataItem137 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WWANOut:
                    DataItem138 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ADParamName:
                    DataItem139 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.PassCodeType:
                    DataItem140 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.BSDName:
                    DataItem141 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.UserDefinedName:
                    DataItem142 = columnValue;
                    break;
                // UserDefinedName ends at DataItem142, and UserHomeDirectory below starts at
                // DataItem144. The slot between them, DataItem143, belongs to AccountIdentifier
                // above.
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsHidden:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.UserHomeDirectory:
                    DataItem144 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.CommandLineShell:
                    DataItem145 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.BagNumber:
                    break;
                // The four password day counts go to DataItem146 to DataItem149 as text.
                // ExpirationDate, which follows them, has an empty case.
                case EvidenceCenter.Base.Registry.RegistryColumnId.MinPswDays:
                    DataItem146 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.MaxPswDays:
                    DataItem147 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.WarningPswDays:
                    DataItem148 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.InactivePswDays:
                    DataItem149 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.ExpirationDate:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.GroupIdentifier:
                    DataItem150 = columnValue;
                    break;
                // Algorithm, Salt and PwdStatus are stored verbatim in DataItem151 to DataItem153.
                // The salt is neither decoded nor validated here.
                case EvidenceCenter.Base.Registry.RegistryColumnId.Algorithm:
                    DataItem151 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Salt:
                    DataItem152 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.PwdStatus:
                    DataItem153 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Product:
                    DataItem154 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Manufacturer:
                    DataItem155 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Command:
                    DataItem156 = columnValue;
                    break;
                // The process identifier is kept as text in DataItem157 and is not checked to be a
                // number. The TTY device name and terminal suffix follow in DataItem158 and
                // DataItem159.
                case EvidenceCenter.Base.Registry.RegistryColumnId.ProcessIdentifier:
                    DataItem157 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.TtyDeviceName:
                    DataItem158 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.TerminalNameSuffix:
                    DataItem159 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.LoginStatus:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.AddedTimeUtc:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Duration:
                    DataItem160 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.CreatorApp:
                    DataItem161 = columnValue;
                    break;
                // The photo flags and types from IsDeleted to PhotoImportSource all have empty
                // cases. Of the surrounding media values, only Duration, CreatorApp and EditorApp
                // keep text, in DataItem160 to DataItem162.
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsDeleted:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsFavorite:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.IsEdited:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.PhotosType:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.VisibilityState:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.PhotoImportSource:
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.EditorApp:
                    DataItem162 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.EditTimeUtc:
                    break;
                // The device identifiers Udid, Imei, Iccid, PhoneNumber and Imsi fill DataItem163
                // to DataItem167. None is checked for length or digits, so leading zeros or spaces
                // in a value stay as they are.
                case EvidenceCenter.Base.Registry.RegistryColumnId.Udid:
                    DataItem163 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Imei:
                    DataItem164 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.Iccid:
                    DataItem165 = columnValue;
                    break;
                case EvidenceCenter.Base.Registry.RegistryColumnId.PhoneNumber:
                    DataItem166 = columnValue;
                    break;
                // This is the last case, and DataItem167 is the highest slot this switch writes.
                // Any new id added after it needs a DataItem number that no case above already
                // assigns.
                case EvidenceCenter.Base.Registry.RegistryColumnId.Imsi:
                    DataItem167 = columnValue;
                    break;
            }
        }
    }
}
