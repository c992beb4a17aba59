using System;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.DataModel.Registry;

/// <summary>
/// Each provider below tags a group of records with one fixed sub-kind. The value never depends on
/// instance state.
/// </summary>
public class ArtifactKindProviderA : DescribedItemBase
{
	/// <summary>
	/// Ignored by serialization. No code shown reads it.
	/// </summary>
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group. Changing it moves every record of the group to a
		// different category.
		return ArtifactSubKind.Sub55;
	}

}

public class FilePathItemFactory : RegistryItemFactoryBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Creates a new instance of the <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class that represents a file path found in the registry.
	/// </summary>
	/// <param name="item">The item containing the registry data and the path.</param>
	/// <returns>An instance of <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />.</returns>
	public static ItemBase CreateFilePathItem(INamedItem item)
	{
		// The source item's Created, Size and Length fill the last-write-time, offset and length
		// positions of the base factory.
		ItemBase itemBase = RegistryItemFactoryBase.CreateRegistryItem(item.Name, item.Description, item.Path, item.Created, item.Size, item.Length);
		// Set after creation so that it overrides whatever kind the base factory assigned.
		itemBase.ArtifactType = ArtifactKind.Kind58;
		// Title goes into the Path column. This is the file path found in the data, not the
		// registry path passed as the third argument.
		itemBase.SetColumnValue(RegistryColumnId.Path, item.Title);
		return itemBase;
	}
}

public sealed class ArtifactKindProviderB : DescribedItemBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group of records.
		return ArtifactSubKind.Sub50;
	}
}

/// <summary>
/// Does not derive from a factory base. The kind is given straight to the ItemBase constructor, and
/// the item carries no description or registry path.
/// </summary>
public sealed class NetworkInterfaceItemFactory
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Creates a new instance of the <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class that represents the configuration of a network interface.
	/// </summary>
	/// <param name="name">The name of the item.</param>
	/// <param name="lastWriteTime">The time of the last registry write.</param>
	/// <param name="ipAddress">The static IP address assigned to the adapter.</param>
	/// <param name="dhcpIpAddress">The DHCP assigned IP address.</param>
	/// <param name="dhcpLeaseObtained">When the DHCP lease was obtained.</param>
	/// <param name="dhcpLeaseExpires">When the DHCP lease expires.</param>
	/// <param name="autoconfigIpAddress">The IP address from APIPA.</param>
	/// <param name="defaultGateway">The static gateway assigned to the adapter.</param>
	/// <param name="dhcpDefaultGateway">The DHCP assigned gateway.</param>
	/// <param name="dhcpServer">The DHCP server IP.</param>
	/// <param name="nameServer">The configured nameserver IP.</param>
	/// <param name="dhcpNameServer">The DHCP nameserver IP.</param>
	/// <param name="subnetMask">The statically assigned subnet.</param>
	/// <param name="dhcpSubnetMask">The DHCP assigned subnet.</param>
	/// <param name="autoconfigSubnetMask">The APIPA subnet.</param>
	/// <param name="dhcpDomain">The DHCP assigned domain name.</param>
	/// <param name="interfaceId">The unique identifier for the network adapter.</param>
	/// <param name="offset">The abstract offset.</param>
	/// <param name="length">The byte length.</param>
	/// <returns>The newly created <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />.</returns>
	public static ItemBase CreateNetworkInterfaceItem(
		string name, DateTime lastWriteTime, string ipAddress, string dhcpIpAddress, DateTime? dhcpLeaseObtained, DateTime? dhcpLeaseExpires, string autoconfigIpAddress, string defaultGateway, string dhcpDefaultGateway, string dhcpServer, string nameServer, string dhcpNameServer, string subnetMask, string dhcpSubnetMask, string autoconfigSubnetMask, string dhcpDomain, string interfaceId, long offset, long length
	)
	{
		// Kind11 is fixed here in the constructor rather than assigned afterwards.
		ItemBase obj = new ItemBase(name, lastWriteTime, ArtifactKind.Kind11, offset, length);
		// Strings are stored as given. Null or empty values pass through unchanged, so a missing
		// static address stays missing rather than being filled from the DHCP value.
		obj.SetColumnValue(RegistryColumnId.IpAddress, ipAddress);
		obj.SetColumnValue(RegistryColumnId.DhcpIpAddress, dhcpIpAddress);
		// A missing lease time becomes DateParser.DefaultValue(), so the column always holds a
		// date. Readers must treat that value as absent, not as a real lease time.
		obj.SetDateTimeValue(RegistryColumnId.DateOfLeaseObtainment, dhcpLeaseObtained ?? DateParser.DefaultValue());
		// Same rule as the lease-obtained date: null becomes the parser's default date.
		obj.SetDateTimeValue(RegistryColumnId.DateOfLeaseExpiration, dhcpLeaseExpires ?? DateParser.DefaultValue());
		obj.SetColumnValue(RegistryColumnId.AutoconfigIpAddress, autoconfigIpAddress);
		obj.SetColumnValue(RegistryColumnId.DefaultGateway, defaultGateway);
		obj.SetColumnValue(RegistryColumnId.DhcpDefaultGateway, dhcpDefaultGateway);
		obj.SetColumnValue(RegistryColumnId.DhcpServer, dhcpServer);
		obj.SetColumnValue(RegistryColumnId.NameServer, nameServer);
		obj.SetColumnValue(RegistryColumnId.DhcpNameServer, dhcpNameServer);
		obj.SetColumnValue(RegistryColumnId.SubnetMask, subnetMask);
		obj.SetColumnValue(RegistryColumnId.DhcpSubnetMask, dhcpSubnetMask);
		obj.SetColumnValue(RegistryColumnId.AutoconfigSubnetMask, autoconfigSubnetMask);
		obj.SetColumnValue(RegistryColumnId.DhcpDomain, dhcpDomain);
		// The interface id is stored verbatim and is not checked against any GUID format.
		obj.SetColumnValue(RegistryColumnId.InterfaceId, interfaceId);
		return obj;
	}
}

