/// <summary>
/// The kind of a value in an SQLite record, numbered by the record's serial type codes (0 to 9);
/// codes from 12 on carry their length and read as Guid (even) or Nested (odd).
/// </summary>
public enum ExtendedValueKind
{
    Unknown = 0,
    Text = 1,
    Pointer = 2,
    Array = 3,
    Blob = 4,
    Integer = 5,
    Int64 = 6,
    Float = 7,
    Boolean = 8,
    Date = 9,
    Nested = 10,
    Guid = 12
}
