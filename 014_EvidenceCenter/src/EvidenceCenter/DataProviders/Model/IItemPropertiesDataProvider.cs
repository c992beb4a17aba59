using EvidenceCenter.DataModel.FileBrowser;

namespace EvidenceCenter.DataProviders.Model
{
    /// <summary>
    /// Gives the data behind a list item's properties, as the hex view shows it.
    /// </summary>
    public interface IItemPropertiesDataProvider
    {
        /// <summary>
        /// The bytes behind the item's properties for the hex view; null when the item has none.
        /// </summary>
        IStreamableData GetDataForHexView(IDataItemProperties props);
    }
}
