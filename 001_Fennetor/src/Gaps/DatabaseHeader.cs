/// <summary>
/// Marks the header read from the start of a SQLite database file (as opposed to a journal's).
/// </summary>
public interface DatabaseHeader
{
}
