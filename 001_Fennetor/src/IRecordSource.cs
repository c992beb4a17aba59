/// <summary>
/// A file read into records (a prefetch file, ...).
/// </summary>
public interface IRecordSource
{
}
