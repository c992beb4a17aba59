namespace EvidenceCenter.ViewDataProvider.Options
{
    /// <summary>
    /// How the export options dialog is shown, passed with the options it edits.
    /// </summary>
    public class ExportDialogSettings
    {
    }
}
