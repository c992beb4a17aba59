/*
 * Text fields of a list-view item: editable descriptions and a read-only Type.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IListViewDataProviderBase
    {
        string Description { get; set; }

        string SubDescription { get; set; }

        string Type { get; }
    }
}