public sealed class ArtifactKindProviderC : DescribedItemBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group of records.
		return ArtifactSubKind.Sub15;
	}
}

public sealed class AccessedFileItemFactory : OptionalItemFactoryBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Creates a new instance of the <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class that represents an accessed file remembered in the registry.
	/// </summary>
	/// <param name="index">The index of this item.</param>
	/// <param name="filePath">The path to the original file.</param>
	/// <param name="accessTimeUtc">The remembered access time of the original file.</param>
	/// <param name="name">The name of the item.</param>
	/// <param name="description">The description of the item.</param>
	/// <param name="path">The registry path of the item.</param>
	/// <param name="lastWriteTime">The time of the last registry write.</param>
	/// <param name="offset">The abstract offset.</param>
	/// <param name="length">The byte length.</param>
	/// <returns>An instance of <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />.</returns>
	public static ItemBase CreateAccessedFileItem(
		int index, string filePath, DateTime accessTimeUtc, string name, string description, string path, DateTime lastWriteTime, long offset, long length
	)
	{
		// The optional-item base keeps the index. The kind is overwritten on the next line.
		ItemBase obj = OptionalItemFactoryBase.CreateOptionalItem(index, name, description, path, lastWriteTime, offset, length);
		obj.ArtifactType = ArtifactKind.Kind26;
		// The access time is stored exactly as passed. No conversion to UTC happens here, so the
		// caller must supply a UTC value.
		obj.SetDateTimeValue(RegistryColumnId.AccessTimeUtc, accessTimeUtc);
		obj.SetColumnValue(RegistryColumnId.Filepath, filePath);
		return obj;
	}
}

public sealed class ArtifactKindProviderD : DescribedItemBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group of records.
		return ArtifactSubKind.Sub22;
	}
}

