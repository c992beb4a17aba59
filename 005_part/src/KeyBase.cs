/// <summary>
/// Base of the hardware key records.
/// </summary>
public abstract class KeyBase
{
}

/// <summary>
/// One entry stored on a hardware key.
/// </summary>
public sealed class KeyEntry
{
}
