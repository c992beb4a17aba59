using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElsaTia
{
    /// <summary>
    /// The acquired device as written into a backup image's manifest: its ids and names, the Apple
    /// account used, and for Spreadtrum and Mediatek devices the chip, partitions, storage and the
    /// download-agent and authentication files used.
    /// </summary>
    [Serializable]
    public class MobileDeviceInfo
    {
        [XmlAttribute] public string Id { get; set; }
        [XmlAttribute] public int PID { get; set; }
        [XmlAttribute] public int VID { get; set; }
        [XmlAttribute] public string DisplayName { get; set; }
        [XmlAttribute] public string SymbolicName { get; set; }
        [XmlAttribute] public MobileDeviceType DeviceType { get; set; }
        [XmlAttribute] public string Description { get; set; }
        [XmlAttribute] public string Manufacturer { get; set; }
        [XmlAttribute] public string FriendlyName { get; set; }
        [XmlAttribute] public string SerialString { get; set; }
        [XmlArray, XmlArrayItem("Id")] public string[] HardwareIdentifiers { get; set; }
        [XmlAttribute] public string AppleID { get; set; }
        [XmlAttribute] public string ApplePassword { get; set; }
        [XmlAttribute] public string UDID { get; set; }
        [XmlAttribute] public string BDID { get; set; }
        [XmlAttribute] public string CPID { get; set; }
        [XmlAttribute] public string UsbSerialString { get; set; }
        [XmlAttribute] public string DeviceId { get; set; }
        [XmlAttribute] public string ProductId { get; set; }
        [XmlAttribute] public string LocationId { get; set; }
        [XmlAttribute] public string DeviceName { get; set; }
        [XmlAttribute] public string ChipVersion { get; set; }
        [XmlArray, XmlArrayItem("Partition")] public List<string> Partitions { get; set; }
        [XmlAttribute] public string StorageType { get; set; }
        [XmlAttribute] public string DownloadAgentPath { get; set; }
        [XmlAttribute] public string AuthFilePath { get; set; }
    }
}
