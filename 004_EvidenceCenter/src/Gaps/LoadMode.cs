/// <summary>
/// How a LIKE condition matches its text: None anywhere in the column, Full as a prefix, Partial
/// as a suffix.
/// </summary>
public enum LoadMode
{
    None,
    Full,
    Partial
}
