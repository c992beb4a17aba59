/// <summary>
/// Runs a handler over the records of a task, one after another.
/// </summary>
public interface IRecordIterator
{
}
