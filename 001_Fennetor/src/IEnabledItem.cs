/// <summary>
/// A search result that can be marked as enabled (a picture that matched, ...).
/// </summary>
public interface IEnabledItem
{
    bool IsEnabled();
}
