/// <summary>
/// A module registered for a profile data type that takes the comments kept in a profile.
/// </summary>
public interface IProfileValidator
{
    void Report(string comments);
}
