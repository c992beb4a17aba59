/*
 * Collects value counts for the attributes of wireless configuration items and turns them into
 * metadata records. The nested WirelessAttributeExporter receives items through Accept and tallies
 * each attribute in its own dictionary, keyed by the attribute's value. OnBatchAdded later
 * converts every dictionary entry into one record tagged with the network id, ordinal, attribute
 * name, value text and count. Which attributes are tallied depends on each item's Type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using EvidenceCenter.Base;
using EvidenceCenter.Base.SystemConfiguration;

using IWirelessConfigurationItem = EvidenceCenter.Base.SystemConfiguration.IWirelessConfiguration;

/// <summary>
/// Store for wireless configuration items whose per-item work is done by the
/// WirelessAttributeExporter sink.
/// </summary>
internal sealed class WirelessConfigurationExporter : GeolocationStore<IWirelessConfigurationItem, WirelessConfigurationExporter.WirelessAttributeExporter>
{
	protected override KeyAbstractionType GetKeyAbstractionType() => KeyAbstractionType.WirelessConfiguration;

	public WirelessConfigurationExporter()
	{
	}

	/// <summary>
	/// Keeps one value-to-count dictionary per attribute, so each distinct value of an attribute
	/// becomes one record.
	/// </summary>
	public class WirelessAttributeExporter : GeolocationSink<IWirelessConfigurationItem>
	{
		public override void Accept(IWirelessConfigurationItem Item)
		{
			// Fatal items contribute to no tally at all.
			if (Item.Type == Severity2.Fatal)
				return;

			// Security type and hidden state are tallied for every non-Fatal item, whatever its
			// Type. Booleans are stored as 1 or 0 so they share the int-keyed dictionaries.
			StoreBase.CountOccurrences(securityType, Item.SecurityType);
			StoreBase.CountOccurrences(isHidden, Item.IsHidden ? 1 : 0);

			// Info items also add the PSM, RFCOMM channel and device type tallies, then return
			// early, so the Warning-only flags below are never counted for them.
			if (Item.Type == Severity2.Info)
			{
				StoreBase.CountOccurrences(psm, Item.Psm);
				StoreBase.CountOccurrences(rfcommChannel, Item.RfcommChannel);
				StoreBase.CountOccurrences(deviceMajorType, Item.DeviceMajorType);
				StoreBase.CountOccurrences(deviceMinorType, Item.DeviceMinorType);
				return;
			}

			// Warning items also add the four flag tallies. Any other non-Fatal Type gets only the
			// two common tallies above.
			if (Item.Type == Severity2.Warning)
			{
				StoreBase.CountOccurrences(autoLogin, Item.AutoLogin ? 1 : 0);
				StoreBase.CountOccurrences(personalHotspot, Item.IsPersonalHotspot ? 1 : 0);
				StoreBase.CountOccurrences(disabled, Item.IsDisabled ? 1 : 0);
				StoreBase.CountOccurrences(temporarilyDisabled, Item.IsTemporarilyDisabled ? 1 : 0);
			}
		}

		/// <summary>
		/// String keys compare without regard to case, so "WPA2" and "wpa2" add to the same count.
		/// </summary>
		ConcurrentDictionary<string, int> securityType = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
		ConcurrentDictionary<int, int> isHidden = new ConcurrentDictionary<int, int>();
		ConcurrentDictionary<string, int> psm = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
		ConcurrentDictionary<int, int> rfcommChannel = new ConcurrentDictionary<int, int>();
		ConcurrentDictionary<int, int> autoLogin = new ConcurrentDictionary<int, int>();
		ConcurrentDictionary<int, int> personalHotspot = new ConcurrentDictionary<int, int>();
		ConcurrentDictionary<int, int> disabled = new ConcurrentDictionary<int, int>();
		ConcurrentDictionary<int, int> temporarilyDisabled = new ConcurrentDictionary<int, int>();
		ConcurrentDictionary<int, int> deviceMajorType = new ConcurrentDictionary<int, int>();
		ConcurrentDictionary<int, int> deviceMinorType = new ConcurrentDictionary<int, int>();

		public WirelessAttributeExporter()
		{
		}

		/// <summary>
		/// Appends one record per distinct value of each attribute, in a fixed attribute order, and
		/// reads the tallies without clearing them. For example, two hidden items and one visible
		/// item give two "Hidden" records: text of 1 with count 2 and text of 0 with count 1.
		/// </summary>
		public override void OnBatchAdded(ICollection<MetadataRecord> batch, int networkId, int ordinal)
		{
			// Security type keys are already strings, so they go in unchanged; int keys below pass
			// through TextUtil.ToText.
			EnumerableExtensions.AddRange(batch, this.securityType.Select(entry => CreateRecord(networkId, ordinal, "SecurityType", entry.Key, entry.Value)));
			EnumerableExtensions.AddRange(batch, this.isHidden.Select(entry => CreateRecord(networkId, ordinal, "Hidden", TextUtil.ToText(entry.Key), entry.Value)));
			EnumerableExtensions.AddRange(batch, this.psm.Select(entry => CreateRecord(networkId, ordinal, "PSM", entry.Key, entry.Value)));
			EnumerableExtensions.AddRange(batch, this.rfcommChannel.Select(entry => CreateRecord(networkId, ordinal, "RFCOMMChannel", TextUtil.ToText(entry.Key), entry.Value)));
			EnumerableExtensions.AddRange(batch, this.autoLogin.Select(entry => CreateRecord(networkId, ordinal, "AutoLogin", TextUtil.ToText(entry.Key), entry.Value)));
			EnumerableExtensions.AddRange(batch, this.personalHotspot.Select(entry => CreateRecord(networkId, ordinal, "PersonalHotspot", TextUtil.ToText(entry.Key), entry.Value)));
			EnumerableExtensions.AddRange(batch, this.disabled.Select(entry => CreateRecord(networkId, ordinal, "Disabled", TextUtil.ToText(entry.Key), entry.Value)));
			EnumerableExtensions.AddRange(batch, this.temporarilyDisabled.Select(entry => CreateRecord(networkId, ordinal, "TemporarilyDisabled", TextUtil.ToText(entry.Key), entry.Value)));
			EnumerableExtensions.AddRange(batch, this.deviceMajorType.Select(entry => CreateRecord(networkId, ordinal, "DeviceMajorType", TextUtil.ToText(entry.Key), entry.Value)));
			EnumerableExtensions.AddRange(batch, this.deviceMinorType.Select(entry => CreateRecord(networkId, ordinal, "DeviceMinorType", TextUtil.ToText(entry.Key), entry.Value)));
		}

		/// <summary>
		/// Builds a record from its identifying fields and then attaches the tally.
		/// </summary>
		static MetadataRecord CreateRecord(int networkId, int ordinal, string name, string value, int count)
		{
			// The count is set through the AggregateCountRecord view of the record, because the
			// constructor takes no count.
			MetadataRecord record = new MetadataRecord(networkId, ordinal, name, value);
			((AggregateCountRecord<MetadataRecord>)record).SetCount(count);
			return record;
		}
	}
}
