/*
 * Classifies export devices and reads their properties. The type checks take a DeviceType, and the
 * OFB, UFED, AFF and EWF checks also take the device's key-value properties, while the cloud image
 * check uses the properties alone. EnumerateDevices lists the devices of an export data provider,
 * GetDiskProperties and GetDeviceProperties return property pairs for each device, and the
 * field-name and key-collection members name the property keys for each image format.
 */
using System.Collections.Generic;
using Fennetor.Core.DataModel.Disk;
using Fennetor.IO.Handles;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.Tasks.Export.DataProvider;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Export
{
    public interface IDevicePropertiesHelper
    {
        string PathFieldName { get; }
        string TypeFieldName { get; }
        string DisplayNameFieldName { get; }
        string DescriptionFieldName { get; }
        string ProductNameFieldName { get; }

        ICollection<string> EwfPropertyKeys { get; }
        ICollection<string> AffPropertyKeys { get; }
        ICollection<string> OfbImagePropertyKeys { get; }
        ICollection<string> UfedLogicalPropertyKeys { get; }
        ICollection<string> ITunesBackupPropertyKeys { get; }
        ICollection<string> CloudImagePropertyKeys { get; }

        bool IsITunes(DeviceType diskType);
        bool IsAndroidBackup(DeviceType diskType);
        /// <summary>
        /// Unlike IsITunes and IsAndroidBackup, these checks receive the property pairs along with
        /// the type, so callers must have the properties read before calling them.
        /// </summary>
        bool IsOfb(DeviceType diskType, IEnumerable<KeyValuePair<string, string>> properties);
        bool IsUfed(DeviceType diskType, IEnumerable<KeyValuePair<string, string>> properties);
        bool IsAff(DeviceType diskType, IEnumerable<KeyValuePair<string, string>> properties);
        bool IsEwf(DeviceType diskType, IEnumerable<KeyValuePair<string, string>> properties);
        bool IsCloudImage(IEnumerable<KeyValuePair<string, string>> properties);

        IEnumerable<IDevice> EnumerateDevices(IExportDataProvider dataProvider);

        IEnumerable<KeyValuePair<string, string>> GetDiskProperties(IDevice disk);

        /// <summary>
        /// Gets only required device properties
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> GetDeviceProperties(IDevice disk);

        string ReplaceResourceKey(string pairKey);
    }
}
