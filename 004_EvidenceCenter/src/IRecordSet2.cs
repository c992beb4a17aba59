/// <summary>
/// A set of records that an item event reports.
/// </summary>
public interface IRecordSet2
{
}
