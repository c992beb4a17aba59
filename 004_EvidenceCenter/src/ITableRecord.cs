/// <summary>
/// A record that is stored as one row of its own table.
/// </summary>
public interface ITableRecord
{
}
