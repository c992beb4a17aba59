namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// What the progress page runs and shows.
    /// </summary>
    public enum TypeOfProgressView
    {
        ExportProgress,
        ExportProgressWithoutProfiles,
        RAMCaptureProgress
    }
}
