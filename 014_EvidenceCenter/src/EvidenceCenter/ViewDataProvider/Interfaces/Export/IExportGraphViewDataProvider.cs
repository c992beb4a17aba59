namespace EvidenceCenter.ViewDataProvider.Interfaces.Export
{
    /// <summary>
    /// Exports an incident graph together with its picture.
    /// </summary>
    public interface IExportGraphViewDataProvider
    {
    }
}
