/// <summary>
/// The passes a table's records are matched in, from the strictest column types to the loosest:
/// Idle takes the types a value's kind names, Reading also wider integers, Done also floating
/// point.
/// </summary>
public enum ReadMode
{
    Idle,
    Reading,
    Done
}
