/// <summary>
/// An open case.
/// </summary>
public interface ICase
{
}
