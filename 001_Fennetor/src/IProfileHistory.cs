/// <summary>
/// Marks the tasks that read the history kept in a profile.
/// </summary>
public interface IProfileHistory
{
}
