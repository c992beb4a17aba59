/*
 * Hex viewer bookmark: a range given by StartPosition and Length in a named data source, with an
 * editable name, an int color and a description.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark
{
    public interface IHexViewerBookmark : INativeViewerBookmark
    {
        string DataSourceName { get; }
        string Name { get; set; }
        long StartPosition { get; set; }
        long Length { get; set; }
        int Color { get; set; }
        string Description { get; set; }
    }
}
