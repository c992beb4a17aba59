/// <summary>
/// Which Mac or iOS source a wireless-configuration profile was read from; kept in the profile's
/// ClientTypeId column.
/// </summary>
public enum ConfigurationKind
{
    WirelessConfiguration = 1,
    BluetoothPreferences = 2,
    ManualMobileConfigurationInstaller = 3,
    WirelessProfile = 4,
}
