namespace EvidenceCenter.DataModel.Document.View
{
    /// <summary>A document file; the icon helper tests for it.</summary>
    public interface IDocument
    {
    }
}
