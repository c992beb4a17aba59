/// <summary>
/// Whether a step of a parse went through (On) or not (Off).
/// </summary>
public enum BinaryState
{
    Off,
    On
}
