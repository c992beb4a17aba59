namespace EvidenceCenter.Base.UI.Options.Analyzers
{
    /// <summary>
    /// Which steps a data source run needs: mounting the source and analysing it.
    /// </summary>
    public interface ISearchHistoriesSettings
    {
        bool MountIsNotRequired { get; }

        bool AnalysisIsNotRequired { get; }

        bool IsFileBasedSearchConfigured();
    }
}
