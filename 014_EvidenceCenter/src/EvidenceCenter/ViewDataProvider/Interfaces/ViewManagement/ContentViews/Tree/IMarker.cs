namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
	/// <summary>
	/// Marker shown on a partition's tree node.
	/// </summary>
	public interface IMarker
    {
        /// <summary> Shows that partition is encrypted.
        /// </summary>
        bool IsEncrypted { get; }
    }
}
