/// <summary>
/// The decoding level an SQLite file is read at; Normal is the default.
/// </summary>
public enum PriorityLevel
{
    Normal,
    High
}
