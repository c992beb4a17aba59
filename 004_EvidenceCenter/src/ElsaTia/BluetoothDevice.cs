using System;
using System.Xml.Serialization;

namespace ElsaTia
{
    /// <summary>
    /// Information about user's Bluetooth device.
    /// </summary>
    [Serializable]
    public class BluetoothDevice
    {
        /// <summary>
        /// Internal fields are skipped by XmlSerializer, and NonSerialized also keeps this field
        /// out of binary serialization, so it holds working data only.
        /// </summary>
        [NonSerialized]
        internal String transientLabel;

        /// <summary>
        /// Starting from an empty string rather than null means the attribute is still written when
        /// no name was captured.
        /// </summary>
        string deviceName = String.Empty;
        /// <summary>
        /// Name of the owner's device with which he communicated.
        /// </summary>
        [XmlAttribute]
        public String DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        string deviceMacAddress = String.Empty;
        /// <summary>
        /// Mac address of the device with which the owner communicated.
        /// </summary>
        [XmlAttribute]
        public String DeviceMacAddress
        {
            get { return deviceMacAddress; }
            set { deviceMacAddress = value; }
        }

        /// <summary>
        /// Enum attributes are written by member name, so renaming a member breaks reading XML that
        /// was already saved.
        /// </summary>
        BluetoothDeviceMajorType deviceMajorType = BluetoothDeviceMajorType.UNCATEGORIZED;
        [XmlAttribute]
        public BluetoothDeviceMajorType DeviceMajorType
        {
            get { return deviceMajorType; }
            set { deviceMajorType = value; }
        }

        BluetoothDeviceMinorType deviceMinorType = BluetoothDeviceMinorType.UNCATEGORIZED;
        [XmlAttribute]
        public BluetoothDeviceMinorType DeviceMinorType
        {
            get { return deviceMinorType; }
            set { deviceMinorType = value; }
        }
    }
}
