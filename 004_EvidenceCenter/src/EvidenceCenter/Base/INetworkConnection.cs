/*
 * Describes one network connection in a profile, keeping static settings side by side with
 * DHCP-assigned and autoconfiguration ones, and DHCP lease times in UTC.
 */
using System;

namespace EvidenceCenter.Base;

public interface INetworkConnection : IProfileItemKeyAbstraction
{
    string IpAddress { get; }
    string DhcpIpAddress { get; }
    DateTime LeaseObtainedTimeUtc { get; }
    DateTime LeaseAutoObtainedTimeUtc { get; }
    DateTime LeaseTerminateTimeUtc { get; }
    string IpAutoconfigurationAddress { get; }
    string DefaultGateway { get; }
    string DhcpDefaultGateway { get; }
    string DhcpServer { get; }
    string NameServer { get; }
    string DhcpNameServer { get; }
    string SubnetMask { get; }
    string DhcpSubnetMask { get; }
    string IpAutoconfigurationMask { get; }
    /// <summary>
    /// SSID, BSSID, encryption type and password describe a wireless link; Type is a ToggleMode
    /// value.
    /// </summary>
    string SSID { get; }
    string BSSID { get; }
    string EncryptionType { get; }
    string Password { get; }
    ToggleMode Type { get; }
}
