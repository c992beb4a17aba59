using EvidenceCenter.Helpers;

/// <summary>
/// The analyzers of the triage search, looked up by the data type id of the profiles they find:
/// the analyzer's name and the icon of the kind of history it finds.
/// </summary>
public sealed class ProfileSearchersManager : ITriageProfileSearchersManager, IProfileSearchersManager
{
    private readonly ItemLoader _analyzers;

    public ProfileSearchersManager(TaskLogger logger)
    {
        _analyzers = new ItemLoader(logger);
    }

    public ProfileSearcherInfo GetSearcherInfo(int dataTypeInfoId)
    {
        ProductFactories.Entry entry = _analyzers.GetItem(dataTypeInfoId);
        if (entry == null)
        {
            return null;
        }
        return new ProfileSearcherInfo(entry.Name, IcoHelper.GetIconName(entry.HistoryType));
    }

    public ProfileSearcherInfo GetSearcherByDataTypeInfoId(int dataTypeInfoId) => GetSearcherInfo(dataTypeInfoId);
}
