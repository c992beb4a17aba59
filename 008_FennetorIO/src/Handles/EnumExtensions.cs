using System.IO;

namespace Fennetor.IO.Handles;

/// <summary>
/// Extension methods for usful checks
/// </summary>
public static class EnumExtensions
{
    /// <summary>
    /// True when value and flag share at least one bit, not when all bits of flag are present,
    /// unlike Enum.HasFlag. For example, value 0b0101 with flag 0b0110 gives true because bit 2 is
    /// common. A zero flag or zero value always gives false. The uint casts assume every enum here
    /// fits in 32 bits; wider values would be truncated.
    /// </summary>
    private static bool HasAnyBit(uint value, uint flag) => (value & flag) != 0u;

    /// <summary>
    /// Determines whether a value has a flags
    /// </summary>
    /// <param name="value">Value to check</param>
    /// <param name="flag">Flag to check</param>
    /// <returns>true if the value has a flag; otherwise, false</returns>
    public static bool HasFlag(FileAllocationType value, FileAllocationType flag) => HasAnyBit((uint)value, (uint)flag);

    /// <summary>
    /// Determines whether a value has a flags
    /// </summary>
    /// <param name="value">Value to check</param>
    /// <param name="flag">Flag to check</param>
    /// <returns>true if the value has a flag; otherwise, false</returns>
    public static bool HasFlag(FileAttributes value, FileAttributes flag) => HasAnyBit((uint)value, (uint)flag);

    /// <summary>
    /// Determines whether a value has a flags
    /// </summary>
    /// <param name="value">Value to check</param>
    /// <param name="flag">Flag to check</param>
    /// <returns>true if the value has a flag; otherwise, false</returns>
    public static bool HasFlag(VolumePartitionFlag value, VolumePartitionFlag flag) => HasAnyBit((uint)value, (uint)flag);

    /// <summary>
    /// Determines whether a value has a flags
    /// </summary>
    /// <param name="value">Value to check</param>
    /// <param name="flag">Flag to check</param>
    /// <returns>true if the value has a flag; otherwise, false</returns>
    public static bool HasFlag(VolumeSystemType value, VolumeSystemType flag) => HasAnyBit((uint)value, (uint)flag);
}