public sealed class TimeZoneItemFactory : RegistryItemFactoryBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Cuts the string off at the first terminating zero.
	/// </summary>
	/// <param name="value">The string that may contain a terminating zero.</param>
	/// <returns>The string up to the terminating zero.</returns>
	private static string TrimAtNull(string value)
	{
		// Registry strings can carry a terminating zero and leftover bytes after it. For example,
		// "Pacific\0xyz" yields "Pacific". Without a zero the string is returned unchanged, and a
		// zero at position 0 yields an empty string. A null value throws NullReferenceException.
		int num = value.IndexOf('\0');
		if (num >= 0)
		{
			return value.Substring(0, num);
		}
		return value;
	}

	/// <summary>
	/// Creates a new instance of the <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class that represents a windows time zone.
	/// </summary>
	/// <param name="name">The name of the item.</param>
	/// <param name="description">The description of the item.</param>
	/// <param name="path">The registry path of the item.</param>
	/// <param name="lastWriteTime">The time of the last registry write.</param>
	/// <param name="timeZoneKeyName">The name of the time zone key.</param>
	/// <param name="bias">The time zone bias.</param>
	/// <param name="daylightBias">The daylight bias.</param>
	/// <param name="offset">The abstract 'offset' of the row.</param>
	/// <param name="length">The byte length of the row.</param>
	/// <returns>The new <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />.</returns>
	public static ItemBase CreateTimeZoneItem(string name, string description, string path, DateTime lastWriteTime, string timeZoneKeyName, int bias, int daylightBias, long offset, long length)
	{
		ItemBase itemBase = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, lastWriteTime, offset, length);
		itemBase.ArtifactType = ArtifactKind.Kind21;
		// Trimming here keeps hidden characters after the zero out of the displayed and compared
		// key name.
		itemBase.SetColumnValue(RegistryColumnId.TimeZoneKeyName, TimeZoneItemFactory.TrimAtNull(timeZoneKeyName));
		// Biases are stored as signed minutes in text form. For example, -60 becomes "-60". The
		// text uses the current culture's number format.
		itemBase.SetColumnValue(RegistryColumnId.TimeZoneBias, bias.ToString());
		itemBase.SetColumnValue(RegistryColumnId.TimeZoneDayLightBias, daylightBias.ToString());
		return itemBase;
	}
}

public sealed class ByteOrderItemFactory : IndexedFileArtifact
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Creates a new instance of the <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class that represents an entry of an ordered list.
	/// </summary>
	/// <param name="byteOrder">The position of the entry.</param>
	/// <param name="name">The name of the item.</param>
	/// <param name="description">The description of the item.</param>
	/// <param name="path">The registry path of the item.</param>
	/// <param name="fileName">The name of the referenced file.</param>
	/// <param name="lastWriteTime">The time of the last registry write.</param>
	/// <param name="fileType">The type of file reference this item refers to.</param>
	/// <param name="offset">The abstract offset.</param>
	/// <param name="length">The byte length.</param>
	/// <returns>The item.</returns>
	public static ItemBase CreateByteOrderItem(int? byteOrder, string name, string description, string path, string fileName, DateTime lastWriteTime, string fileType, long offset, long length)
	{
		// The ordered-list position is not passed to the indexed-file base. It is written to its
		// own column below.
		ItemBase itemBase = IndexedFileArtifact.CreateIndexedFileItem(default(int?), name, description, path, fileName, lastWriteTime, offset, length);
		itemBase.ArtifactType = ArtifactKind.Kind30;
		itemBase.SetColumnValue(RegistryColumnId.Filetype, fileType);
		// Nullable<int>.ToString() returns an empty string when there is no value. A missing
		// position therefore shows as an empty column, not as "0".
		itemBase.SetColumnValue(RegistryColumnId.ByByteOrder, byteOrder.ToString());
		return itemBase;
	}

	/// <summary>
	/// Sets the order on an existing item.
	/// </summary>
	/// <param name="item">The item to update.</param>
	/// <param name="order">The new order of the item.</param>
	public static void SetOrder(ItemBase item, int order)
	{
		// Overwrites the Order column of an existing item, so the order can be assigned after all
		// list entries are known. The value is stored as culture-formatted text.
		item.SetColumnValue(RegistryColumnId.Order, order.ToString());
	}
}

public sealed class ArtifactKindProviderE : DescribedItemBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group of records.
		return ArtifactSubKind.Sub25;
	}
}

public sealed class DeviceItemFactory : RegistryItemFactoryBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Creates an instance of <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class that represents a device found in the registry.
	/// </summary>
	/// <param name="name">The name of the item.</param>
	/// <param name="description">The description of the item.</param>
	/// <param name="path">The registry path of the item.</param>
	/// <param name="lastWriteTime">The time of the last registry write.</param>
	/// <param name="serialNumber">The device serial number.</param>
	/// <param name="friendlyName">The friendly name of the device.</param>
	/// <param name="className">The related class name.</param>
	/// <param name="hardwareId">The device hardware ID.</param>
	/// <param name="offset">The abstract 'offset' of the row.</param>
	/// <param name="length">The byte length of the row.</param>
	/// <returns>The new <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />.</returns>
	public static ItemBase CreateDeviceItem(string name, string description, string path, DateTime lastWriteTime, string serialNumber, string friendlyName, string className, string hardwareId, long offset, long length)
	{
		// The serial number is stored as a separate column from the name and path. Callers that
		// derive it from the key name must pass it explicitly.
		ItemBase itemBase = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, lastWriteTime, offset, length);
		itemBase.ArtifactType = ArtifactKind.Kind24;
		itemBase.SetColumnValue(RegistryColumnId.FriendlyName, friendlyName);
		itemBase.SetColumnValue(RegistryColumnId.ClassName, className);
		itemBase.SetColumnValue(RegistryColumnId.HardwareId, hardwareId);
		itemBase.SetColumnValue(RegistryColumnId.SerialNumber, serialNumber);
		return itemBase;
	}
}

