using System;

namespace EvidenceCenter.Base.SystemConfiguration
{
    /// <summary>A saved wireless network or Bluetooth device of a Mac: the fields the index and the counts read.</summary>
    public interface IWirelessConfiguration : IProfileItemKeyAbstraction
    {
        Severity2 Type { get; }

        string Name { get; }

        string SecurityType { get; }

        string Psm { get; }

        string Bssid { get; }

        DateTime LastConnected { get; }

        bool IsHidden { get; }

        int RfcommChannel { get; }

        int DeviceMajorType { get; }

        int DeviceMinorType { get; }

        bool AutoLogin { get; }

        bool IsPersonalHotspot { get; }

        bool IsDisabled { get; }

        bool IsTemporarilyDisabled { get; }
    }
}
