/// <summary>
/// How the pages name and show the analyzer that found a kind of profile.
/// </summary>
public sealed class ProfileSearcherInfo
{
    public ProfileSearcherInfo(string name, string iconName)
    {
        Name = name;
        IconName = iconName;
    }

    public string Name { get; }

    public string DisplayName => Name;

    public string IconName { get; }
}
