namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// Supplies the pictures of the picture detail viewer.
    /// </summary>
    public interface IPictureDetailViewerDataProvider
    {
    }
}
