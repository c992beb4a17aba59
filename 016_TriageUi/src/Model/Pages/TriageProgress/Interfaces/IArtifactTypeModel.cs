namespace Base.Ui.UiModels.TriageProgress
{
    /// <summary>
    /// One row of found artifacts in the search progress; rows are sorted by display name.
    /// </summary>
    public interface IArtifactTypeModel
    {
        string DisplayName { get; }
    }
}
