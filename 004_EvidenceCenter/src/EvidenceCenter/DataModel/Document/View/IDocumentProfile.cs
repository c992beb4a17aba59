using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel.Document.View
{
    /// <summary>The profile that holds a source's documents.</summary>
    public interface IDocumentProfile : IProfile
    {
    }
}