public sealed class ArtifactKindProviderF : DescribedItemBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group of records.
		return ArtifactSubKind.Sub21;
	}
}

public sealed class ApplicationUsageItemFactory : RegistryItemFactoryBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Creates an instance of <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class that represents the usage of an application.
	/// </summary>
	/// <param name="executionsCount">The number of times the application was executed.</param>
	/// <param name="applicationName">The name of the application.</param>
	/// <param name="lastExecutionTime">The last time the application was executed.</param>
	/// <param name="focusClicks">The number of focus clicks.</param>
	/// <param name="focusTimeSeconds">The focus time in seconds.</param>
	/// <param name="details">The registry details attributed with the item.</param>
	/// <returns>An instance of <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />.</returns>
	public static ItemBase CreateApplicationUsageItem(int executionsCount, string applicationName, DateTime? lastExecutionTime, int focusClicks, int focusTimeSeconds, IFileContentSource details)
	{
		// The registry details supply name, description, path, creation time, size and length. A
		// null details object throws before any column is set.
		ItemBase itemBase = RegistryItemFactoryBase.CreateRegistryItem(details.Name, details.Description, details.Path, details.Created, details.Size, details.Length);
		itemBase.ArtifactType = ArtifactKind.Kind25;
		// A missing last run time becomes DateParser.DefaultValue(). Readers must not take that
		// value as a real execution time.
		itemBase.SetDateTimeValue(RegistryColumnId.ApplicationLastExecutionTime, lastExecutionTime ?? DateParser.DefaultValue());
		// Counts are stored as text without range checks. A negative count from corrupt data is
		// kept as-is.
		itemBase.SetColumnValue(RegistryColumnId.ApplicationExecutionCount, executionsCount.ToString());
		itemBase.SetColumnValue(RegistryColumnId.ApplicationName, applicationName);
		itemBase.SetColumnValue(RegistryColumnId.ApplicationFocusCounter, focusClicks.ToString());
		// Focus time stays in seconds. For example, 3661 is stored as "3661", not as a formatted
		// duration.
		itemBase.SetColumnValue(RegistryColumnId.ApplicationFocusTime, focusTimeSeconds.ToString());
		return itemBase;
	}
}

public sealed class ArtifactKindProviderG : DescribedItemBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group of records.
		return ArtifactSubKind.Sub32;
	}
}

public sealed class ArtifactKindProviderH : DescribedItemBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group of records.
		return ArtifactSubKind.Sub40;
	}
}

public sealed class BasicItemFactory : RegistryItemFactoryBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Creates a new instance of the <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class.
	/// </summary>
	/// <param name="name">The name of the item.</param>
	/// <param name="description">The description of the item.</param>
	/// <param name="path">The registry path of the item.</param>
	/// <param name="lastWriteTime">The time of the last registry write.</param>
	/// <param name="offset">The abstract offset.</param>
	/// <param name="length">The byte length.</param>
	/// <returns>An instance of <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />.</returns>
	public static ItemBase CreateRegistryItem(string name, string description, string path, DateTime lastWriteTime, long offset, long length)
	{
		// Same base item as PlainItemFactory. Only the assigned kind differs, and that alone
		// decides which group the record lands in.
		ItemBase itemBase = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, lastWriteTime, offset, length);
		itemBase.ArtifactType = ArtifactKind.Kind23;
		return itemBase;
	}
}

