using System.Collections.Generic;

/// <summary>
/// What one triage profile search is asked to do: the folders to search, whether it runs with
/// administrator rights, and whether pictures are scored for skin and files matched against
/// hash sets.
/// </summary>
public sealed class ProfileSearcherConfiguration
{
    public ProfileSearcherConfiguration(bool isAdministrator, IReadOnlyCollection<string> sourcesPaths, bool isSkinDetectionSelected, bool isHashMatchesSelected, List<long> selectedHashSetIds)
    {
        IsAdministrator = isAdministrator;
        SourcesPaths = sourcesPaths;
        IsSkinDetectionSelected = isSkinDetectionSelected;
        IsHashMatchesSelected = isHashMatchesSelected;
        SelectedHashSetIds = selectedHashSetIds;
    }

    /// <summary>
    /// With administrator rights the search also opens the data sources it finds and logs the
    /// folders it cannot read instead of only tracing them.
    /// </summary>
    public bool IsAdministrator { get; }

    public IReadOnlyCollection<string> SourcesPaths { get; }

    public bool IsSkinDetectionSelected { get; }

    public bool IsHashMatchesSelected { get; }

    /// <summary>
    /// The hash sets files are matched against, when hash matching is selected.
    /// </summary>
    public List<long> SelectedHashSetIds { get; }
}
