/// <summary>
/// Marks a view that takes part in the application's message handling.
/// </summary>
public interface IMessageHandlingView
{
}
