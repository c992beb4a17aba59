/// <summary>
/// The type of a registry value, numbered as in the hive files.
/// </summary>
public enum KeyValueDataType
{
    REG_NONE = 0,
    REG_SZ = 1,
    REG_EXPAND_SZ = 2,
    REG_BINARY = 3,
    REG_DWORD = 4,
    /// <summary>
    /// The type numbered 5; its value is read as a DWORD too.
    /// </summary>
    REG_DWORD_LITTLE_ENDIAN = 5,
    REG_LINK = 6,
    REG_MULTI_SZ = 7,
    REG_RESOURCE_LIST = 8,
    REG_FULL_RESOURCE_DESCRIPTOR = 9,
    REG_RESOURCE_REQUIREMENTS_LIST = 10,
    REG_QWORD = 11
}
