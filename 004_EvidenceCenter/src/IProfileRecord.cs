/// <summary>
/// A profile that is stored as a record of the case (a messenger, browser or mail profile).
/// </summary>
public interface IProfileRecord
{
}
