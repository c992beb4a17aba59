using EvidenceCenter.Base.Analyzers.Messenger;

/// <summary>
/// Looks for the messenger database file and creates a profile for it.
/// </summary>
internal sealed class MessengerProfileSearch
    : MessengerSearcherAltBase
{
    private const string DatabaseFileName = "messenger.db";

    #region Protected methods

    /// <summary>
    /// The constructor.
    /// </summary>
    public MessengerProfileSearch()
    {
    }

    /// <summary>
    /// Creates and returns profiles found in the data.
    /// </summary>
    /// <param name="fileSearcher"> Scan context. </param>
    /// <param name="directoryInfo"> Directory being scanned. </param>
    /// <param name="fileInfo"> File being checked. </param>
    /// <param name="accountPaths"> Account paths. </param>
    /// <param name="schemaAccounts"> Not used by this search. </param>
    /// <param name="profiles"> Profiles added by other analyzers. </param>
    /// <param name="charting"> Scan options. </param>
    /// <returns> Found profiles. </returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
         "Reliability",
         "CA2000:Освободите объекты перед потерей области",
         Justification = "Сам инициализирует, сам управляет")]
    protected override System.Collections.Generic.IEnumerable<ImProfile> LoadProfiles(
        IVolume fileSearcher,
        Fennetor.IO.DirectoryInfo directoryInfo,
        Fennetor.IO.FileInfo fileInfo,
        System.Collections.Generic.IList<string> accountPaths,
        int schemaAccounts,
        System.Collections.Generic.IList<IProfile> profiles,
        ITaskLogger charting)
    {
        if (NameMatcher.AreEqual(fileInfo.Name, DatabaseFileName))
        {
            yield return ImProfileFactory.CreateFromFile(this, fileInfo, fileSearcher, string.Empty, string.Empty, string.Empty, string.Empty);
            yield break;
        }
    }

    /// <see cref="MessengerSearcherAltBase.GetMessengerType()" />
    public override MessengerType GetMessengerType()
    {
        return MessengerType.IMO;
    }

    #endregion
}