public sealed class PlainItemFactory : RegistryItemFactoryBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Creates a new instance of the <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class.
	/// </summary>
	/// <param name="name">The name of the item.</param>
	/// <param name="description">The description of the item.</param>
	/// <param name="path">The registry path of the item.</param>
	/// <param name="lastWriteTime">The time of the last registry write.</param>
	/// <param name="offset">The abstract offset.</param>
	/// <param name="length">The byte length.</param>
	/// <returns>An instance of <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />.</returns>
	public static ItemBase CreateRegistryItem(string name, string description, string path, DateTime lastWriteTime, long offset, long length)
	{
		// Differs from BasicItemFactory only in using Kind32 instead of Kind23.
		ItemBase itemBase = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, lastWriteTime, offset, length);
		itemBase.ArtifactType = ArtifactKind.Kind32;
		return itemBase;
	}
}

public sealed class ArtifactKindProviderI : DescribedItemBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group of records.
		return ArtifactSubKind.Sub45;
	}
}

public sealed class RegistryValueItemFactory : RegistryItemFactoryBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Creates an instance of <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class that represents a registry value with its name and data.
	/// </summary>
	/// <param name="name">The name of the item.</param>
	/// <param name="valueName">The name of the registry value.</param>
	/// <param name="valueData">The data of the registry value.</param>
	/// <param name="lastWriteTime">The time of the last registry write.</param>
	/// <param name="offset">The abstract offset.</param>
	/// <param name="length">The byte length.</param>
	/// <returns>An instance of <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />.</returns>
	public static ItemBase CreateRegistryItem(string name, string valueName, string valueData, DateTime lastWriteTime, long offset, long length)
	{
		// Built without a description or registry path. The value name and data are kept as
		// columns instead.
		ItemBase obj = new ItemBase(name, lastWriteTime, ArtifactKind.Kind47, offset, length);
		obj.SetColumnValue(RegistryColumnId.RegItemName, valueName);
		// The data must already be rendered as text by the caller. No trimming at a terminating
		// zero happens here, unlike the time-zone factory.
		obj.SetColumnValue(RegistryColumnId.RegItemValue, valueData);
		return obj;
	}
}

public sealed class WirelessProfileItemFactory
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Creates a new instance of the <see cref="T:EvidenceCenter.DataModel.Registry.ItemBase" />
	/// class that represents a stored wireless profile.
	/// </summary>
	/// <param name="name">The name of the item.</param>
	/// <param name="lastWriteTime">The time of the last registry write.</param>
	/// <param name="profileName">The name of the profile.</param>
	/// <param name="description">The description of the profile.</param>
	/// <param name="dateCreated">When the profile was created.</param>
	/// <param name="dateLastConnected">The last time the profile connected.</param>
	/// <param name="profileGuid">The GUID of the profile.</param>
	/// <param name="offset">The abstract 'offset'.</param>
	/// <param name="length">The byte length of this item.</param>
	/// <returns>The created item.</returns>
	public static ItemBase CreateWirelessProfileItem(string name, DateTime lastWriteTime, string profileName, string description, DateTime? dateCreated, DateTime? dateLastConnected, string profileGuid, long offset, long length)
	{
		// Kind10 is fixed in the constructor. Like the network interface factory, this item
		// carries no description or registry path of its own.
		ItemBase obj = new ItemBase(name, lastWriteTime, ArtifactKind.Kind10, offset, length);
		obj.SetColumnValue(RegistryColumnId.WirelessProfileName, profileName);
		obj.SetColumnValue(RegistryColumnId.WirelessDescription, description);
		// Null creation or last-connected dates become DateParser.DefaultValue(), so both date
		// columns are always set.
		obj.SetDateTimeValue(RegistryColumnId.WirelessDateCreated, dateCreated ?? DateParser.DefaultValue());
		obj.SetDateTimeValue(RegistryColumnId.WirelessDateLastConnected, dateLastConnected ?? DateParser.DefaultValue());
		// The profile GUID is stored as text exactly as read and is not parsed.
		obj.SetColumnValue(RegistryColumnId.WirelessProfileGuid, profileGuid);
		return obj;
	}
}

public sealed class ArtifactKindProviderJ : DescribedItemBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group of records.
		return ArtifactSubKind.Sub14;
	}
}

public sealed class ArtifactKindProviderK : DescribedItemBase
{
	[NonSerialized]
	internal string Tag;

	/// <summary>
	/// Gets the sub-kind that describes these items.
	/// </summary>
	[SpecialName]
	public override ArtifactSubKind Descriptor()
	{
		// Constant sub-kind for this group of records.
		return ArtifactSubKind.Sub17;
	}
}
