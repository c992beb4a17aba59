/// <summary>
/// Looks up the analyzer behind a profile's data type; null when no analyzer has that id.
/// </summary>
public interface IProfilesProvider
{
    ProfileSearcherInfo GetSearcherInfo(int dataTypeInfoId);
}
